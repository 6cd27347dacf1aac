/*
 * Builds supplier- and purchase-side report data for the application: some methods return query
 * rows as dictionaries for display, and the export methods render a report file and return the
 * path of that file. Each export follows the same sequence. It queries a data provider, builds a
 * "Filters" text from the request, and names the data tables. It then prepares the shared
 * ~/AttechmentPDF/ folder, builds a ReportContext, gets a Report from ReportFactory and calls
 * Viewer.Export. The supplier evaluation export also turns its wide result table into one row per
 * supplier and measure. The private grade-property helper fills a min/max table for chemical
 * elements through ViewElementRecord.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Servicie.Interface;
using Reports;
using ReportViewer;
using System.Threading.Tasks;
using DAL;
using System.Linq;

namespace synoNor.Servicie.Concrete
{
    public partial class ReportsServiceAsync : ServiceBase, IReportsServiceAsync
    {
        /// <summary>
        /// Exports the purchase-order follow-up report and returns the path produced by
        /// Viewer.Export. The rows come from _PurchaseDataProvider. The "Filters" parameter is
        /// built only from the optional supplier and item fields in the request. The file goes to
        /// the shared attachment folder, where older files are pruned before each export. All of
        /// the work runs synchronously before the returned task completes.
        /// </summary>
        public async Task<string> POFolloUpListReportExport(GetPOFollowUpDetail getPOFollowUpDetail, long entityId)
        {
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            PageConfiguration pageConfiguration = _commonService.GetPageConfiguration((int)entityId);
            // The query is filtered by customer, entity, plant, item id and item name taken from
            // the request. The entityId argument of this method is used separately for
            // configuration and for the report context.
            DataTable dt = _PurchaseDataProvider.GetPOFolloUpListReport(getPOFollowUpDetail.customerId, getPOFollowUpDetail.entityId, getPOFollowUpDetail.plantId, getPOFollowUpDetail.itemId, getPOFollowUpDetail.itemName);
            string Filter_Paramter = "";
            // A supplier label is added only when a customer id was given (not Guid.Empty). The
            // label text comes from supplierName, so an empty supplierName still adds the label
            // with no name after it.
            if (getPOFollowUpDetail.customerId != Guid.Empty)
            {
                Filter_Paramter += " Supllier Name : " + getPOFollowUpDetail.supplierName;
            }
            // This check is the same as string.IsNullOrEmpty. A null or empty item code adds
            // nothing to the filter text.
            if (getPOFollowUpDetail.itemCode != null && getPOFollowUpDetail.itemCode != "")
            {
                Filter_Paramter += "Item Code : " + getPOFollowUpDetail.itemCode;
            }
            if (!string.IsNullOrEmpty(getPOFollowUpDetail.itemName))
            {
                Filter_Paramter += "Item Name : " + getPOFollowUpDetail.itemName;
            }
            // The report receives its rows under the key "DataTable1" and its filter text under
            // "Filters". The other exports in this class use their own table keys.
            Dictionary<string, DataTable> dataSource = new Dictionary<string, DataTable>();
            dataSource.Add("DataTable1", dt);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("Filters", Filter_Paramter);
            // Every export in this class writes into the same folder under the application root,
            // so the pruning below also removes files left by the other exports.
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            // Pruning runs only when the folder already exists; a newly created folder has nothing
            // to remove.
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
            else
            {
                // Files older than an hour are removed from the shared folder; newer ones may
                // belong to an export that is still being read.
                foreach (var file in Directory.GetFiles(directoryPath))
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
            }
            string userName = getPOFollowUpDetail.CreatedBy;
            string reportPath = ApplicationPathHelper.GetReportPath();
            // "POF" selects this report among those that BuildReportContext and ReportFactory
            // handle; the other exports pass "ACPR", "SEV" or "SEVJOP". The long entityId is cast
            // to int, so in an unchecked context a value above int.MaxValue wraps instead of
            // failing.
            ReportContext reportContext = GlobleFunctionsHelper.BuildReportContext(dataSource, parameters, (int)entityId, userName, true, "POF", true, reportPath, directoryPath);
            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            // The returned value is whatever path Viewer.Export yields; this method passes it
            // through unchanged.
            var exportPath = reportViewer.Export();
            // Task.FromResult wraps a result that is already computed, so awaiting it adds no
            // asynchronous work.
            return await Task.FromResult(exportPath);
        }

        /// <summary>
        /// Returns account-payable detail rows for the date range, supplier, status flags, entity
        /// and plant in the request, converted to a list of dictionaries by the shared helper. It
        /// calls GetAccountPaybleDetails, while the download and export methods call
        /// GetAccountPaybleData with the same arguments.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetAccountPaybleDetails(GetAccountPayableReport getAccountPayableReport)
        {
            var dt = _AccountDataProvider.GetAccountPaybleDetails(getAccountPayableReport.startDate, getAccountPayableReport.endDate, getAccountPayableReport.customerId, getAccountPayableReport.all, getAccountPayableReport.due, getAccountPayableReport.overDue, getAccountPayableReport.entityId, getAccountPayableReport.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Returns the same rows that AccountPayableReportExport renders, because both use
        /// GetAccountPaybleData with identical arguments, as a list of dictionaries.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetAccountPayableReportDownload(GetAccountPayableReport getAccountPayableReport)
        {
            DataTable dt = _AccountDataProvider.GetAccountPaybleData(getAccountPayableReport.startDate, getAccountPayableReport.endDate, getAccountPayableReport.customerId, getAccountPayableReport.all, getAccountPayableReport.due, getAccountPayableReport.overDue, getAccountPayableReport.entityId, getAccountPayableReport.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Exports the account-payable report. The filter text is built from the status flags, the
        /// date range and the supplier, and the report code is "ACPR". The path of the exported
        /// file is returned.
        /// </summary>
        public async Task<string> AccountPayableReportExport(GetAccountPayableReport getAccountPayableReport, long entityId)
        {
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            PageConfiguration pageConfiguration = _commonService.GetPageConfiguration((int)entityId);
            DataTable dt = _AccountDataProvider.GetAccountPaybleData(getAccountPayableReport.startDate, getAccountPayableReport.endDate, getAccountPayableReport.customerId, getAccountPayableReport.all, getAccountPayableReport.due, getAccountPayableReport.overDue, getAccountPayableReport.entityId, getAccountPayableReport.plantId);
            string Filters = "";
            // Each true flag appends its label in the order all, due, overdue, with no separator.
            // For example, all=true and due=true give "All paymentDue payment".
            if (getAccountPayableReport.all)
                Filters = Filters + "All payment";
            if (getAccountPayableReport.due)
                Filters = Filters + "Due payment";
            if (getAccountPayableReport.overDue)
                Filters = Filters + "Over Due payment";
            // DateTime.MinValue marks an unset date. The range is shown only when both ends are
            // set; if only one is set, no date text is added. Dates use the "dd MMM yyyy" pattern:
            // two-digit day, abbreviated month name, four-digit year.
            if (getAccountPayableReport.startDate != DateTime.MinValue && getAccountPayableReport.endDate != DateTime.MinValue)
            {
                Filters = Filters + "Payable Date From : " + getAccountPayableReport.startDate.ToString("dd MMM yyyy");
                Filters = Filters + " To : " + getAccountPayableReport.endDate.ToString("dd MMM yyyy");
            }
            // The supplier name is not read from the request. It is taken from the CustomerName
            // column of the first result row.
            if (getAccountPayableReport.customerId != Guid.Empty)
            {
                string supplierName = "";
                // If the query returned no rows or lacks the CustomerName column, supplierName
                // stays empty and only the "Supplier Name : " label is appended.
                if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("CustomerName"))
                {
                    supplierName = dt.Rows[0]["CustomerName"].ToString();
                }
                Filters = Filters + "Supplier Name : " + supplierName;
            }
            DataTable dtImage = _ImageDataProvider.GetCompanyImage(entityId);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("Filters", Filters);
            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>();
            // The rows are registered under "DataSet1", the key this report uses for its main
            // table.
            dataSources.Add("DataSet1", dt);
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
            else
            {
                // This is the same one-hour pruning of the shared folder. If a file cannot be
                // deleted, File.Delete throws and the export stops before any report is built.
                foreach (var file in Directory.GetFiles(directoryPath))
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
            }
            string userName = getAccountPayableReport.CreatedBy;
            string reportPath = ApplicationPathHelper.GetReportPath();
            // Same context call as the follow-up export, with the report code "ACPR" and this
            // method's data sources and filter text.
            ReportContext reportContext = GlobleFunctionsHelper.BuildReportContext(dataSources, parameters, (int)entityId, userName, true, "ACPR", true, reportPath, directoryPath);
            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            var exportPath = reportViewer.Export();
            return await Task.FromResult(exportPath);
        }
        /// <summary>
        /// Returns monthly bill letter rows for the purchase item, supplier and date range in the
        /// request, converted by the shared helper.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetMonthlyBillLetter(GetMonthlyBillLetter getMonthlyBillLetter)
        {
            DataTable dt = _PurchaseDataProvider.GetMonthlyBillLetterData(getMonthlyBillLetter.purchaseItemId, getMonthlyBillLetter.supplierId, getMonthlyBillLetter.startDate, getMonthlyBillLetter.endDate);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Looks up contact rows for the request's customerId only. The other fields of the
        /// follow-up request are ignored.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetEmailIdContactNo(GetPOFollowUpDetail getPOFollowUpDetail)
        {
            DataTable dt = _PurchaseDataProvider.GetEmailIdContactNo(getPOFollowUpDetail.customerId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Returns the supplier evaluation result for display. The provider call is awaited and
        /// returns a DataSet, which is converted by ConvertDataSetToDynamicList rather than the
        /// single-table converter.
        /// </summary>
        public async Task<IEnumerable<object>> GetEvaluationReport(GetSupplierEval getSupplierEval)
        {
            var ds = await _SupplierEvaluationDataProvider.GetSupplierEval(getSupplierEval.isDetail, getSupplierEval.invoiceDateFrom, getSupplierEval.invoiceDateTo, getSupplierEval.supplierId, getSupplierEval.itemGroupId, getSupplierEval.itemSubGroupId, getSupplierEval.itemTypeId, getSupplierEval.entityId);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Exports the supplier evaluation report. It takes the same query as GetEvaluationReport
        /// and pivots the supplier table into rows of supplier, measure and value. It drops
        /// measures that carry no data for any supplier, then passes four tables and a column count
        /// to the report.
        /// </summary>
        public async Task<string> SupplierEvaluationExport(GetSupplierEval getSupplierEval, long entityId)
        {
            // The arguments are identical to those in GetEvaluationReport, so the export shows the
            // same data set the screen receives.
            var ds = await _SupplierEvaluationDataProvider.GetSupplierEval(getSupplierEval.isDetail, getSupplierEval.invoiceDateFrom, getSupplierEval.invoiceDateTo, getSupplierEval.supplierId, getSupplierEval.itemGroupId, getSupplierEval.itemSubGroupId, getSupplierEval.itemTypeId, getSupplierEval.entityId);
            string filters = string.Empty;
            // Each filter label needs both a non-empty id and a non-empty display name. An id
            // without a name, or a name with a Guid.Empty id, adds nothing.
            if (getSupplierEval.supplierId != Guid.Empty && !string.IsNullOrEmpty(getSupplierEval.supplierName)) filters += " Supplier Name : " + getSupplierEval.supplierName;
            if (getSupplierEval.itemGroupId != Guid.Empty && !string.IsNullOrEmpty(getSupplierEval.itemGroupName)) filters += " Item Group : " + getSupplierEval.itemGroupName;
            if (getSupplierEval.itemSubGroupId != Guid.Empty && !string.IsNullOrEmpty(getSupplierEval.itemSubGroupName)) filters += " Item Subgroup : " + getSupplierEval.itemSubGroupName;
            if (getSupplierEval.itemTypeId != Guid.Empty && !string.IsNullOrEmpty(getSupplierEval.itemTypeName)) filters += " Item Type : " + getSupplierEval.itemTypeName;
            // The invoice date range appears only when neither end is DateTime.MinValue, the same
            // rule as in the account-payable export.
            if (getSupplierEval.invoiceDateFrom != DateTime.MinValue && getSupplierEval.invoiceDateTo != DateTime.MinValue)
            {
                filters += " Date From : " + getSupplierEval.invoiceDateFrom.ToString("dd MMM yyyy");
                filters += " To : " + getSupplierEval.invoiceDateTo.ToString("dd MMM yyyy");
            }
            // The second table is optional. When the query returns only one table, an empty
            // DataTable is passed to the report in its place.
            DataTable dtEvaluationParameter = ds.Tables.Count > 1 ? ds.Tables[1] : new DataTable();
            // The marks table comes from a separate provider call, the same one GetRating uses,
            // and is not filtered by the request.
            DataTable dtMarks = _SupplierEvaluationDataProvider.GetEvalMarks();
            // The first table is required: if the data set holds no tables, indexing Tables[0]
            // throws.
            DataTable dtSupplier = ds.Tables[0];
            // This table will hold one row per supplier and measure (SrNo, supplier, measure name,
            // value as text), built from the wide supplier table in which each measure is a
            // column.
            DataTable dtMicroStructure = new DataTable();
            dtMicroStructure.Columns.Add("SrNo");
            dtMicroStructure.Columns.Add("SupplierName");
            dtMicroStructure.Columns.Add("SupplierEvaluation");
            dtMicroStructure.Columns.Add("Value");

            // Each column of the supplier table is one measure, and all of its rows are added
            // before the code decides whether to keep that measure.
            for (int j = 0; j < dtSupplier.Columns.Count; j++)
            {
                // DataAvailable becomes true once any supplier has a meaningful value for this
                // column. LoopVisited records that at least one row was added. Count numbers the
                // rows of this column from 1 and restarts for each column.
                bool DataAvailable = false;
                bool LoopVisited = false;
                int Count = 1;
                for (int i = 0; i < dtSupplier.Rows.Count; i++)
                {
                    string grdColumnName = Convert.ToString(dtSupplier.Columns[j].ColumnName);
                    // SrNo and SupplierName are identifying columns, not measures, so they never
                    // become rows. Because of this, LoopVisited stays false for them and the
                    // removal step below never touches them.
                    if (grdColumnName == "SupplierName" || grdColumnName == "SrNo")
                    {
                        continue;
                    }
                    LoopVisited = true;

                    // Every value is added first, even zero or empty ones, and is taken out again
                    // below if the whole column turns out empty. For example, with two suppliers a
                    // DeliveryMarks column adds rows 1 and 2 for it.
                    DataRow dr = dtMicroStructure.NewRow();
                    dr["SrNo"] = Count++;
                    dr["SupplierName"] = dtSupplier.Rows[i]["SupplierName"].ToString();
                    dr["SupplierEvaluation"] = grdColumnName;
                    dr["Value"] = dtSupplier.Rows[i][j].ToString();
                    dtMicroStructure.Rows.Add(dr);

                    // These six mark columns are judged as numbers, so a mark stored as "0.00"
                    // still counts as no data.
                    if (grdColumnName == "DeliveryMarks" || grdColumnName == "QualityMarks" || grdColumnName == "ServiceMarks" || grdColumnName == "TypeOfVendorMarks" || grdColumnName == "PriceMarks" || grdColumnName == "TotalMarks")
                    {
                        if (!String.IsNullOrEmpty(Convert.ToString(dtSupplier.Rows[i][j])))
                        {
                            if (Convert.ToDouble(Convert.ToString(dtSupplier.Rows[i][j]).Trim()) != 0)
                                DataAvailable = true;
                        }
                    }
                    else
                    {
                        // Other columns are judged as text, and only an exact "0" after trimming
                        // counts as empty. For example, "0.0" or "N/A" in such a column counts as
                        // data and keeps the column.
                        if (dtSupplier.Rows[i][j].ToString() != "")
                        {
                            if (dtSupplier.Rows[i][j].ToString().Trim().ToString() != "0") DataAvailable = true;
                        }
                    }
                }
                // When every supplier's value for this column was empty or zero, all rows added
                // for it are removed, so the report shows no all-empty measure. For example, if
                // DeliveryMarks is "0" for both suppliers, both of its rows go.
                if (!DataAvailable && LoopVisited)
                {
                    // The filter expression quotes the column name in single quotes and selects
                    // every row added for this measure across all suppliers.
                    DataRow[] drFinallist = dtMicroStructure.Select("SupplierEvaluation='" + dtSupplier.Columns[j].ColumnName + "' ");
                    for (int k = 0; k < drFinallist.Length; k++)
                    {
                        dtMicroStructure.Rows.Remove(drFinallist[k]);
                    }
                }
            }
            DataView view = new DataView(dtMicroStructure);
            // Taking the distinct values of the SupplierEvaluation column after removal gives the
            // number of measures that survived. For example, if 7 measure columns remain after 2
            // are dropped, ColumnCount is 7.
            DataTable distinctValues = view.ToTable(true, "SupplierEvaluation");
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("Filters", filters);
            // isDetail is passed as the text "True" or "False", and the column count is also
            // passed as text; the same count goes to BuildReportContext as an int.
            parameters.Add("WithItemDetails", getSupplierEval.isDetail.ToString());
            parameters.Add("ColumnCount", distinctValues.Rows.Count.ToString());
            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>();
            // The report receives the optional parameter table, the unchanged wide supplier table,
            // the marks table and the pivoted table, under these four keys.
            dataSources.Add("EvaluationParameters", dtEvaluationParameter);
            dataSources.Add("SupplierEvaluation", dtSupplier);
            dataSources.Add("MarkDetails", dtMarks);
            dataSources.Add("DynamicSupp", dtMicroStructure);
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
            else
            {
                // Same one-hour pruning of the shared attachment folder as in the other exports.
                foreach (var file in Directory.GetFiles(directoryPath))
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
            }
            string userName = getSupplierEval.CreatedBy;
            string reportPath = ApplicationPathHelper.GetReportPath();
            // The report code is "SEVJOP" only when pageName is exactly "JOBOUTPERFORMANCEREPORT"
            // (case-sensitive), and "SEV" otherwise. Unlike the other exports, this call sets the
            // PDF format, the letterhead and the column count explicitly through the longer
            // overload.
            ReportContext reportContext = GlobleFunctionsHelper.BuildReportContext(dataSources, parameters, (int)entityId, userName, false, getSupplierEval.pageName == "JOBOUTPERFORMANCEREPORT" ? "SEVJOP" : "SEV", false, reportPath, directoryPath, false, false, ExportFormat.PDF, letterhead: true, columnCount: distinctValues.Rows.Count);
            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            var exportPath = reportViewer.Export();
            return await Task.FromResult(exportPath);
        }

        /// <summary>
        /// Returns the evaluation marks table from GetEvalMarks, the same table the evaluation
        /// export passes as MarkDetails, converted to dictionaries.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetRating()
        {
            DataTable dt = _SupplierEvaluationDataProvider.GetEvalMarks();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Builds a table of element rows (id, name, minimum, maximum, sequence, and Achieved when
        /// requested) from the grade-property columns whose names contain typeElement. For each
        /// grade row and matching column, it removes the "_Min"/"_Max" suffix and maps the base
        /// name to an element key from ElementC1 to ElementC15. It then calls ViewElementRecord
        /// with intCount passed by reference. When achieved values are requested, the value for the
        /// same row index in dtHeat1Achived is written into the row at intCount - 1, but only on
        /// the "_Min" column pass. A null dtGradeProperty yields the empty table with its columns.
        /// </summary>
        private DataTable GetRecordforGradeProperty(DataTable dtGradeProperty, string typeElement, DataTable dtAllElement, bool IsAchieved = false, DataTable dtHeat1Achived = null)
        {
            DataTable dtLoadRecord = new DataTable();
            dtLoadRecord.Columns.Add("ChemicalMetalElementId");
            dtLoadRecord.Columns.Add("Name");
            dtLoadRecord.Columns.Add("Minimum");
            dtLoadRecord.Columns.Add("Maximum");
            dtLoadRecord.Columns.Add("SqNo");
            // The Achieved column exists only when IsAchieved is true; the assignments below are
            // all inside IsAchieved checks, so they never refer to a missing column.
            if (IsAchieved)
                dtLoadRecord.Columns.Add("Achieved");
            // intCount is shared with ViewElementRecord through ref across all rows and columns.
            // The achieved step reads intCount - 1 as the index of the row for the element just
            // handled.
            int intCount = 0;
            if (dtGradeProperty != null)
            {
                for (int i = 0; i < dtGradeProperty.Rows.Count; i++)
                {
                    for (int j = 0; j < dtGradeProperty.Columns.Count; j++)
                    {
                        string columnName = dtGradeProperty.Columns[j].ToString();
                        // This is a substring match, so typeElement "Che_" matches both
                        // "Che_Carbon_Min" and "Che_Carbon_Max".
                        if (columnName.Contains(typeElement))
                        {
                            string Minor_Max_Value = dtGradeProperty.Rows[i][j].ToString();
                            Minor_Max_Value = Minor_Max_Value.Trim();
                            // Stripping both suffixes lets the Min and Max columns of one element
                            // reach the same case. For example, "Che_Carbon_Min" and
                            // "Che_Carbon_Max" both become "Che_Carbon".
                            string DBColumn = columnName.Trim();
                            DBColumn = DBColumn.Replace("_Min", "");
                            DBColumn = DBColumn.Replace("_Max", "");
                            // columnType stays empty in every call below; only the element key,
                            // the value and the original column name differ between calls.
                            string columnType = "";
                            // Base names not listed here, and matching columns without a suffix
                            // that still fit no case, are skipped without adding a row.
                            switch (DBColumn)
                            {
                                case "Che_Carbon":

                                    // The element key, the trimmed cell value, the row index i and
                                    // the full column name are handed over. ViewElementRecord
                                    // takes the table and the counter by ref, so it can change
                                    // both.
                                    ViewElementRecord(dtAllElement, ref dtLoadRecord, "ElementC1", columnType, Minor_Max_Value, ref intCount, i, columnName, "ChemicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived != null)
                                        {
                                            if (dtHeat1Achived.Rows.Count > i)
                                            {
                                                // Checking for "_Min" writes the achieved value once
                                                // per element and row, not a second time on the
                                                // "_Max" pass.
                                                if (columnName.Contains("_Min"))
                                                {
                                                    // The achieved column names differ in case from the
                                                    // grade names, for example "che_carbon". DataRow
                                                    // lookup by name falls back to a case-insensitive
                                                    // match when there is no exact-case column. A
                                                    // missing column throws ArgumentException.
                                                    string Minor_Max_Value_Achived = dtHeat1Achived.Rows[i]["che_carbon"].ToString();
                                                    Minor_Max_Value_Achived = Minor_Max_Value_Achived.Trim();
                                                    // A blank achieved value leaves the Achieved cell
                                                    // unset rather than writing an empty string.
                                                    if (Minor_Max_Value_Achived != "")
                                                    {
                                                        // For example, if intCount is 3 after
                                                        // ViewElementRecord returns, the value goes into row
                                                        // index 2. If intCount were still 0, index -1 would
                                                        // throw.
                                                        int count = intCount - 1;
                                                        dtLoadRecord.Rows[count]["Achieved"] = Minor_Max_Value_Achived;
                                                    }
                                                }
                                            }
                                        }
                                    }


                                    break;
                                case "Che_Si":
                                    // Same pattern for silicon-named columns with key ElementC2:
                                    // one ViewElementRecord call, then the achieved value from
                                    // "che_si" on the "_Min" pass.
                                    ViewElementRecord(dtAllElement, ref dtLoadRecord, "ElementC2", columnType, Minor_Max_Value, ref intCount, i, columnName, "ChemicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived != null)
                                        {
                                            if (dtHeat1Achived.Rows.Count > i)
                                            {
                                                if (columnName.Contains("_Min"))
                                                {
                                                    string Minor_Max_Value_Achived = dtHeat1Achived.Rows[i]["che_si"].ToString();
                                                    Minor_Max_Value_Achived = Minor_Max_Value_Achived.Trim();
                                                    if (Minor_Max_Value_Achived != "")
                                                    {
                                                        int count = intCount - 1;
                                                        dtLoadRecord.Rows[count]["Achieved"] = Minor_Max_Value_Achived;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "Che_Mg":
                                    ViewElementRecord(dtAllElement, ref dtLoadRecord, "ElementC3", columnType, Minor_Max_Value, ref intCount, i, columnName, "ChemicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived != null)
                                        {
                                            if (dtHeat1Achived.Rows.Count > i)
                                            {
                                                if (columnName.Contains("_Min"))
                                                {
                                                    string Minor_Max_Value_Achived = dtHeat1Achived.Rows[i]["che_mg"].ToString();
                                                    Minor_Max_Value_Achived = Minor_Max_Value_Achived.Trim();
                                                    if (Minor_Max_Value_Achived != "")
                                                    {
                                                        int count = intCount - 1;
                                                        dtLoadRecord.Rows[count]["Achieved"] = Minor_Max_Value_Achived;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "Che_Mn":
                                    ViewElementRecord(dtAllElement, ref dtLoadRecord, "ElementC4", columnType, Minor_Max_Value, ref intCount, i, columnName, "ChemicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived != null)
                                        {
                                            if (dtHeat1Achived.Rows.Count > i)
                                            {
                                                if (columnName.Contains("_Min"))
                                                {
                                                    string Minor_Max_Value_Achived = dtHeat1Achived.Rows[i]["che_mn"].ToString();
                                                    Minor_Max_Value_Achived = Minor_Max_Value_Achived.Trim();
                                                    if (Minor_Max_Value_Achived != "")
                                                    {
                                                        int count = intCount - 1;
                                                        dtLoadRecord.Rows[count]["Achieved"] = Minor_Max_Value_Achived;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                // The case label "Che_S" must match exactly: it never catches
                                // "Che_Si", because the switch compares whole strings after suffix
                                // removal.
                                case "Che_S":
                                    ViewElementRecord(dtAllElement, ref dtLoadRecord, "ElementC5", columnType, Minor_Max_Value, ref intCount, i, columnName, "ChemicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived != null)
                                        {
                                            if (dtHeat1Achived.Rows.Count > i)
                                            {
                                                if (columnName.Contains("_Min"))
                                                {
                                                    string Minor_Max_Value_Achived = dtHeat1Achived.Rows[i]["che_s"].ToString();
                                                    Minor_Max_Value_Achived = Minor_Max_Value_Achived.Trim();
                                                    if (Minor_Max_Value_Achived != "")
                                                    {
                                                        int count = intCount - 1;
                                                        dtLoadRecord.Rows[count]["Achieved"] = Minor_Max_Value_Achived;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "Che_P":
                                    ViewElementRecord(dtAllElement, ref dtLoadRecord, "ElementC6", columnType, Minor_Max_Value, ref intCount, i, columnName, "ChemicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived != null)
                                        {
                                            if (dtHeat1Achived.Rows.Count > i)
                                            {
                                                if (columnName.Contains("_Min"))
                                                {
                                                    string Minor_Max_Value_Achived = dtHeat1Achived.Rows[i]["che_p"].ToString();
                                                    Minor_Max_Value_Achived = Minor_Max_Value_Achived.Trim();
                                                    if (Minor_Max_Value_Achived != "")
                                                    {
                                                        int count = intCount - 1;
                                                        dtLoadRecord.Rows[count]["Achieved"] = Minor_Max_Value_Achived;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "Che_Cr":
                                    ViewElementRecord(dtAllElement, ref dtLoadRecord, "ElementC7", columnType, Minor_Max_Value, ref intCount, i, columnName, "ChemicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived != null)
                                        {
                                            if (dtHeat1Achived.Rows.Count > i)
                                            {
                                                if (columnName.Contains("_Min"))
                                                {
                                                    string Minor_Max_Value_Achived = dtHeat1Achived.Rows[i]["che_cr"].ToString();
                                                    Minor_Max_Value_Achived = Minor_Max_Value_Achived.Trim();
                                                    if (Minor_Max_Value_Achived != "")
                                                    {
                                                        int count = intCount - 1;
                                                        dtLoadRecord.Rows[count]["Achieved"] = Minor_Max_Value_Achived;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "Che_Ni":
                                    ViewElementRecord(dtAllElement, ref dtLoadRecord, "ElementC8", columnType, Minor_Max_Value, ref intCount, i, columnName, "ChemicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived != null)
                                        {
                                            if (dtHeat1Achived.Rows.Count > i)
                                            {
                                                if (columnName.Contains("_Min"))
                                                {
                                                    string Minor_Max_Value_Achived = dtHeat1Achived.Rows[i]["che_ni"].ToString();
                                                    Minor_Max_Value_Achived = Minor_Max_Value_Achived.Trim();
                                                    if (Minor_Max_Value_Achived != "")
                                                    {
                                                        int count = intCount - 1;
                                                        dtLoadRecord.Rows[count]["Achieved"] = Minor_Max_Value_Achived;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "Che_Mo":
                                    ViewElementRecord(dtAllElement, ref dtLoadRecord, "ElementC9", columnType, Minor_Max_Value, ref intCount, i, columnName, "ChemicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived != null)
                                        {
                                            if (dtHeat1Achived.Rows.Count > i)
                                            {
                                                if (columnName.Contains("_Min"))
                                                {
                                                    string Minor_Max_Value_Achived = dtHeat1Achived.Rows[i]["che_mo"].ToString();
                                                    Minor_Max_Value_Achived = Minor_Max_Value_Achived.Trim();
                                                    if (Minor_Max_Value_Achived != "")
                                                    {
                                                        int count = intCount - 1;
                                                        dtLoadRecord.Rows[count]["Achieved"] = Minor_Max_Value_Achived;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "Che_Cu":
                                    ViewElementRecord(dtAllElement, ref dtLoadRecord, "ElementC10", columnType, Minor_Max_Value, ref intCount, i, columnName, "ChemicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived != null)
                                        {
                                            if (dtHeat1Achived.Rows.Count > i)
                                            {
                                                if (columnName.Contains("_Min"))
                                                {
                                                    // The achieved column name here is "che_CU", which
                                                    // is resolved by the case-insensitive column
                                                    // fallback like the others.
                                                    string Minor_Max_Value_Achived = dtHeat1Achived.Rows[i]["che_CU"].ToString();
                                                    Minor_Max_Value_Achived = Minor_Max_Value_Achived.Trim();
                                                    if (Minor_Max_Value_Achived != "")
                                                    {
                                                        int count = intCount - 1;
                                                        dtLoadRecord.Rows[count]["Achieved"] = Minor_Max_Value_Achived;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "Che_Ti":

                                    ViewElementRecord(dtAllElement, ref dtLoadRecord, "ElementC11", columnType, Minor_Max_Value, ref intCount, i, columnName, "ChemicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived != null)
                                        {
                                            if (dtHeat1Achived.Rows.Count > i)
                                            {
                                                if (columnName.Contains("_Min"))
                                                {
                                                    string Minor_Max_Value_Achived = dtHeat1Achived.Rows[i]["che_Ti"].ToString();
                                                    Minor_Max_Value_Achived = Minor_Max_Value_Achived.Trim();
                                                    if (Minor_Max_Value_Achived != "")
                                                    {
                                                        int count = intCount - 1;
                                                        dtLoadRecord.Rows[count]["Achieved"] = Minor_Max_Value_Achived;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "Che_Al":
                                    ViewElementRecord(dtAllElement, ref dtLoadRecord, "ElementC12", columnType, Minor_Max_Value, ref intCount, i, columnName, "ChemicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived != null)
                                        {
                                            if (dtHeat1Achived.Rows.Count > i)
                                            {
                                                if (columnName.Contains("_Min"))
                                                {
                                                    string Minor_Max_Value_Achived = dtHeat1Achived.Rows[i]["che_Al"].ToString();
                                                    Minor_Max_Value_Achived = Minor_Max_Value_Achived.Trim();
                                                    if (Minor_Max_Value_Achived != "")
                                                    {
                                                        int count = intCount - 1;
                                                        dtLoadRecord.Rows[count]["Achieved"] = Minor_Max_Value_Achived;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "Che_B":
                                    ViewElementRecord(dtAllElement, ref dtLoadRecord, "ElementC13", columnType, Minor_Max_Value, ref intCount, i, columnName, "ChemicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived != null)
                                        {
                                            if (dtHeat1Achived.Rows.Count > i)
                                            {
                                                if (columnName.Contains("_Min"))
                                                {
                                                    string Minor_Max_Value_Achived = dtHeat1Achived.Rows[i]["che_B"].ToString();
                                                    Minor_Max_Value_Achived = Minor_Max_Value_Achived.Trim();
                                                    if (Minor_Max_Value_Achived != "")
                                                    {
                                                        int count = intCount - 1;
                                                        dtLoadRecord.Rows[count]["Achieved"] = Minor_Max_Value_Achived;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                // The base name must be exactly "Che_NB" after suffix removal,
                                // because the switch comparison is case-sensitive, unlike the
                                // achieved-column lookup.
                                case "Che_NB":
                                    ViewElementRecord(dtAllElement, ref dtLoadRecord, "ElementC14", columnType, Minor_Max_Value, ref intCount, i, columnName, "ChemicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived != null)
                                        {
                                            if (dtHeat1Achived.Rows.Count > i)
                                            {
                                                if (columnName.Contains("_Min"))
                                                {
                                                    string Minor_Max_Value_Achived = dtHeat1Achived.Rows[i]["che_NB"].ToString();
                                                    Minor_Max_Value_Achived = Minor_Max_Value_Achived.Trim();
                                                    if (Minor_Max_Value_Achived != "")
                                                    {
                                                        int count = intCount - 1;
                                                        dtLoadRecord.Rows[count]["Achieved"] = Minor_Max_Value_Achived;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                // The last mapped element is ElementC15. Any base name after it in
                                // the grade table gets no case and adds no row.
                                case "Che_V":
                                    ViewElementRecord(dtAllElement, ref dtLoadRecord, "ElementC15", columnType, Minor_Max_Value, ref intCount, i, columnName, "ChemicalMetalElementId");
                                    if (IsAchieved)
                                    {
                                        if (dtHeat1Achived != null)
                                        {
                                            if (dtHeat1Achived.Rows.Count > i)
                                            {
                                                if (columnName.Contains("_Min"))
                                                {
                                                    string Minor_Max_Value_Achived = dtHeat1Achived.Rows[i]["che_V"].ToString();
                                                    Minor_Max_Value_Achived = Minor_Max_Value_Achived.Trim();
                                                    if (Minor_Max_Value_Achived != "")
                                                    {
                                                        int count = intCount - 1;
                                                        dtLoadRecord.Rows[count]["Achieved"] = Minor_Max_Value_Achived;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }

            }
            // The row order follows the grade-property rows first, then their columns in table
            // order. Any Achieved values sit in the rows that the calls above wrote.
            return dtLoadRecord;
        }
    }
}

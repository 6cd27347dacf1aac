/*
 * Serves purchase-side report data in two shapes. The list methods run one data-provider query and
 * return its rows, mostly as a list of column-name-to-value dictionaries and, for mold types, as
 * typed objects. The export methods rerun the same query as their list counterpart and build a
 * readable filter summary from the request. They pass that summary as the "Filters" parameter next
 * to the table, prune the shared ~/AttechmentPDF/ folder, and build a PDF report context that goes
 * through ReportFactory and Viewer, whose export path they return. The data providers,
 * _commonService and _DataProviderFactory are fields of the class used by every method. Although
 * each method is declared async, it does all its work synchronously and returns an already
 * completed task.
 */
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using CommonUtilities;
using DAL;
using DAL.Models;
using synoNor.Servicie.Interface;
using synoNor.Repository.Interface;
using Reports;
using ReportViewer;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using synoNor.Common;

namespace synoNor.Servicie.Concrete
{
    public partial class ReportsServiceAsync : ServiceBase, IReportsServiceAsync
    {
        #region Get Mold Type

        /// <summary>
        /// Get the  Mold Type
        ///</summary>
        /// <returns></returns>
        public async Task<IEnumerable<SetMoldTypePendingOrder>> GetMoldType()
        {
            // No filter is taken. Every row of the mold line provider's table is mapped to a
            // SetMoldTypePendingOrder object, unlike the other list methods here, which return
            // untyped dictionaries.
            DataTable dt = _moldLineDataProvider.GetMoldType();
            var response = dt.ToList<SetMoldTypePendingOrder>();
            // Task.FromResult wraps the list that has already been built, so the query has
            // finished before the caller receives the task, and awaiting it adds no asynchrony.
            return await Task.FromResult(response);
        }

        #endregion

        #region Get  Account payable Report
        /// <summary>
        /// Get the Get Account Payable Report
        /// </summary>
        /// <param name="getAccountPayableReport"></param>
        /// <returns></returns>
        public async Task<IEnumerable<Dictionary<string, object>>> GetAccountPayableReport(GetAccountPayableReport getAccountPayableReport)
        {
             // Every request field, including the all, due and overDue flags, is handed to the
             // account provider unchanged. No defaults are filled in here, so a null request
             // throws a NullReferenceException before any query runs.
             var dt = _AccountDataProvider.GetAccountPaybleReport(getAccountPayableReport.startDate, getAccountPayableReport.endDate, getAccountPayableReport.customerId, getAccountPayableReport.all,
                 getAccountPayableReport.due, getAccountPayableReport.overDue, getAccountPayableReport.entityId, getAccountPayableReport.plantId);

            // The table becomes a list with one dictionary per row, keyed by column name. The
            // columns a caller sees are therefore whatever the provider's query returns.
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        #endregion

        #region Get Purchase Average Rate
        /// <summary>
        /// Gets the purchase average rate.
        /// </summary>
        /// <param name="getAvgPurchaseRate">The get avg purchase rate.</param>
        public async Task<IEnumerable<Dictionary<string, object>>> GetGetAvgPurchaseRate(GetAvgPurchaseRate getAvgPurchaseRate)
        {
            // Invoice date range, item, supplier, group, subgroup, type and entityID are passed
            // through unchanged. Empty Guids are not removed here, so the provider decides how an
            // unset filter behaves.
            var dt = _PurchaseDataProvider.GetPurchaseAvgRateReport(getAvgPurchaseRate.invoiceDateFrom, getAvgPurchaseRate.invoiceDateTo, 
                                                                    getAvgPurchaseRate.itemId, getAvgPurchaseRate.supplierId, 
                                                                    getAvgPurchaseRate.groupId, getAvgPurchaseRate.subGroupId, getAvgPurchaseRate.typeId, getAvgPurchaseRate.entityID);

            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Gets the purchase average rate Report Export.
        /// </summary>
        /// <param name="getAvgPurchaseRate">The get avg purchase rate.</param>
        public async Task<string> GetPurchaseAvgRateReportExport(GetAvgPurchaseRate getAvgPurchaseRate, long entityId)
        {
            var applicationConfiguration = _commonService.GetAppConfiguration();
            var pageConfiguration = _commonService.GetPageConfiguration((int)entityId);
            // This is the same query with the same arguments as GetGetAvgPurchaseRate, so the PDF
            // carries the rows the list method returns for the same request. The query filters on
            // getAvgPurchaseRate.entityID, while the separate entityId argument drives page
            // configuration and the report context.
            var dt = _PurchaseDataProvider.GetPurchaseAvgRateReport(getAvgPurchaseRate.invoiceDateFrom, getAvgPurchaseRate.invoiceDateTo, 
                                                                    getAvgPurchaseRate.itemId, getAvgPurchaseRate.supplierId, 
                                                                    getAvgPurchaseRate.groupId, getAvgPurchaseRate.subGroupId, getAvgPurchaseRate.typeId, getAvgPurchaseRate.entityID);

            // Filters gathers one labelled phrase per filter in use, each starting with a space.
            // The whole string reaches the report as a single parameter, and it stays empty when
            // no filter applies.
            string Filters = string.Empty;
            // Both ends must be set. DateTime.MinValue is the default of an unset DateTime, so
            // giving only one end adds no date text. Dates are written as day, abbreviated month
            // name and four-digit year.
            if (getAvgPurchaseRate.invoiceDateFrom != DateTime.MinValue && getAvgPurchaseRate.invoiceDateTo != DateTime.MinValue)
                Filters += " Date : " + getAvgPurchaseRate.invoiceDateFrom.ToString("dd MMM yyyy") + " to " + getAvgPurchaseRate.invoiceDateTo.ToString("dd MMM yyyy");
            if (getAvgPurchaseRate.supplierId != Guid.Empty)
            {
                // The supplier's name is not taken from the request but from the CustomerName
                // column of the first result row. It stays empty when the table is null, has no
                // rows or lacks that column, and in that case only the label is appended.
                string supplierName = string.Empty;
                if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("CustomerName"))
                {
                    supplierName = dt.Rows[0]["CustomerName"].ToString();
                }
                Filters += " Customer Name : " + supplierName;
            }
            if (getAvgPurchaseRate.itemId != Guid.Empty)
            {
                // A name given in the request wins. A null becomes empty, and an empty or
                // whitespace-only value is then replaced by the first row's column when that
                // column exists.
                string itemName = getAvgPurchaseRate.itemName ?? string.Empty;
                string itemCode = getAvgPurchaseRate.itemCode ?? string.Empty;
                if (string.IsNullOrWhiteSpace(itemName) && dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("ItemName")) itemName = dt.Rows[0]["ItemName"].ToString();
                if (string.IsNullOrWhiteSpace(itemCode) && dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("ItemCode")) itemCode = dt.Rows[0]["ItemCode"].ToString();
                // Example: with itemId set, itemName null, itemCode "B-10" and a first row whose
                // ItemName is "Bolt", this appends " Item Name : Bolt and Item Code : B-10".
                Filters += " Item Name : " + itemName + " and Item Code : " + itemCode;
            }
            if (getAvgPurchaseRate.groupId != Guid.Empty)
            {
                // Group, subgroup and type follow the same rule as the item. The request's name is
                // used first, else the first row's GroupName, SubGroupName or ItemType column,
                // else empty text after the label.
                string groupName = getAvgPurchaseRate.groupName ?? string.Empty;
                if (string.IsNullOrWhiteSpace(groupName) && dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("GroupName")) groupName = dt.Rows[0]["GroupName"].ToString();
                Filters += " Item Group : " + groupName;
            }
            if (getAvgPurchaseRate.subGroupId != Guid.Empty)
            {
                string subGroupName = getAvgPurchaseRate.subGroupName ?? string.Empty;
                if (string.IsNullOrWhiteSpace(subGroupName) && dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("SubGroupName")) subGroupName = dt.Rows[0]["SubGroupName"].ToString();
                Filters += " Item Subgroup : " + subGroupName;
            }
            if (getAvgPurchaseRate.typeId != Guid.Empty)
            {
                string typeName = getAvgPurchaseRate.typeName ?? string.Empty;
                if (string.IsNullOrWhiteSpace(typeName) && dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("ItemType")) typeName = dt.Rows[0]["ItemType"].ToString();
                Filters += " Item Type : " + typeName;
            }

            // Dictionary.Add throws on a repeated key, so each parameter and data-source name can
            // be added only once per export.
            var parameters = new Dictionary<string, string>();
            parameters.Add("Filters", Filters);
            var dataSources = new Dictionary<string, DataTable>();
            // The table reaches the report under the name DataSet1, exactly as the provider
            // returned it.
            dataSources.Add("DataSet1", dt);

            // MapPath resolves the app-relative folder to a physical path under the web
            // application's root. The same folder is used by every export in this file, so pruning
            // here also removes older files written by the other exports.
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
            else
            {
                // Files older than an hour are removed from the shared folder; newer ones may
                // belong to an export that is still being read.
                string[] files = Directory.GetFiles(directoryPath);
                foreach (string file in files)
                {
                    // Age is measured from each file's last write time against local time minus
                    // one hour. Pruning runs before the new export is written, so the file this
                    // call produces cannot be removed in the same call.
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }
            // The request's CreatedBy value is what the report context receives as its user name.
            var userName = getAvgPurchaseRate.CreatedBy;

            // The page code picks the report layout and page settings for this export. The
            // returned path points into the folder above.
            var reportContext = GlobleFunctionsHelper.BuildReportContext(dataSources: dataSources,
            parameters: parameters,
            entityId: (int)entityId,
            userName: userName,
            pageConfiguration: true,
            pageCode: "APR",
            saveToPDF: true,
            fullFilepath: ApplicationPathHelper.GetReportPath(),
            filepath: directoryPath,
            reverseText: false,
            getHistoryParameter: true,
            exportFormat: ExportFormat.PDF,
            isEnglish: false);
            // ReportFactory builds the report from the context with _DataProviderFactory.
            // Viewer.Export then produces the file, and its path string is returned unchanged to
            // the caller.
            var report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            string exportPath = reportViewer.Export();

            return await Task.FromResult(exportPath);
        }
        #endregion

        #region Get Last Purchase Order Rate  
        /// <summary>
        /// Gets the last purchase order rate.
        /// </summary>
        /// <param name="getAvgPurchaseRate">The get avg purchase rate.</param>
        public async Task<IEnumerable<dynamic>> GetLastPoRate(GetAvgPurchaseRate getAvgPurchaseRate)
        {
            // Unlike the average-rate query, this one takes no date range and no supplier. Only
            // item, group, subgroup, type and entityID come from the request.
            var dt = _PurchaseDataProvider.GetLastPoRate(getAvgPurchaseRate.itemId, getAvgPurchaseRate.groupId, getAvgPurchaseRate.subGroupId, getAvgPurchaseRate.typeId, getAvgPurchaseRate.entityID);

            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Gets the last purchase order rate.
        /// </summary>
        /// <param name="getAvgPurchaseRate">The get avg purchase rate.</param>
        public async Task<string> GetLastPoRateExport(GetAvgPurchaseRate getAvgPurchaseRate, long entityId)
        {
            var applicationConfiguration = _commonService.GetAppConfiguration();
            var pageConfiguration = _commonService.GetPageConfiguration((int)entityId);
            // This is the same query as GetLastPoRate for the same request. The entityId argument,
            // separate from request.entityID, is used for page configuration and the report
            // context.
            var dt = _PurchaseDataProvider.GetLastPoRate(getAvgPurchaseRate.itemId, getAvgPurchaseRate.groupId, getAvgPurchaseRate.subGroupId, getAvgPurchaseRate.typeId, getAvgPurchaseRate.entityID);

            // The filter text follows the same rules as the average-rate export, without the date
            // and supplier phrases, because this query takes neither.
            string Filters = string.Empty;
            if (getAvgPurchaseRate.itemId != Guid.Empty)
            {
                // Example: if the request gives itemName "Bolt", "Bolt" is kept even when the
                // first row holds another name. Only a blank request value falls back to the row.
                string itemName = getAvgPurchaseRate.itemName ?? string.Empty;
                string itemCode = getAvgPurchaseRate.itemCode ?? string.Empty;
                if (string.IsNullOrWhiteSpace(itemName) && dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("ItemName")) itemName = dt.Rows[0]["ItemName"].ToString();
                if (string.IsNullOrWhiteSpace(itemCode) && dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("ItemCode")) itemCode = dt.Rows[0]["ItemCode"].ToString();
                Filters += " Item Name : " + itemName + " and Item Code : " + itemCode;
            }
            if (getAvgPurchaseRate.groupId != Guid.Empty)
            {
                string groupName = getAvgPurchaseRate.groupName ?? string.Empty;
                if (string.IsNullOrWhiteSpace(groupName) && dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("GroupName")) groupName = dt.Rows[0]["GroupName"].ToString();
                Filters += " Item Group : " + groupName;
            }
            if (getAvgPurchaseRate.subGroupId != Guid.Empty)
            {
                string subGroupName = getAvgPurchaseRate.subGroupName ?? string.Empty;
                if (string.IsNullOrWhiteSpace(subGroupName) && dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("SubGroupName")) subGroupName = dt.Rows[0]["SubGroupName"].ToString();
                Filters += " Item Subgroup : " + subGroupName;
            }
            if (getAvgPurchaseRate.typeId != Guid.Empty)
            {
                string typeName = getAvgPurchaseRate.typeName ?? string.Empty;
                if (string.IsNullOrWhiteSpace(typeName) && dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("ItemType")) typeName = dt.Rows[0]["ItemType"].ToString();
                Filters += " Item Type : " + typeName;
            }

            var dataSource = new Dictionary<string, DataTable>();
            // The table goes to the report under the name LastPORate rather than DataSet1.
            dataSource.Add("LastPORate", dt);

            var parameters = new Dictionary<string, string>();
            parameters.Add("Filters", Filters);
            // Uses the same folder and the same one-hour pruning as the other exports, run before
            // the new file is written.
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
            else
            {
                string[] files = Directory.GetFiles(directoryPath);
                foreach (string file in files)
                {
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }
            var userName = getAvgPurchaseRate.CreatedBy;
            // Only the data source, the filter text and the page code differ from the average-rate
            // export; every other report option is the same.
            var reportContext = GlobleFunctionsHelper.BuildReportContext(dataSources: dataSource,
            parameters: parameters,
            entityId: (int)entityId,
            userName: userName,
            pageConfiguration: true,
            pageCode: "LPOR",
            saveToPDF: true,
            fullFilepath: ApplicationPathHelper.GetReportPath(),
            filepath: directoryPath,
            reverseText: false,
            getHistoryParameter: true,
            exportFormat: ExportFormat.PDF,
            isEnglish: false);
            var report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            string exportPath = reportViewer.Export();

            return await Task.FromResult(exportPath);
        }
        #endregion

        #region Get Pending Inward Order
        /// <summary>
        /// Get the Get Pending Inward Report
        /// </summary>
        /// <param name="getPendingInwardReport"></param>
        /// <returns></returns>
        public async Task<IEnumerable<Dictionary<string, object>>> PendingInwardReport(GetPendingInwardReport getPendingInwardReport)
        {
            // The request is copied field by field into a PODetailsRequestContext, the one
            // argument GetPoDetails takes. PendingInwardReportExport builds the context the same
            // way, so both must change together to keep the on-screen list and the PDF in step.
            var poDetailsRequestContext = new PODetailsRequestContext();
            // supplierId is turned into text and parsed back as a Guid. Guid.Parse throws a
            // FormatException when that text is not a valid GUID, and the query then never runs.
            poDetailsRequestContext.SupplierId = Guid.Parse(getPendingInwardReport.supplierId.ToString());
            poDetailsRequestContext.Itemid = getPendingInwardReport.itemid;
            poDetailsRequestContext.ItemName = getPendingInwardReport.itemName;
            poDetailsRequestContext.PurchaseOrderId = getPendingInwardReport.purchaseOrderId;
            poDetailsRequestContext.CastingId = getPendingInwardReport.castingId;
            poDetailsRequestContext.CastingName = getPendingInwardReport.castingName;
            poDetailsRequestContext.GroupId = getPendingInwardReport.groupId;
            poDetailsRequestContext.SubGroupId = getPendingInwardReport.subGroupId;
            poDetailsRequestContext.TypeId = getPendingInwardReport.typeId;
            poDetailsRequestContext.SeriesId = getPendingInwardReport.seriesId;
            poDetailsRequestContext.storeSummary = getPendingInwardReport.storeSummary;
            poDetailsRequestContext.EntityId = getPendingInwardReport.entityId;
            poDetailsRequestContext.PlantId = getPendingInwardReport.plantId;
            poDetailsRequestContext.OrderDateFrom = getPendingInwardReport.orderDateFrom;
            poDetailsRequestContext.OrderDateTo = getPendingInwardReport.orderDateTo;
            // isPendingInward and POStatus go straight to the provider, and this method sets no
            // default for either.
            poDetailsRequestContext.IsPendingInward = getPendingInwardReport.isPendingInward;
            poDetailsRequestContext.POStatus = getPendingInwardReport.POStatus;
            var dt = _PurchaseDataProvider.GetPoDetails(poDetailsRequestContext);

            // The rows come back as one column-name dictionary each, like the other list methods.
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        #endregion

        #region Download  PendingInward Report
        /// <summary>
        /// Exports the Pending Inward Report.
        /// </summary>
        /// <param name="getPendingInwardReport">The get pending inward report.</param>
        public async Task<string> PendingInwardReportExport(GetPendingInwardReport getPendingInwardReport, long entityId)
        {
            var applicationConfiguration = _commonService.GetAppConfiguration();
            var pageConfiguration = _commonService.GetPageConfiguration((int)entityId);
            // Built field for field as in PendingInwardReport, including the Guid.Parse round trip
            // of supplierId, so both methods query the same rows.
            var poDetailsRequestContext = new PODetailsRequestContext();
            poDetailsRequestContext.SupplierId = Guid.Parse(getPendingInwardReport.supplierId.ToString());
            poDetailsRequestContext.Itemid = getPendingInwardReport.itemid;
            poDetailsRequestContext.ItemName = getPendingInwardReport.itemName;
            poDetailsRequestContext.PurchaseOrderId = getPendingInwardReport.purchaseOrderId;
            poDetailsRequestContext.CastingId = getPendingInwardReport.castingId;
            poDetailsRequestContext.CastingName = getPendingInwardReport.castingName;
            poDetailsRequestContext.GroupId = getPendingInwardReport.groupId;
            poDetailsRequestContext.SubGroupId = getPendingInwardReport.subGroupId;
            poDetailsRequestContext.TypeId = getPendingInwardReport.typeId;
            poDetailsRequestContext.SeriesId = getPendingInwardReport.seriesId;
            poDetailsRequestContext.storeSummary = getPendingInwardReport.storeSummary;
            poDetailsRequestContext.EntityId = getPendingInwardReport.entityId;
            poDetailsRequestContext.PlantId = getPendingInwardReport.plantId;
            poDetailsRequestContext.OrderDateFrom = getPendingInwardReport.orderDateFrom;
            poDetailsRequestContext.OrderDateTo = getPendingInwardReport.orderDateTo;
            poDetailsRequestContext.IsPendingInward = getPendingInwardReport.isPendingInward;
            poDetailsRequestContext.POStatus = getPendingInwardReport.POStatus;

            var dt = _PurchaseDataProvider.GetPoDetails(poDetailsRequestContext);

            // Unlike the other exports, no name is read from the result rows. Each phrase needs
            // both the id set and the matching display name given in the request, so an id with a
            // blank name adds nothing.
            string Filters = "";
            // Both order dates must differ from DateTime.MinValue, which means both must be set
            // for the date phrase to appear.
            if (getPendingInwardReport.orderDateFrom != DateTime.MinValue && getPendingInwardReport.orderDateTo != DateTime.MinValue)
                Filters += " Order Date From : " + getPendingInwardReport.orderDateFrom.ToString("dd MMM yyyy") + " To : " + getPendingInwardReport.orderDateTo.ToString("dd MMM yyyy");
            if (getPendingInwardReport.supplierId != Guid.Empty && !string.IsNullOrEmpty(getPendingInwardReport.supplierName))
            {
                Filters += " Supplier Name :" + getPendingInwardReport.supplierName;
            }
            if (getPendingInwardReport.purchaseOrderId != Guid.Empty && !string.IsNullOrEmpty(getPendingInwardReport.poNo))
            {
                // The PO number and item phrases end with Environment.NewLine, so the filter text
                // may run over several lines in the report.
                Filters += " PO NO :" + getPendingInwardReport.poNo + Environment.NewLine;
            }
            if (getPendingInwardReport.itemid != Guid.Empty && !string.IsNullOrEmpty(getPendingInwardReport.itemCode) && !string.IsNullOrEmpty(getPendingInwardReport.itemName))
            {
                Filters += " Item Code :" + getPendingInwardReport.itemCode + " AND Item Name :" + getPendingInwardReport.itemName + Environment.NewLine;
            }
            if (getPendingInwardReport.seriesId != 0 && !string.IsNullOrEmpty(getPendingInwardReport.seriesName))
            {
                Filters += " Series Type : " + getPendingInwardReport.seriesName;
            }
            if (getPendingInwardReport.typeId != Guid.Empty && !string.IsNullOrEmpty(getPendingInwardReport.itemTypeName))
            {
                Filters += " Item Type : " + getPendingInwardReport.itemTypeName;
            }
            if (getPendingInwardReport.subGroupId != Guid.Empty && !string.IsNullOrEmpty(getPendingInwardReport.itemSubGroupName))
            {
                Filters += " Item Subgroup : " + getPendingInwardReport.itemSubGroupName;
            }
            if (getPendingInwardReport.groupId != Guid.Empty && !string.IsNullOrEmpty(getPendingInwardReport.itemGroupName))
            {
                Filters += " Item Group : " + getPendingInwardReport.itemGroupName;
            }
            if (getPendingInwardReport.castingId != Guid.Empty && !string.IsNullOrEmpty(getPendingInwardReport.castingCode))
            {
                Filters += " Casting Code : " + getPendingInwardReport.castingCode;
            }
            // Casting name and PO status have no id check, so any non-empty value is shown.
            if (!string.IsNullOrEmpty(getPendingInwardReport.castingName))
            {
                Filters += " Casting Name : " + getPendingInwardReport.castingName;
            }
            if (!string.IsNullOrEmpty(getPendingInwardReport.POStatus))
            {
                Filters += " PO Status : " + getPendingInwardReport.POStatus;
            }

            // Only a value equal to true adds a phrase. With both flags true, the text ends with "
            // Supplier Wise Item Wise".
            Filters += getPendingInwardReport.isSupplierWise == true ? " Supplier Wise" : "";
            Filters += getPendingInwardReport.isItemWise == true ? " Item Wise" : "";

            var parameters = new Dictionary<string, string>();
            parameters.Add("Filters", Filters);
            // The two flags are also sent on their own as their ToString text, for example "True"
            // or "False" for a bool.
            parameters.Add("IsSupplierWise", getPendingInwardReport.isSupplierWise.ToString());
            parameters.Add("IsItemWise", getPendingInwardReport.isItemWise.ToString());
            // The Status parameter exists only when POStatus has text, so otherwise the report
            // gets no Status key at all.
            if (!string.IsNullOrEmpty(getPendingInwardReport.POStatus) )
            {
                parameters.Add("Status", getPendingInwardReport.POStatus);
            }
            var dataSources = new Dictionary<string, DataTable>();
            dataSources.Add("DataSet1", dt);

            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
            else
            {
                string[] files = Directory.GetFiles(directoryPath);
                foreach (string file in files)
                {
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }
            var userName = getPendingInwardReport.CreatedBy;
            // The page code comes from the request instead of being fixed, so the caller chooses
            // which report configuration is used. The value is passed on without any check.
            var pageCode = getPendingInwardReport.pageCode;

            var reportContext = GlobleFunctionsHelper.BuildReportContext(dataSources: dataSources,
            parameters: parameters,
            entityId: (int)entityId,
            userName: userName,
            pageConfiguration: true,
            pageCode: pageCode,
            saveToPDF: true,
            fullFilepath: ApplicationPathHelper.GetReportPath(),
            filepath: directoryPath,
            reverseText: false,
            getHistoryParameter: true,
            exportFormat: ExportFormat.PDF,
            isEnglish: false);
            // The report is built, rendered and its export path returned as in the other exports.
            var report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            string exportPath = reportViewer.Export();

            return await Task.FromResult(exportPath);
        }
        #endregion

        #region Get Raw Material Rate History

        /// <summary>
        /// Get the Raw Material Rate History
        /// </summary>
        /// <param name="gegRawMaterialRateHistory"></param>
        /// <returns></returns>
        public async Task<IEnumerable<Dictionary<string, object>>> GetRawMaterialRateHistory(GetRawMaterialRateHistory gegRawMaterialRateHistory)
        {
            // Item, customer, group, subgroup, type and entityId go to the provider unchanged. The
            // column-name dictionaries come back as in the other list methods.
            var dt = _PurchaseDataProvider.GetRawMaterialRateHistory(gegRawMaterialRateHistory.purchaseItemId, gegRawMaterialRateHistory.customerId, gegRawMaterialRateHistory.itemGrupId, gegRawMaterialRateHistory.itemSubGroupId, gegRawMaterialRateHistory.itemTypeId, gegRawMaterialRateHistory.entityId);
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        #endregion

        #region Get Raw Material Rate History

        /// <summary>
        /// Get the Raw Material Rate History
        /// </summary>
        /// <param name="gegRawMaterialRateHistory"></param>
        /// <returns></returns>
        public async Task<IEnumerable<Dictionary<string, object>>> GetRawMaterialRateHistorySub(GetRawMaterialRateHistory gegRawMaterialRateHistory)
        {
            // Only purchaseItemId and customerId reach this query. The group, subgroup, type,
            // showHistory and entity fields of the request are not passed.
            var dt = _PurchaseDataProvider.GetRawMaterialRateHistorySub(gegRawMaterialRateHistory.purchaseItemId, gegRawMaterialRateHistory.customerId);
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        #endregion

        #region Get Raw Material Rate History view

        /// <summary>
        /// Get the Raw Material Rate History
        /// </summary>
        /// <param name="gegRawMaterialRateHistory"></param>
        /// <returns></returns>
        public async Task<IEnumerable<Dictionary<string, object>>> GetRawMaterialRateHistoryDownload(GetRawMaterialRateHistory gegRawMaterialRateHistory)
        {
            // This variant adds showHistory and calls GetRawMaterialRateHistoryView, the same call
            // RawMaterialRateHistoryDownloadExport makes. Its rows therefore match that PDF for
            // the same request.
            var dt = _PurchaseDataProvider.GetRawMaterialRateHistoryView(gegRawMaterialRateHistory.purchaseItemId, gegRawMaterialRateHistory.customerId, gegRawMaterialRateHistory.itemGrupId, gegRawMaterialRateHistory.itemSubGroupId, gegRawMaterialRateHistory.itemTypeId,  gegRawMaterialRateHistory.showHistory, gegRawMaterialRateHistory.entityId);
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        #endregion

        #region GetRawMaterialRateHistoryDownloadExport
        /// <summary>
        /// Exports the Raw Material Rate History.
        /// </summary>
        /// <param name="request">The raw material rate history request.</param>
        public async Task<string> RawMaterialRateHistoryDownloadExport(GetRawMaterialRateHistory request, long entityId)
        {
            var applicationConfiguration = _commonService.GetAppConfiguration();
            var pageConfiguration = _commonService.GetPageConfiguration((int)entityId);
            // This is the same query as GetRawMaterialRateHistoryDownload. request.entityId
            // filters the data, while the entityId argument drives page configuration and the
            // report context.
            var dt = _PurchaseDataProvider.GetRawMaterialRateHistoryView(request.purchaseItemId, request.customerId, request.itemGrupId, request.itemSubGroupId, request.itemTypeId,  request.showHistory, request.entityId);


            var filters = string.Empty;
            // customerId is the id checked for the supplier phrase. As in the pending inward
            // export, every phrase here needs the id set and a non-empty display name in the
            // request.
            if (request.customerId != Guid.Empty && !string.IsNullOrEmpty(request.supplierName)) filters += " Supplier Name : " + request.supplierName;
            // Item name and item code are checked separately, so either can appear without the
            // other. Example: with purchaseItemId set, itemName "Bolt" and itemCode empty, the
            // text is " Item Name : Bolt".
            if (request.purchaseItemId != Guid.Empty && !string.IsNullOrEmpty(request.itemName)) filters += " Item Name : " + request.itemName;
            if (request.purchaseItemId != Guid.Empty && !string.IsNullOrEmpty(request.itemCode)) filters += " Item Code : " + request.itemCode;
            if (request.itemGrupId != Guid.Empty && !string.IsNullOrEmpty(request.itemGroupName)) filters += " Item Group : " + request.itemGroupName;
            if (request.itemSubGroupId != Guid.Empty && !string.IsNullOrEmpty(request.itemSubGroupName)) filters += " Item Subgroup : " + request.itemSubGroupName;
            if (request.itemTypeId != Guid.Empty && !string.IsNullOrEmpty(request.itemTypeName)) filters += " Item Type : " + request.itemTypeName;

            var dataSource = new Dictionary<string, DataTable>();
            // The table goes to the report under the name RawMaterialRateHistory.
            dataSource.Add("RawMaterialRateHistory", dt);

            var parameters = new Dictionary<string, string>();
            parameters.Add("Filters", filters);
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
            else
            {
                string[] files = Directory.GetFiles(directoryPath);
                foreach (string file in files)
                {
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }
            var userName = request.CreatedBy;
            // Uses the fixed page code RMRH with the same remaining options as the other exports.
            var reportContext = GlobleFunctionsHelper.BuildReportContext(dataSources: dataSource,
            parameters: parameters,
            entityId: (int)entityId,
            userName: userName,
            pageConfiguration: true,
            pageCode: "RMRH",
            saveToPDF: true,
            fullFilepath: ApplicationPathHelper.GetReportPath(),
            filepath: directoryPath,
            reverseText: false,
            getHistoryParameter: true,
            exportFormat: ExportFormat.PDF,
            isEnglish: false);
            var report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            string exportPath = reportViewer.Export();

            return await Task.FromResult(exportPath);
        }
        #endregion

        #region Get PO Follow Up List Report

        /// <summary>
        /// Get the Get POFolloUpListReport
        /// </summary>
        /// <param name="getPOFollowUpDetail"></param>
        /// <returns></returns>
        public async Task<IEnumerable<Dictionary<string, object>>> GetPOFolloUpListReport(GetPOFollowUpDetail getPOFollowUpDetail)
        {
            // The request's itemName is passed alongside itemId, after customerId, entityId and
            // plantId. The provider receives both the id and the name.
            var dt = _PurchaseDataProvider.GetPOFolloUpListReport(getPOFollowUpDetail.customerId,getPOFollowUpDetail.entityId,getPOFollowUpDetail.plantId,getPOFollowUpDetail.itemId,getPOFollowUpDetail.itemName);
            // The rows become one column-name dictionary each, returned in an already completed
            // task.
            var response = Common.Helper.GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        #endregion
    }
}

/*
 * Builds two PDF reports, a purchase order summary and a melting log sheet, and returns the path
 * each export writes. Each method pulls DataSets from the injected data providers, names or
 * reshapes the tables to the data source names the report definitions expect, and adds string
 * parameters taken from page and application configuration and from custom labels. It then passes
 * a ReportContext to ReportFactory.GetReport and exports through a Viewer. The melting log sheet
 * also expands pour rows one per pour, and it matches the heat's achieved readings against min/max
 * property tables for two readings. Both methods finish with Task.FromResult, so all their work
 * runs synchronously on the calling thread.
 */
extern alias ReportsPrimary;
using System;
using System.Threading.Tasks;
using System.Linq;
using synoNor.Servicie.Interface;
using CommonUtilities;
using synoNor.Repository.Interface;
using synoNor.Common;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using synoNor.Common.Models;
using synoNor.Repository.Concrete;
using System.IO;
using System.Data;
using System.Web;
using ReportViewer;
using ReportsPrimary::Reports;
using System.Net.Mail;
using System.Net.Mime;
namespace synoNor.Servicie.Concrete
{
    #region Service Target    
    public partial class ReportsServiceAsync : ServiceBase, IReportsServiceAsync
    {
        #region Report

        /// <summary>
        /// Creates the purchase order summary PDF in the AttechmentPDF folder and returns the path
        /// from Viewer.Export. The three image arguments go into the report parameters unchanged,
        /// as ReportLogo, Report_Header and Report_Footer.
        /// </summary>
        public async Task<string> PurchaseOrderSummaryExport(Guid customerOrderId, long entityId, string logoImage, string letterHeadImage, string footerImage)
        {
            #region new
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            PageConfiguration pageConfiguration = _commonService.GetPageConfiguration((int)entityId);
            bool PrintDesc;
            // Only a value equal to true turns on printing of requirement descriptions. Any other
            // value sets PrintDesc to false, and that flag goes to the summary query.
            if (pageConfiguration.DisplayRequirementDescriptionInOrder == true)
            {
                PrintDesc = true;
            }
            else
            {
                PrintDesc = false;
            }
            // Indices 0 to 4 and 6 to 11 of this set are read below, so it must hold at least
            // twelve tables or the indexing throws.
            DataSet ds = _ProductionDataProvider.GetPurchaseOrderSummary(customerOrderId, PrintDesc, entityId);
            DataTable dtImage = _ImageDataProvider.GetCompanyImage(entityId);
            // Every label parameter reads row 0 of this table, so the call must return at least
            // one row.
            DataTable dsLabels = _CustomLabelDataProvider.GetCustomLabel("", entityId);
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            DataTable dt2 = new DataTable();
            DataTable dt3 = new DataTable();
            DataTable dt4 = new DataTable();
            DataTable dtScrap = new DataTable();
            DataTable dtQuotationNo = new DataTable();
            DataTable dtTolerance = new DataTable();
            DataTable dtIndentCode = new DataTable();
            // Assignment shares the DataTable rather than copying it, so these renames also change
            // the tables inside ds. The new names match the data source keys the report uses.
            dt = ds.Tables[0];
            dt.TableName = "DataSet1";
            dt1 = ds.Tables[1];
            dt1.TableName = "DataSet2";
            dt2 = ds.Tables[2];
            dt2.TableName = "DataSet3";
            dtTolerance = ds.Tables[6];
            dtTolerance.TableName = "DataSetTolerance";
            dtScrap = ds.Tables[7];
            dtScrap.TableName = "DsScrap";
            dtIndentCode = ds.Tables[8];
            dtIndentCode.TableName = "dtIndetCode";
            dtQuotationNo = ds.Tables[9];
            dtQuotationNo.TableName = "QuotationNo";
            dt3 = ds.Tables[10];
            dt3.TableName = "DeliveryAddress";
            dt4 = ds.Tables[11];
            dt4.TableName = "ContactDetails";
            // An empty ISO number becomes a single space, so the ISONo parameter never reaches the
            // report as an empty string.
            string ISONo = _ProductionDataProvider.FetchISONo("PO", entityId);
            if (ISONo == "")
            {
                ISONo = " ";
            }
            // Table 0 must have a first row with a numeric CreatedBy value, and FetchUserName must
            // return a row for that id, or these lines throw. The user name becomes the signature
            // name.
            int UserId = Convert.ToInt32(dt.Rows[0]["CreatedBy"].ToString());
            DataTable userName = _userDataProvider.FetchUserName(UserId);
            string UserName = Convert.ToString(userName.Rows[0]["UserName"]);
            string PageCode1 = "PO";
            // A DBNull IsImport converts to an empty string and keeps the page code PO. For
            // example, "1" selects POI, while "0" or a blank value leaves PO.
            if (dt.Rows[0]["IsImport"] != null && dt.Rows[0]["IsImport"].ToString() != "")
            {
                int isimport = Convert.ToInt32(dt.Rows[0]["IsImport"].ToString());
                if (isimport == 1)
                {
                    PageCode1 = "POI";
                }
            }
            string IndentCodes = "";
            // Only the indent code in the first row is shown, and it stays empty when the table
            // has no rows.
            if (dtIndentCode != null && dtIndentCode.Rows.Count > 0)
            {
                IndentCodes = dtIndentCode.Rows[0]["IndentCode"].ToString();
            }

            // Dictionary.Add throws on a repeated key, so each parameter name may be added only
            // once.
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("TaxNo1Text", dsLabels.Rows[0]["TaxNo1"].ToString());
            parameters.Add("TaxNo2Text", dsLabels.Rows[0]["TaxNo2"].ToString());
            parameters.Add("TaxNo3Text", dsLabels.Rows[0]["TaxNo3"].ToString());
            parameters.Add("TaxNo4Text", dsLabels.Rows[0]["TaxNo4"].ToString());
            parameters.Add("CMPTaxNo1Text", dsLabels.Rows[0]["CompanyTaxNo1"].ToString());
            parameters.Add("CMPTaxNo2Text", dsLabels.Rows[0]["CompanyTaxNo2"].ToString());
            parameters.Add("CMPTaxNo3Text", dsLabels.Rows[0]["CompanyTaxNo3"].ToString());
            parameters.Add("CMPTaxNo4Text", dsLabels.Rows[0]["CompanyTaxNo4"].ToString());
            parameters.Add("CMPTaxNo5Text", dsLabels.Rows[0]["CompanyTaxNo5"].ToString());
            parameters.Add("POTaxesAndDutyText", dsLabels.Rows[0]["POTaxesAndDuty"].ToString());
            parameters.Add("IsAmendment", applicationConfiguration.IsAmendment.ToString());
            parameters.Add("PredefinedText", dsLabels.Rows[0]["PredefinedText"].ToString());
            parameters.Add("FooterTextSubjectTo", dsLabels.Rows[0]["FooterTextSubjectTo"].ToString());
            parameters.Add("FooterTerms", dsLabels.Rows[0]["FooterTerms"].ToString());
            parameters.Add("ReportTitle", dt.Rows[0]["ReportTitle"].ToString());
            parameters.Add("CompanyGSTNo", dt1.Rows[0]["GSTNo"].ToString());
            parameters.Add("EnableTaxesCalculationInPO", pageConfiguration.EnableTaxesCalculationInPO.ToString());
            parameters.Add("printToleranceInPO", pageConfiguration.printToleranceInPO.ToString());
            parameters.Add("DisplayItemLineWiseTax", pageConfiguration.ShowLineItemWiseTaxPO.ToString());
            parameters.Add("DisplayItemPara", pageConfiguration.PrintItemParameetrInPO.ToString());
            parameters.Add("RoundOffText", dsLabels.Rows[0]["RoundOff"].ToString());
            parameters.Add("SubTotalText", dsLabels.Rows[0]["SubTotalText"].ToString());
            parameters.Add("GrandTotalText", dsLabels.Rows[0]["GrandTotalText"].ToString());
            parameters.Add("TotalAmountinWord", dsLabels.Rows[0]["TotalAmountinWord"].ToString());
            parameters.Add("ItemParameter", dsLabels.Rows[0]["ItemParameter"].ToString());
            // VlsTm is reset to "False" before each flag, so each display option becomes "True"
            // only when its own setting equals true.
            string VlsTm = "False";
            if (pageConfiguration.DisplayGradeInPO == true) VlsTm = "True";
            parameters.Add("DisplayGradeInPO", VlsTm);
            VlsTm = "False";
            if (pageConfiguration.DisplayCastingAlternativeNameInPO == true) VlsTm = "True";
            parameters.Add("DisplayCastingAlternativeNameInPO", VlsTm);
            VlsTm = "False";
            if (pageConfiguration.DisplayDrawingNoInPO == true) VlsTm = "True";
            parameters.Add("DisplayDrawingNoInPO", VlsTm);
            VlsTm = "False";
            if (pageConfiguration.DisplayCastingCodeInPO == true) VlsTm = "True";
            parameters.Add("DisplayCastingCodeInPO", VlsTm);
            parameters.Add("IndentCodes", IndentCodes);
            parameters.Add("ISONo", ISONo.ToString());
            // Holds the InvoiceDiscount label as a one-column, one-row table, because the report
            // reads it as a data source rather than as a parameter.
            DataTable dtparameter = new DataTable();
            dtparameter.Columns.Add("DiscountName");
            dtparameter.Rows.Add(dsLabels.Rows[0]["InvoiceDiscount"].ToString());
            parameters.Add("ReportLogo", logoImage);
            parameters.Add("Report_Header", letterHeadImage);
            parameters.Add("Report_Footer", footerImage);

            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>();
            // The first summary table is registered under two names, DsMeltingSummary and
            // DataSet1. Tables 3 and 4 go in directly without being renamed.
            dataSources.Add("DsMeltingSummary", dt);
            dataSources.Add("DataSet1", dt);
            dataSources.Add("DataSet2", dt1);
            dataSources.Add("DataSet3", dt2);
            dataSources.Add("DataSet4", dtImage);
            dataSources.Add("ChargeDetails", ds.Tables[3]);
            dataSources.Add("GSTTable", ds.Tables[4]);
            dataSources.Add("DsScrap", dtScrap);
            dataSources.Add("QuotationNo", dtQuotationNo);
            dataSources.Add("dtparameter", dtparameter);
            dataSources.Add("DeliveryAddress", dt3);
            dataSources.Add("ContactDetails", dt4);
            // The export folder sits inside the web application's directory. It is created on
            // first use.
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
            else
            {
                // Old exports are pruned only when the folder already exists. A file written more
                // than one hour ago is deleted, so a file from 9:00 goes on a call at 10:30, while
                // one from 10:00 stays.
                string[] files = System.IO.Directory.GetFiles(directoryPath);

                foreach (string file in files)
                {
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }
            string reportPath = ApplicationPathHelper.GetReportPath();

            // PageCode picks the PO or POI layout. The signature shows the creator and the
            // approver name from the first summary row, and the PDF is written to the pruned
            // attachment folder.
            ReportContext reportContext = new ReportContext
            {
                DataSources = dataSources,
                Parameters = parameters,
                PageCode = PageCode1,
                IsAdditionalParameterRequired = false,
                ExportFormat = ExportFormat.PDF,
                IsSignatureRequired = true,
                SignatureUserName = UserName,
                SignatureApproveByUser = dt.Rows[0]["ApproveByUserName"].ToString(),
                ReportPath = reportPath,
                ExportPath = directoryPath,
                EntityId = (int)entityId,
                IsEmail = false
            };

            // The factory builds the report from the context, and the viewer renders it and
            // returns the output path. Task.FromResult wraps a value that is already computed, so
            // nothing here runs asynchronously.
            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            string exportPath = reportViewer.Export();
            return await Task.FromResult(exportPath);
            #endregion

        }
        #endregion
        /// <summary>
        /// Creates the melting log sheet PDF for one batch in the system temp folder and returns
        /// its path. Readings are matched to element ids of the given metal and, when item-wise
        /// test certificates are enabled, of the batch's first casting.
        /// </summary>
        public async Task<string> MeltingLogSheetExport(int batchId,int metalId, int userId, int entityId)
        {
            #region new
            var applicationConfiguration = _commonService.GetAppConfiguration();
            var PageConfiguration = _commonService.GetPageConfiguration(entityId);
            string UserName = string.Empty;

            DataSet ds = new DataSet();
            // Awaiting Task.FromResult just gives back the same bool. Active decides whether
            // customer codes appear, and it is passed both to the log sheet query and to the
            // IsCustomerCode parameter.
            bool dt = _customerDataProvider.PrintCustomerCode(userId, PageConfiguration.PrintCustomerCode);
            bool Active = await Task.FromResult(dt);
            // Tables 0 to 7 of this set are used below. Table 2 holds the pour lines, and the
            // others go straight to the report.
            ds = _ProductionDataProvider.GetMeltingLogSheet(batchId, Active, PageConfiguration.PrintCastingTotalinLogSheet);

            DataTable dtPourQty = new DataTable();
            // When casting totals are off, every pour line with PourQty N becomes N rows with
            // PourQty 1. For example, a line with PourQty 3, Cavity 2 and CastingNetWeight 1.5
            // gives three rows, each with ProductionQty 2 and TotalWeight 3.0.
            if (PageConfiguration.PrintCastingTotalinLogSheet == false)
            {
                if (ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                {
                    if (ds.Tables[2].Columns.Count != 0)
                    {
                        // Columns are added by name only, so they take the default string type and
                        // every copied value is stored as text.
                        for (int Col = ds.Tables[2].Columns.Count, i = 0; i < Col; i++)
                        {
                            dtPourQty.Columns.Add(ds.Tables[2].Columns[i].ColumnName);
                        }
                    }

                    // k counts the rows added across all source lines. SrNo therefore runs on, so
                    // if the first line gives rows 1 to 3, the next line starts at 4.
                    int k = 0;
                    int Count = ds.Tables[2].Rows.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        // Lines with an empty or zero PourQty add no rows. Any other value must
                        // parse as an integer.
                        if (ds.Tables[2].Rows[i]["PourQty"].ToString() != "" && ds.Tables[2].Rows[i]["PourQty"].ToString() != "0")
                        {
                            int Qty = Convert.ToInt32(ds.Tables[2].Rows[i]["PourQty"].ToString());
                            while (Qty != 0)
                            {
                                DataRow dr = dtPourQty.NewRow();
                                if (ds.Tables[2].Rows.Count != 0)
                                {
                                    for (int Data = ds.Tables[2].Columns.Count, j = 0; j < Data; j++)
                                    {

                                        // The columns are checked by name. SrNo, PourQty,
                                        // ProductionQty, TotalWeight (Cavity × CastingNetWeight)
                                        // and TotalWeight2 (Cavity × GrossWeight) are computed,
                                        // and every other column copies the source value as text.
                                        if (ds.Tables[2].Columns[j].ColumnName == "SrNo") dr[j] = k + 1;
                                        else if (ds.Tables[2].Columns[j].ColumnName == "PourQty") dr[j] = 1;
                                        else if (ds.Tables[2].Columns[j].ColumnName == "ProductionQty") dr[j] = Convert.ToInt32(ds.Tables[2].Rows[i]["Cavity"].ToString());
                                        else if (ds.Tables[2].Columns[j].ColumnName == "TotalWeight") dr[j] = Convert.ToInt32(ds.Tables[2].Rows[i]["Cavity"].ToString()) * Convert.ToDecimal(ds.Tables[2].Rows[i]["CastingNetWeight"].ToString());
                                        else if (ds.Tables[2].Columns[j].ColumnName == "TotalWeight2") dr[j] = Convert.ToInt32(ds.Tables[2].Rows[i]["Cavity"].ToString()) * Convert.ToDecimal(ds.Tables[2].Rows[i]["GrossWeight"].ToString());
                                        else dr[j] = ds.Tables[2].Rows[i][j].ToString();
                                    }
                                    dtPourQty.Rows.Add(dr);
                                    k++;
                                }
                                Qty--;
                            }
                        }
                    }
                }
            }
            else
            {
                // When casting totals are on, the provider's table 2 is used as it stands, with no
                // expansion.
                dtPourQty = ds.Tables[2];
            }
            //-----For Chemical, Machenical, Microstructure-------
            DataSet dtProperty = new DataSet();
            // The heat's reading fields hold semicolon-separated "elementId:value" pairs, one
            // field per property group and reading number.
            DataTable dtHeatAchieved = _ProductionDataProvider.GetHeatPropertyReading(batchId);
            Guid CastingId = Guid.Empty;
            // CastingId stays Guid.Empty unless item-wise test certificates are on and table 2 has
            // rows. In that case the first pour line's CastingId is used, and it must parse as a
            // Guid.
            if (applicationConfiguration.IsItemWiseTC == true)
            {
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                {
                    CastingId = Guid.Parse(ds.Tables[2].Rows[0]["CastingId"].ToString());
                }
            }
            // Table 0 of this result holds the chemical limits and table 1 the mechanical limits.
            // Each is split below into a first-reading and a second-reading table.
            dtProperty = _ProductionDataProvider.GetMinMaxPropertyOfMetalOrCasting(metalId, CastingId);
            DataTable dtChemical1Process = new DataTable();
            DataTable dtChemical2Process = new DataTable();
            DataTable dtMechanical1Process = new DataTable();
            DataTable dtMechanical2Process = new DataTable();
            DataTable dtMicro1Process = new DataTable();
            DataTable dtMicro2Process = new DataTable();
            if (dtProperty != null)
            {
                #region Chemical

                // The first-reading table is the provider's own table object, while the second is
                // an independent copy. This lets the two readings hold different Achieved values
                // in otherwise identical rows.
                dtChemical1Process = dtProperty.Tables[0];
                dtChemical2Process = dtProperty.Tables[0].Copy();
                if (!dtChemical1Process.Columns.Contains("Achieved"))
                    dtChemical1Process.Columns.Add("Achieved");
                if (!dtChemical2Process.Columns.Contains("Achieved"))
                    dtChemical2Process.Columns.Add("Achieved");
                if (dtHeatAchieved != null && dtHeatAchieved.Rows.Count > 0)
                {
                    if (dtHeatAchieved.Rows[0]["ChemFirstReading"].ToString() != string.Empty)
                    {
                        // Each pair is split at its first colon. The text before it is compared
                        // with the row's element id, and the text after it becomes Achieved. For
                        // example, "12:0.35;14:1.2" gives the row with id 12 an Achieved value of
                        // "0.35". Each pair must contain a colon, and the first matching pair
                        // wins.
                        string[] itemChemFirst = dtHeatAchieved.Rows[0]["ChemFirstReading"].ToString().Split(';');
                        for (int chemf = 0; chemf < dtChemical1Process.Rows.Count; chemf++)
                        {
                            for (int j = 0; j < itemChemFirst.Length; j++)
                            {
                                if (dtChemical1Process.Rows[chemf]["ChemicalMetalElementId"].ToString() == itemChemFirst[j].Substring(0, itemChemFirst[j].IndexOf(':')))
                                {
                                    dtChemical1Process.Rows[chemf]["Achieved"] = itemChemFirst[j].Substring(itemChemFirst[j].IndexOf(':') + 1);
                                    break;
                                }
                            }
                        }
                    }
                }
                // A column added with a DefaultValue fills the rows already in the table. Every
                // first-reading row therefore gets No = "1", which keeps the readings apart after
                // they are merged.
                DataColumn dc = new DataColumn();
                dc.DefaultValue = "1";
                dc.ColumnName = "No";
                dtChemical1Process.Columns.Add(dc);
                if (dtHeatAchieved != null && dtHeatAchieved.Rows.Count > 0)
                {
                    if (dtHeatAchieved.Rows[0]["ChemSecondReading"].ToString() != string.Empty)
                    {
                        string[] itemChemSecond = dtHeatAchieved.Rows[0]["ChemSecondReading"].ToString().Split(';');
                        for (int chems = 0; chems < dtChemical2Process.Rows.Count; chems++)
                        {
                            for (int j = 0; j < itemChemSecond.Length; j++)
                            {
                                if (dtChemical2Process.Rows[chems]["ChemicalMetalElementId"].ToString() == itemChemSecond[j].Substring(0, itemChemSecond[j].IndexOf(':')))
                                {
                                    dtChemical2Process.Rows[chems]["Achieved"] = itemChemSecond[j].Substring(itemChemSecond[j].IndexOf(':') + 1);
                                    break;
                                }
                            }
                        }
                    }
                }
                // A DataColumn can belong to only one table, so the second-reading table needs a
                // new column object, here with No = "2".
                dc = new DataColumn();
                dc.DefaultValue = "2";
                dc.ColumnName = "No";
                dtChemical2Process.Columns.Add(dc);

                #endregion

                #region Mechanical

                // The mechanical limits follow the same pattern as the chemical ones: table 1, the
                // MechanicalMetalElementId key and the MechFirstReading and MechSecondReading
                // fields.
                dtMechanical1Process = dtProperty.Tables[1];
                dtMechanical2Process = dtProperty.Tables[1].Copy();
                if (!dtMechanical1Process.Columns.Contains("Achieved"))
                    dtMechanical1Process.Columns.Add("Achieved");
                if (!dtMechanical2Process.Columns.Contains("Achieved"))
                    dtMechanical2Process.Columns.Add("Achieved");
                if (dtHeatAchieved != null && dtHeatAchieved.Rows.Count > 0)
                {
                    if (dtHeatAchieved.Rows[0]["MechFirstReading"].ToString() != string.Empty)
                    {
                        string[] itemMechFirst = dtHeatAchieved.Rows[0]["MechFirstReading"].ToString().Split(';');
                        for (int Mechf = 0; Mechf < dtMechanical1Process.Rows.Count; Mechf++)
                        {
                            for (int j = 0; j < itemMechFirst.Length; j++)
                            {
                                if (dtMechanical1Process.Rows[Mechf]["MechanicalMetalElementId"].ToString() == itemMechFirst[j].Substring(0, itemMechFirst[j].IndexOf(':')))
                                {
                                    dtMechanical1Process.Rows[Mechf]["Achieved"] = itemMechFirst[j].Substring(itemMechFirst[j].IndexOf(':') + 1);
                                    break;
                                }
                            }
                        }
                    }
                }
                dc = new DataColumn();
                dc.DefaultValue = "1";
                dc.ColumnName = "No";
                dtMechanical1Process.Columns.Add(dc);
                if (dtHeatAchieved != null && dtHeatAchieved.Rows.Count > 0)
                {
                    if (dtHeatAchieved.Rows[0]["MechSecondReading"].ToString() != string.Empty)
                    {
                        string[] itemMechSecond = dtHeatAchieved.Rows[0]["MechSecondReading"].ToString().Split(';');
                        for (int Mechs = 0; Mechs < dtMechanical2Process.Rows.Count; Mechs++)
                        {
                            for (int j = 0; j < itemMechSecond.Length; j++)
                            {
                                if (dtMechanical2Process.Rows[Mechs]["MechanicalMetalElementId"].ToString() == itemMechSecond[j].Substring(0, itemMechSecond[j].IndexOf(':')))
                                {
                                    dtMechanical2Process.Rows[Mechs]["Achieved"] = itemMechSecond[j].Substring(itemMechSecond[j].IndexOf(':') + 1);
                                    break;
                                }
                            }
                        }
                    }
                }
                dc = new DataColumn();
                dc.DefaultValue = "2";
                dc.ColumnName = "No";
                dtMechanical2Process.Columns.Add(dc);

                #endregion

                #region Microstructure
                // This uses the same condition as the earlier CastingId lookup, so CastingId gets
                // the same value again. IsCastingId tells the provider whether a casting was
                // found.
                bool IsCastingId = false;
                if (applicationConfiguration.IsItemWiseTC == true)
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                    {
                        IsCastingId = true;
                        CastingId = Guid.Parse(ds.Tables[2].Rows[0]["CastingId"].ToString());
                    }

                }
                DataTable dtMicrostructureGradeProperty = _ProductionDataProvider.GetMinMaxpropertyOfMicrostructure(metalId,CastingId, IsCastingId);
                // When the microstructure grade lookup returns no rows, this table is used as it
                // stands for both readings.
                DataTable dtAllElementMicrostruture = fillMicrostructure_Metal_Itemwise_Heat();
                #region New
                if (dtMicrostructureGradeProperty != null && dtMicrostructureGradeProperty.Rows.Count > 0)
                {
                    // Both readings get their own copy of the combined table, so filling Achieved
                    // for one reading does not affect the other.
                    DataTable dtMicrostructureProcess = SetRecordofMicrostructure_Metal_Itemwise_Heat(dtMicrostructureGradeProperty, dtAllElementMicrostruture);
                    dtMicro1Process = dtMicrostructureProcess.Copy();
                    dtMicro2Process = dtMicrostructureProcess.Copy();
                }
                else
                {
                    dtMicro1Process = dtAllElementMicrostruture.Copy();
                    dtMicro2Process = dtAllElementMicrostruture.Copy();
                }
                #endregion
                // The microstructure tables get No, plus an integer SqNo column with no default,
                // so SqNo is null in existing rows. Achieved is added only if the source does not
                // already have it.
                dc = new DataColumn();
                dc.DefaultValue = "1";
                dc.ColumnName = "No";
                dtMicro1Process.Columns.Add(dc);
                dc = new DataColumn();
                dc.ColumnName = "SqNo";
                dc.DataType = typeof(int);
                dtMicro1Process.Columns.Add(dc);
                if (!dtMicro1Process.Columns.Contains("Achieved"))
                    dtMicro1Process.Columns.Add("Achieved");
                dc = new DataColumn();
                dc.DefaultValue = "2";
                dc.ColumnName = "No";
                dtMicro2Process.Columns.Add(dc);
                dc = new DataColumn();
               
                dc.ColumnName = "SqNo";
                dc.DataType = typeof(int);
                dtMicro2Process.Columns.Add(dc);
                if (!dtMicro2Process.Columns.Contains("Achieved"))
                    dtMicro2Process.Columns.Add("Achieved");
                // Both microstructure readings are parsed with the same "id:value" rule, keyed by
                // MicroStructureMetalElementId. Each reading is filled only when its own field is
                // not empty.
                if (dtHeatAchieved != null && dtHeatAchieved.Rows.Count > 0)
                {
                    if (dtHeatAchieved.Rows[0]["MicroFirstReading"].ToString() != string.Empty)
                    {
                        string[] itemMicroFirst = dtHeatAchieved.Rows[0]["MicroFirstReading"].ToString().Split(';');
                        for (int chemf = 0; chemf < dtMicro1Process.Rows.Count; chemf++)
                        {
                            for (int j = 0; j < itemMicroFirst.Length; j++)
                            {
                                if (dtMicro1Process.Rows[chemf]["MicroStructureMetalElementId"].ToString() == itemMicroFirst[j].Substring(0, itemMicroFirst[j].IndexOf(':')))
                                {
                                    dtMicro1Process.Rows[chemf]["Achieved"] = itemMicroFirst[j].Substring(itemMicroFirst[j].IndexOf(':') + 1);
                                    break;
                                }
                            }
                        }
                    }
                    if (dtHeatAchieved.Rows[0]["MicroSecondReading"].ToString() != string.Empty)
                    {
                        string[] itemMicroSecond = dtHeatAchieved.Rows[0]["MicroSecondReading"].ToString().Split(';');
                        for (int chemf = 0; chemf < dtMicro2Process.Rows.Count; chemf++)
                        {
                            for (int j = 0; j < itemMicroSecond.Length; j++)
                            {
                                if (dtMicro2Process.Rows[chemf]["MicroStructureMetalElementId"].ToString() == itemMicroSecond[j].Substring(0, itemMicroSecond[j].IndexOf(':')))
                                {
                                    dtMicro2Process.Rows[chemf]["Achieved"] = itemMicroSecond[j].Substring(itemMicroSecond[j].IndexOf(':') + 1);
                                    break;
                                }
                            }
                        }
                    }
                }
                #endregion

            }
            // These calls run even when dtProperty is null, in which case they receive the empty
            // tables created above.
            dtMicro1Process = RemoveBlankMinMax(dtMicro1Process);
            dtMicro2Process = RemoveBlankMinMax(dtMicro2Process);
            // Merge appends the second-reading rows to the first table, so each group's first
            // table then holds the rows with No = "1" followed by those with No = "2".
            dtChemical1Process.Merge(dtChemical2Process, true);
            dtMechanical1Process.Merge(dtMechanical2Process, true);
            dtMicro1Process.Merge(dtMicro2Process, true);
            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>();
            Dictionary<string, string> parameters = new Dictionary<string, string>();

            #region Blank datatable values to 0
            // Blank or DBNull Minimum and Maximum values become "0", since DBNull converts to an
            // empty string. Only columns that exist are changed.
            if (dtChemical1Process != null && dtChemical1Process.Rows.Count > 0)
            {
                for (int row = 0; row < dtChemical1Process.Rows.Count; row++)
                {
                    if (dtChemical1Process.Columns.Contains("Minimum"))
                    {
                        if (dtChemical1Process.Rows[row]["Minimum"].ToString().Trim() == "")
                        {
                            dtChemical1Process.Rows[row]["Minimum"] = "0";
                        }
                    }
                    if (dtChemical1Process.Columns.Contains("Maximum"))
                    {
                        if (dtChemical1Process.Rows[row]["Maximum"].ToString().Trim() == "")
                        {
                            dtChemical1Process.Rows[row]["Maximum"] = "0";
                        }
                    }
                }

            }
            if (dtMechanical1Process != null && dtMechanical1Process.Rows.Count > 0)
            {
                for (int row = 0; row < dtMechanical1Process.Rows.Count; row++)
                {
                    if (dtMechanical1Process.Columns.Contains("Minimum"))
                    {
                        if (dtMechanical1Process.Rows[row]["Minimum"].ToString().Trim() == "")
                        {
                            dtMechanical1Process.Rows[row]["Minimum"] = "0";
                        }
                    }
                    if (dtMechanical1Process.Columns.Contains("Maximum"))
                    {
                        if (dtMechanical1Process.Rows[row]["Maximum"].ToString().Trim() == "")
                        {
                            dtMechanical1Process.Rows[row]["Maximum"] = "0";
                        }
                    }
                }

            }
            if (dtMicro1Process != null && dtMicro1Process.Rows.Count > 0)
            {
                for (int row = 0; row < dtMicro1Process.Rows.Count; row++)
                {
                    if (dtMicro1Process.Columns.Contains("Minimum"))
                    {
                        if (dtMicro1Process.Rows[row]["Minimum"].ToString().Trim() == "")
                        {
                            dtMicro1Process.Rows[row]["Minimum"] = "0";
                        }
                    }
                    if (dtMicro1Process.Columns.Contains("Maximum"))
                    {
                        if (dtMicro1Process.Rows[row]["Maximum"].ToString().Trim() == "")
                        {
                            dtMicro1Process.Rows[row]["Maximum"] = "0";
                        }
                    }
                }

            }
            #endregion
            // Data sources and parameters are filled only when table 0 has rows. Otherwise the
            // report is exported with both dictionaries empty and an empty signature user name.
            if ((ds.Tables[0] != null) && (ds.Tables[0].Rows.Count > 0))
            {
                dataSources.Add("DataTable1", ds.Tables[0]);
                dataSources.Add("ChargeDetails", ds.Tables[1]);
                dataSources.Add("DataTable2", dtPourQty);
                dataSources.Add("FoundryReturn", ds.Tables[3]);
                dataSources.Add("TappingDetails", ds.Tables[4]);
                dataSources.Add("ChemicalProcess", dtChemical1Process);
                dataSources.Add("MechanicalProcess", dtMechanical1Process);
                dataSources.Add("MicroProcess", dtMicro1Process);
                dataSources.Add("BackToFurnaceRR", ds.Tables[5]);
                dataSources.Add("IngotRR", ds.Tables[6]);
                dataSources.Add("DeOxident", ds.Tables[7]);
                #region Displaying Achiveved Values
                string Query = "";
                // DataTable.Select keeps the rows whose Achieved value compares greater than '0'.
                // For example, "0.35" matches, while "0", an empty value or a missing reading does
                // not.
                Query = "Achieved > '0'";

                #region Showing column based Charge part
                // ColumnsView is "1" for sand casting without order-wise pouring and "2" for die
                // casting, and otherwise it stays "0". Die casting is checked only when sand
                // casting is off, so sand casting with order-wise pouring gives "0" even if die
                // casting is also set.
                var ColumnsView = "0";
                DataTable dtConfs = _SalesDataProvider.FetchAllConfigarationSettingsProdcutinMethod();
                if (dtConfs != null && dtConfs.Rows.Count > 0)
                {
                    string ValPtrn = "0";
                    string ValDie = "0";
                    // The setting counts as on when it is "1" or "true" in any letter case. A
                    // missing column or a blank value leaves it at "0".
                    if (dtConfs.Columns.Contains("IsSandCasting") && dtConfs.Rows[0]["IsSandCasting"] != null && dtConfs.Rows[0]["IsSandCasting"].ToString() != "")
                    {
                        ValPtrn = dtConfs.Rows[0]["IsSandCasting"].ToString();
                    }
                    if (dtConfs.Columns.Contains("IsDieCasting") && dtConfs.Rows[0]["IsDieCasting"] != null && dtConfs.Rows[0]["IsDieCasting"].ToString() != "")
                    {
                        ValDie = dtConfs.Rows[0]["IsDieCasting"].ToString();
                    }

                    if (ValPtrn == "1" || ValPtrn.ToLower() == "true")
                    {
                        if (applicationConfiguration.OrderWisePouring == false)//ordr wise pouring
                        {

                            ColumnsView = "1";
                        }

                    }
                    else if (ValDie == "1" || ValDie.ToLower() == "true")
                    {
                        ColumnsView = "2";
                    }
                }
                else
                {
                    // When no configuration rows come back, the view depends only on whether
                    // order-wise pouring is off.
                    if (applicationConfiguration.OrderWisePouring == false)//ordr wise pouring
                    {
                        ColumnsView = "1";
                    }
                }
                #endregion

                // Heat codes show when either the page setting or single-piece casting
                // traceability is on.
                bool HeatCode = true;
                if (PageConfiguration.DisplayHeatCode == true || applicationConfiguration.SinglePieceCastingTraceability == true)
                    HeatCode = true;
                else
                    HeatCode = false;
                // The batch creator from table 0's first row becomes the signature name. The user
                // lookup must return a row for that id.
                int UserId = Convert.ToInt32(ds.Tables[0].Rows[0]["CreatedBy"].ToString());
                DataTable userName = _userDataProvider.FetchUserName(UserId);
                UserName = Convert.ToString(userName.Rows[0]["UserName"]);
                parameters.Add("IsCustomerCode", Active.ToString());
                bool PrntChm = false, PrntMch = false, PrntMicro = false;
                // Each property section is displayed only when at least one merged row has an
                // achieved reading greater than '0'.
                if (dtChemical1Process.Columns.Contains("Achieved"))
                {
                    if (dtChemical1Process.Select(Query).Any())
                    {
                        PrntChm = true;
                    }
                }
                if (dtMechanical1Process.Columns.Contains("Achieved"))
                {
                    if (dtMechanical1Process.Select(Query).Any())
                    {
                        PrntMch = true;
                    }
                }
                if (dtMicro1Process.Columns.Contains("Achieved"))
                {
                    if (dtMicro1Process.Select(Query).Any())
                    {
                        PrntMicro = true;
                    }
                }
                parameters.Add("DisplayChemical", PrntChm.ToString());
                parameters.Add("DisplayMechanical", PrntMch.ToString());
                parameters.Add("DisplayMicrostructure", PrntMicro.ToString());
                parameters.Add("AllowOrderDetail", PageConfiguration.AllowOrderDetail.ToString());
                parameters.Add("DefaultTemp", PageConfiguration.DefaultTemp.ToString());
                parameters.Add("ColumnHideByFlag", ColumnsView);
                parameters.Add("HeatCodeShow", HeatCode.ToString());

                #endregion
            }
            string reportPath = ApplicationPathHelper.GetReportPath();
            // The log sheet uses the MLS page code with the print layout, no logo and extra
            // parameters enabled. It exports to the system temp folder, which is not pruned here,
            // unlike the purchase order folder.
            ReportContext reportContext = new ReportContext
            {
                DataSources = dataSources,
                Parameters = parameters,
                IsPrintLayout = true,
                PageCode = "MLS",
                IsLogoRequired = false,
                IsAdditionalParameterRequired = true,
                ExportFormat = ExportFormat.PDF,
                IsSignatureRequired = true,   
                SignatureUserName = UserName,
                ReportPath = reportPath,
                ExportPath = Path.GetTempPath(),
                EntityId = entityId
            };

            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            string exportPath = reportViewer.Export();
            // Task.FromResult returns the export path that is already computed, so the whole
            // method completes synchronously.
            return await Task.FromResult(exportPath);  
            #endregion
        }


    }

    #endregion
}    

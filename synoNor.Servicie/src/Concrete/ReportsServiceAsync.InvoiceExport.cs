/*
 * Builds file exports and on-screen listings for sales invoices, pattern method cards, job work,
 * production, rejection, sales and delivery reports. Each export method reads the app and page
 * configuration and queries the data tables it needs. It then packs them, with string parameters,
 * into a ReportContext whose data sources are keyed by name, and hands that to ReportFactory and a
 * Viewer whose Export returns the output path. The listing methods pass request fields to a data
 * provider and map the returned DataTable to typed rows or string-keyed dictionaries. Most methods
 * do their work synchronously and return an already completed task.
 */
using CommonUtilities;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using Reports;
using ReportViewer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public partial class ReportsServiceAsync : ServiceBase, IReportsServiceAsync
    {
        /// <summary>
        /// Exports the invoice for one dispatch through the report named by page code "DRIRG",
        /// titled "Extra Copy", with the given letterhead image as its header. Returns the path
        /// produced by the viewer's export into the system temp folder. The data reads, parameters
        /// and export all run synchronously before the completed task is returned.
        /// </summary>
        public async Task<string> InvoiceReportExport(int dispatchId, int entityId,string letterHeadImage)
        {
            // App configuration sets the cast-code, heat-wise and inward-batch-wise switches for
            // the dataset query. Page configuration for the entity supplies most display
            // parameters and the GST effective date.
            ApplicationConfiguration appConfiguration = _commonService.GetAppConfiguration();
            PageConfiguration pageConfiguration = _commonService.GetPageConfiguration(entityId);

            // The returned DataSet must hold at least three tables, because tables 0, 1 and 2 are
            // bound below as DataSet1, DataSet2 and MasterDetails. Table 0 must also have a first
            // row, which supplies the dispatch date and the creator id.
            DataSet ds = _SalesDataProvider.Fetch_InvoiceReportDataset(entityId, dispatchId, appConfiguration.IsCastCodeEnable, appConfiguration.IsHeatwise, appConfiguration.IsInwardBatchWise);

            // The direct cast throws if the first row has no dispatch date or holds DBNull, so a
            // dispatch with no rows stops the export here.
            DateTime dispatchDate = (DateTime)ds.Tables[0].Rows[0]["dispatchdate"];

            bool IsGSTInvoice = false;

            DataTable dtGSTDetails = _SalesDataProvider.Fetch_GSTDetails(dispatchId, entityId);
            DataTable dtChargeDetails = _SalesDataProvider.Fetch_ChargeDetails(dispatchId, entityId);
            DataTable dtAPCDetails = _SalesDataProvider.Fetch_APCDetails(dispatchId, entityId);
            // Labels are fetched here with an empty name and bound whole as CustomLabelTax. The
            // lookup further down passes "Component" instead.
            DataTable dtLabels = _CustomLabelDataProvider.GetCustomLabel("", entityId);
            DataTable dtCompantDetails = _SalesDataProvider.Fetch_CompanyDetail(entityId);

            DateTime CurrentDate = dispatchDate;
            DateTime EffectiveDate = pageConfiguration.GSTEffectiveDate;
            TimeSpan difference = EffectiveDate - CurrentDate;
            // The GST flag depends on whole days between the GST effective date and the dispatch
            // date. Convert.ToInt32 rounds to the nearest integer, with halves going to the even
            // number. A dispatch three days before the effective date gives 3, so the invoice is
            // not GST. A dispatch on or after that date gives 0 or less, so it is GST. A dispatch
            // half a day early gives 0.5, which rounds to 0, so it is also GST.
            int days = Convert.ToInt32(difference.TotalDays);

            if (days > 0)
            {
                IsGSTInvoice = false;
            }
            else
            {
                IsGSTInvoice = true;
            }

            // Every value is passed as a string, so booleans reach the report as "True" or "False"
            // and numbers use the current culture's format.
            Dictionary<string, string> parameters = new Dictionary<string, string>
                                               {
                                                    { "Report_Header", letterHeadImage},
                                                    { "Report_Title", "Extra Copy"},
                                                    { "AccesibleValueonAPCEnabled", appConfiguration.IsAccesibleValueEnableOnAPC.ToString() },
                                                    { "CastCodeEnabled", appConfiguration.IsCastCodeEnable.ToString() },
                                                    { "PerPcWeightPrinted", pageConfiguration.PerPcWeightPrinted.ToString() },
                                                    { "DisplayDrawingNoInInvoice", pageConfiguration.DisplayDrawingNoInInvoice.ToString() },
                                                    { "DisplayGradeInInvoice", pageConfiguration.DisplayGradeInInvoice.ToString() },
                                                    { "DisplayHeatCodeInInvoice", pageConfiguration.DisplayHeatCodeInInvoice.ToString() },
                                                    { "DisplayCastingCodeInInvoice", pageConfiguration.DisplayCastingCodeInInvoice.ToString() },
                                                    { "DisplayLineNoInInvoice", pageConfiguration.DisplayLineNoInInvoice.ToString() },
                                                    { "InvoiceTaxable", pageConfiguration.InvoiceTaxable.ToString() },
                                                    { "InvoiceTaxableRate", pageConfiguration.InvoiceTaxableRate.ToString() },

                                                    { "DisplayOrderDate", Convert.ToBoolean(_exportDataProvider.FetchExportConfigSetting().Rows[0]["DisplayOrderDateInExport"]).ToString() },

                                                    { "DisplayTotalWeightInInvoice", pageConfiguration.DisplayTotalWeightInInvoice.ToString() },
                                                    { "PrintManualItemName", pageConfiguration.PrintManualItemname.ToString() },
                                                    { "IsGstInvoice", IsGSTInvoice.ToString() },
                                                    { "DisplayCurrencyRoundOff", pageConfiguration.DisplayCurrencyRoundOff.ToString() },
                                                    { "DisplayLineItemWiseTax", pageConfiguration.ShowLineItemWiseTaxInvoice.ToString() },
                                                    { "DisplayCastingAlternativeName", pageConfiguration.DisplayCastingAlternativeName.ToString() },
                                                    { "ItemDescrPrintInInvoice", pageConfiguration.ItemDescrPrintInInvoice.ToString() },
                                                    { "HideSPReqInDispatch", pageConfiguration.HideSpReqInDispatch.ToString() },
                                                    { "ShowBankDetail", pageConfiguration.ShowBankDetail.ToString() },
                                                    { "HideSPReqInCustom", pageConfiguration.HideSpReqInCustom.ToString() },

                                                    { "HideSPReqInCommertial", pageConfiguration.HideSpReqInCommertial.ToString() },
                                           };

            // The creator id is read as text and then parsed, so a null or non-numeric CreatedBy
            // throws here. The user lookup that follows expects at least one row back.
            var UserId = Convert.ToInt32(ds.Tables[0].Rows[0]["CreatedBy"].ToString());

            DataTable userName = _userDataProvider.FetchUserName(UserId);
            string UserName = Convert.ToString(userName.Rows[0]["UserName"]);
            // The IRN number, IRN date and QR image stay empty strings in this export; they only
            // fill the matching columns of the parameter table.
            string IRN = string.Empty;
            string IRNDATE = string.Empty;
            string signedQRCode = string.Empty;
            string image = string.Empty;

            string cmName = "Component";

            // The component caption defaults to "Component" and is replaced by the first row's
            // Component column when the custom label lookup returns any rows.
            DataTable dsLabels = _CustomLabelDataProvider.GetCustomLabel(cmName, entityId);
            if (dsLabels.Rows.Count > 0)
            {
                cmName = dsLabels.Rows[0]["Component"].ToString();
            }
            // Single-row table that carries scalar values to the report as a data source, next to
            // the string parameters. The row has to exist before its cells can be set by column
            // name.
            DataTable dtParameter = new DataTable();

            dtParameter.Columns.Add("irnNo");
            dtParameter.Columns.Add("irnDate");
            dtParameter.Columns.Add("QRImage");
            dtParameter.Columns.Add("InvoiceDisplayCondOfSupply");
            dtParameter.Columns.Add("InvoiceDisplayComponent");
            dtParameter.Columns.Add("ComponentName");
            dtParameter.Rows.Add();
            dtParameter.Rows[0]["irnNo"] = IRN;
            dtParameter.Rows[0]["irnDate"] = IRNDATE;
            dtParameter.Rows[0]["QRImage"] = image;
            dtParameter.Rows[0]["InvoiceDisplayCondOfSupply"] = pageConfiguration.InvoiceDisplayCondOfSupply;
            dtParameter.Rows[0]["InvoiceDisplayComponent"] = pageConfiguration.InvoiceDisplayComponent;
            dtParameter.Rows[0]["ComponentName"] = cmName;

            // The dictionary keys are the data source names the report binds to. Renaming a key or
            // changing which table goes under it changes what the report receives.
            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>()
            {
                {
                    "DataSet1", ds.Tables[0]
                },
                {
                    "DataSet2", ds.Tables[1]
                },
                {
                    "MasterDetails", ds.Tables[2]
                },
                {
                    "GSTTable", dtGSTDetails
                },
                {
                    "ChargeTable", dtChargeDetails
                },
                {
                    "APCDetails",dtAPCDetails
                },
                {
                    "CustomLabelTax",dtLabels
                },
                {
                    "CompanyDetails",dtCompantDetails
                },
                {
                    "Parameters",dtParameter
                },
            };


            var reportPath = ApplicationPathHelper.GetReportPath();

            // The context has IsSignatureRequired set to true and the user name fixed to "Auto
            // Generated". The user name fetched above does not reach it.
            ReportContext reportContext = new ReportContext()
            {
                ReportPath = reportPath,
                ExportPath = System.IO.Path.GetTempPath(),
                EntityId = entityId,
                PageCode = "DRIRG",
                Parameters = parameters,
                DataSources = dataSources,
                UserName = "Auto Generated",
                IsSignatureRequired = true,
                IsAdditionalParameterRequired = false
            };

            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            var exportPath =  reportViewer.Export();

            return await Task.FromResult(exportPath);
        }

        /// <summary>
        /// Appends exactly eight pairs to the given list in a fixed order: Text1 to Text4, then
        /// Name1 to Name4. It returns the same list instance. Only the first row of dt is read.
        /// When dt has no rows, all eight values are empty strings. Calling it twice on one list
        /// adds the keys twice.
        /// </summary>
        public static List<KeyValuePair<string, string>> SetSignaturePara(List<KeyValuePair<string, string>> list, DataTable dt, string UserName, string EmployeeName = "", string ApproveByUser = "")
        {
            if (dt.Rows.Count > 0)
            {
                // Text columns are copied as they are; a DBNull cell becomes an empty string
                // through ToString.
                if (dt.Rows[0]["Text1"].ToString() != null)
                {
                    list.Add(new KeyValuePair<string, string>("Text1", dt.Rows[0]["Text1"].ToString()));
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>("Text1", ""));
                }
                if (dt.Rows[0]["Text2"].ToString() != null)
                {
                    list.Add(new KeyValuePair<string, string>("Text2", dt.Rows[0]["Text2"].ToString()));
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>("Text2", ""));
                }
                if (dt.Rows[0]["Text3"].ToString() != null)
                {
                    list.Add(new KeyValuePair<string, string>("Text3", dt.Rows[0]["Text3"].ToString()));
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>("Text3", ""));
                }
                if (dt.Rows[0]["Text4"].ToString() != null)
                {
                    list.Add(new KeyValuePair<string, string>("Text4", dt.Rows[0]["Text4"].ToString()));
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>("Text4", ""));
                }

                // Name columns may hold a placeholder token instead of a name. "@username@"
                // becomes UserName, "@userselection@" becomes EmployeeName and "@approvedby@"
                // becomes ApproveByUser. Anything else is copied literally. The match is exact and
                // case-sensitive, so "@UserName@" is printed as written. For example, Name2 of
                // "@approvedby@" with ApproveByUser "QA Head" yields ("Name2", "QA Head").
                if (dt.Rows[0]["Name1"].ToString() != null)
                {
                    if (dt.Rows[0]["Name1"].ToString() == "@username@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name1", UserName));
                    }
                    else if (dt.Rows[0]["Name1"].ToString() == "@userselection@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name1", EmployeeName));
                    }
                    else if (dt.Rows[0]["Name1"].ToString() == "@approvedby@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name1", ApproveByUser));
                    }
                    else
                    {
                        list.Add(new KeyValuePair<string, string>("Name1", dt.Rows[0]["Name1"].ToString()));
                    }
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>("Name1", ""));
                }
                if (dt.Rows[0]["Name2"].ToString() != null)
                {
                    if (dt.Rows[0]["Name2"].ToString() == "@username@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name2", UserName));
                    }
                    else if (dt.Rows[0]["Name2"].ToString() == "@userselection@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name2", EmployeeName));
                    }
                    else if (dt.Rows[0]["Name2"].ToString() == "@approvedby@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name2", ApproveByUser));
                    }
                    else
                    {
                        list.Add(new KeyValuePair<string, string>("Name2", dt.Rows[0]["Name2"].ToString()));
                    }
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>("Name2", ""));

                }

                if (dt.Rows[0]["Name3"].ToString() != null)
                {
                    if (dt.Rows[0]["Name3"].ToString() == "@username@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name3", UserName));
                    }
                    else if (dt.Rows[0]["Name3"].ToString() == "@userselection@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name3", EmployeeName));
                    }
                    else if (dt.Rows[0]["Name3"].ToString() == "@approvedby@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name3", ApproveByUser));
                    }
                    else
                    {
                        list.Add(new KeyValuePair<string, string>("Name3", dt.Rows[0]["Name3"].ToString()));
                    }
                }
                else
                {
                    list.Add(new KeyValuePair<string, string>("Name3", ""));
                }

                if (dt.Rows[0]["Name4"].ToString() != null)
                {
                    if (dt.Rows[0]["Name4"].ToString() == "@username@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name4", UserName));
                    }
                    else if (dt.Rows[0]["Name4"].ToString() == "@userselection@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name4", EmployeeName));
                    }
                    else if (dt.Rows[0]["Name4"].ToString() == "@approvedby@")
                    {
                        list.Add(new KeyValuePair<string, string>("Name4", ApproveByUser));
                    }
                    else
                    {
                        list.Add(new KeyValuePair<string, string>("Name4", dt.Rows[0]["Name4"].ToString()));
                    }
                }
                else
                {

                    list.Add(new KeyValuePair<string, string>("Name4", ""));
                }
            }
            else
            {
                list.Add(new KeyValuePair<string, string>("Text1", ""));
                list.Add(new KeyValuePair<string, string>("Text2", ""));
                list.Add(new KeyValuePair<string, string>("Text3", ""));
                list.Add(new KeyValuePair<string, string>("Text4", ""));
                list.Add(new KeyValuePair<string, string>("Name1", ""));
                list.Add(new KeyValuePair<string, string>("Name2", ""));
                list.Add(new KeyValuePair<string, string>("Name3", ""));
                list.Add(new KeyValuePair<string, string>("Name4", ""));
            }

            return list;
        }

        /// <summary>
        /// Exports the pattern method card for one pattern through page code "PC", without a
        /// signature block. It uses the logo, pattern image path and core image path passed in.
        /// Returns the exported file path in the system temp folder once everything has run
        /// synchronously.
        /// </summary>
        public async Task<string> PatternMethodCardExport(Guid patternId, int userId,int entityId,string logoImage,string patternPath, string coreImage)
        {

            ApplicationConfiguration appConfiguration = _commonService.GetAppConfiguration();
            PageConfiguration pageConfiguration = _commonService.GetPageConfiguration(entityId);

            string pageCode = "PC";
            // The customer-code flag depends on the user and the page's PrintCustomerCode setting.
            // It filters the pattern query and is also sent to the report as CustomerCodeEnable.
            var dt = _customerDataProvider.PrintCustomerCode(userId, pageConfiguration.PrintCustomerCode);
            bool IsActive = await Task.FromResult(dt);
            var reportName = "";
           
                // The pattern dataset must contain at least seven tables, since indexes 0 through
                // 6 are read below.
                DataSet dsPatternCard = _patternDataProvider.GetPatternMethodCard(patternId, entityId, IsActive);
                // The report title comes from the first row of the "PC" report-name lookup and
                // stays an empty string when no row is found.
                DataTable ExcelReportName = _commonDataProvider.FetchExcelReportName(pageCode, entityId);
                if (ExcelReportName.Rows.Count > 0)
                {
                    reportName = ExcelReportName.Rows[0]["ReportName"].ToString();
                }
            DataTable dt1 = new DataTable();
            DataTable dt2 = new DataTable();
            DataTable dt3 = new DataTable();
            DataTable dt4 = new DataTable();
            DataTable dt5 = new DataTable();
            DataTable dt6 = new DataTable();
            DataTable dtTopChill = new DataTable();

            dt1.TableName = "DataSet1";
            dt1 = dsPatternCard.Tables[0];

            dt2.TableName = "DataSet2";
            dt2 = dsPatternCard.Tables[1];

            dt3.TableName = "DataSet3";
            dt3 = dsPatternCard.Tables[2];

            dt5.TableName = "DataSet4";
            DataTable dtimages = dsPatternCard.Tables[3];
            // The image rows go through AcceptImageFileFromDT with argument 2. The image logic
            // below expects the result to have a FilePath column, with each used row's path either
            // empty or a file path.
            dt5 = CommonService.AcceptImageFileFromDT(dtimages, 2);

            dtTopChill.TableName = "DataSet6";
            dtTopChill = dsPatternCard.Tables[4];
            DataTable dsCoreBoxDetail = dsPatternCard.Tables[5];
            DataTable dsCoreImageDetails = dsPatternCard.Tables[6];

            string ISONo = _ProductionDataProvider.FetchISONo("PC", entityId);
            ISONo = ISONo == string.Empty ? string.Empty : ISONo;

            string strIsPatternMounted = "0";
            // The pattern counts as mounted ("1") only when DataSet3 has two or more rows; a
            // single row or none gives "0".
            if (dt3 != null && dt3.Rows.Count > 1) strIsPatternMounted = "1";

            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>()
            {
                {    "DataSet1",dt1},
                {    "DataSet2",dt2},
                {    "DataSet3",dt3},
                {    "DataSet7",dtTopChill},
                {    "DataSet6",dt6},
                {    "dsCoreBoxDetail",dsCoreBoxDetail},
                {    "dsCoreImageDetails",dsCoreImageDetails}
             

            };
            Dictionary<string, string> parameters = new Dictionary<string, string>();

            // Counts how many leading image rows were moved into the PatternImage1 and
            // PatternImage2 parameters (0, 1 or 2). The same number of rows is then dropped from
            // DataSet4 so those images are not shown twice. With five rows whose first two paths
            // are set, both parameters are filled, the count is 2, and DataSet4 keeps the last
            // three rows.
            int IsImage1_2 = 0;
            // An empty first path skips both parameters, so both get empty strings and no rows are
            // removed. A set first path followed by an empty second one gives a count of 1, and
            // the empty-path row stays in DataSet4.
            if (dt5 != null && dt5.Rows.Count > 0 && Convert.ToString(dt5.Rows[0]["FilePath"]) != "")
            {
                parameters.Add("PatternImage1", Convert.ToString(dt5.Rows[0]["FilePath"]));
                IsImage1_2 = 1;
                if (dt5.Rows.Count > 1 && Convert.ToString(dt5.Rows[1]["FilePath"]) != "")
                {
                    parameters.Add("PatternImage2", Convert.ToString(dt5.Rows[1]["FilePath"]));
                    IsImage1_2 = 2;
                }
                else
                {
                    parameters.Add("PatternImage2", "");
                }
            }
            else
            {
                parameters.Add("PatternImage1", "");
                parameters.Add("PatternImage2", "");
            }

            if(IsImage1_2 != 0)
            {

                // CopyToDataTable throws when the sequence is empty. When the used images are all
                // the rows, the rows are cleared instead, which leaves an empty DataSet4 with its
                // columns still in place.
                if (dt5.Rows.Count > IsImage1_2)
                    dt5 = dt5.AsEnumerable().Skip(IsImage1_2).CopyToDataTable();
                else
                    dt5.Rows.Clear();
            }

            // DataSet4 is added only after trimming, so the report receives just the images that
            // were not already passed as parameters.
            dataSources.Add("DataSet4", dt5);
            parameters.Add("ImagePath", patternPath);

            parameters.Add("CoreImagePath", coreImage);
            parameters.Add("IsPatternInDetail", appConfiguration.PatternInDetail.ToString());
            parameters.Add("IsMoldBoxDetailInPatternEnable", appConfiguration.IsMoldBoxDetailInPatternEnable.ToString());
            parameters.Add("ISONo", ISONo.ToString());
            parameters.Add("IsPatternMounted", strIsPatternMounted);
            parameters.Add("CustomerCodeEnable", IsActive.ToString());
            parameters.Add("ParaReportName", reportName.ToString());
            parameters.Add("ReportLogo", logoImage);
            parameters.Add("Para_Bottom", "Report Generated in synoNor- ERP Developed By Northwind Works");
            // The "printed by" text is the name of the requesting user. The context user name
            // stays "Auto Generated".
            parameters.Add("paraPrintBy", _userDataProvider.GetUserName(userId));





            var reportPath = ApplicationPathHelper.GetReportPath();

            ReportContext reportContext = new ReportContext()
            {
                ReportPath = reportPath,
                ExportPath = System.IO.Path.GetTempPath(),
                EntityId = entityId,
                PageCode = pageCode,
                Parameters = parameters,
                DataSources = dataSources,
                IsSignatureRequired = false,
                IsAdditionalParameterRequired = false,
                UserName = "Auto Generated",
            };

            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            var exportPath = reportViewer.Export();

            return await Task.FromResult(exportPath);




        }
        /// <summary>
        /// Lists pending job work between the job-out dates for the given casting, supplier,
        /// process, entity and plant. Rows are mapped to SetPendingJobwork objects.
        /// </summary>
        public async Task<IEnumerable<SetPendingJobwork>> PendingJobworkStatus(GetPendingJobwork getPendingJobwork)
        {
            // Heat-code grouping is turned on when the page displays heat codes or the app tracks
            // single-piece casting traceability. It is passed as a separate argument from the
            // request's own showHeatWise flag.
            bool ShowHeatCodeWise = false;
            var applicationConfiguration = _commonService.GetAppConfiguration();


            PageConfiguration pageConfiguration = _commonService.GetPageConfiguration(getPendingJobwork.EntityId);
            if (pageConfiguration.DisplayHeatCode || applicationConfiguration.SinglePieceCastingTraceability)
            {
                ShowHeatCodeWise = true;
            }
            DataTable dt = _JobWorkDataProvider.GetItemWiseJobOutAndJobReturnDetail(getPendingJobwork.JOFromDate, getPendingJobwork.JOToDate, getPendingJobwork.CastingId, getPendingJobwork.SupplierId, getPendingJobwork.ProcessId, getPendingJobwork.showHeatWise, ShowHeatCodeWise, getPendingJobwork.EntityId, getPendingJobwork.PlantId, getPendingJobwork.showInMatrix);
            List<SetPendingJobwork> response = dt.ToList<SetPendingJobwork>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Lists item-wise production for the request's dates and filters. The isRequestFromApp
        /// argument is passed on to the provider, which can shape the result differently for app
        /// callers.
        /// </summary>
        public async Task<IEnumerable<SetItemwiseProduction>> ItemwiseProduction(GetItemwiseProduction getItemwiseProduction,bool isRequestFromApp)
        {
            DataTable dt = _ProductionDataProvider.GetItemWiseProductionDetail(getItemwiseProduction.ProductionFromDate, getItemwiseProduction.ProductionToDate, getItemwiseProduction.RejProductionDateWise, getItemwiseProduction.CastingId, getItemwiseProduction.CustomerId, getItemwiseProduction.Furnace, getItemwiseProduction.Shift, getItemwiseProduction.MetalId, (int)getItemwiseProduction.EntityId, getItemwiseProduction.PlantId, isRequestFromApp);
            List<SetItemwiseProduction> response = dt.ToList<SetItemwiseProduction>();

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Production detail one level down for a single casting and metal over a date range. The
        /// provider query is truly awaited, and ConfigureAwait(false) lets the continuation run
        /// without returning to the caller's context.
        /// </summary>
        public async Task<IEnumerable<SetItemwiseProductionChild>> ItemWiseProductionChild(GetItemwiseProductionChild getItemwiseProductionChild)
        {
            return await _ProductionDataProvider.GetItemWiseProductionDetailChildAsync<SetItemwiseProductionChild>
                (getItemwiseProductionChild.CastingId, getItemwiseProductionChild.ProductionFromDate, getItemwiseProductionChild.ProductionToDate, getItemwiseProductionChild.MetalId, getItemwiseProductionChild.IsRejectionDateWise).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the production and rejection rows for one casting, date and metal as one object.
        /// Table 0 maps to productionDetails and table 1 to rejectionDetails, so the provider must
        /// return at least two tables. The method contains no await, so it runs fully before
        /// returning.
        /// </summary>
        public async Task<SetItemWiseProductionGrandChild> ItemWiseProductionGrandChild(GetItemwiseProductionGrandChild getItemwiseProductionGrandChild)
        {
            DataSet result = _ProductionDataProvider.GetItemWiseProductionDetailGrandChild(getItemwiseProductionGrandChild.CastingId, getItemwiseProductionGrandChild.ProductionDate, getItemwiseProductionGrandChild.MetalId, getItemwiseProductionGrandChild.IsRejectionDateWise);

            DataTable productionDT = result.Tables[0];

            DataTable rejectionDT = result.Tables[1];

            SetItemWiseProductionGrandChild objData = new SetItemWiseProductionGrandChild();
            objData.productionDetails = productionDT.ToList<ProductionDetail>();
            objData.rejectionDetails = rejectionDT.ToList<RejectionDetail>();
            return objData;
        }

        /// <summary>
        /// Paged casting-wise rejection summary. Page number, page size, app flag, user id and
        /// customer-code flag are all read from the request object and passed to the provider
        /// query.
        /// </summary>
        public async Task<IEnumerable<SetCastingwiseRejectionMainScreen>> CastingWiseRejectionMainScreen(GetCastingwiseRejectionMainScreen getCastingWiseRejectionMainScreen, bool isRequestFromApp, int userId, int printCustomerCode)
        {
            return await _ProductionDataProvider.GetCastingWiseRejectionMainScreenAsync<SetCastingwiseRejectionMainScreen>(getCastingWiseRejectionMainScreen.RejectionDateFrom,getCastingWiseRejectionMainScreen.RejectionDateTo,getCastingWiseRejectionMainScreen.EntityId,
                getCastingWiseRejectionMainScreen.MetalId, getCastingWiseRejectionMainScreen.CastingId, getCastingWiseRejectionMainScreen.CastingName, getCastingWiseRejectionMainScreen.CustomerId, getCastingWiseRejectionMainScreen.PageNumber,
                getCastingWiseRejectionMainScreen.PageSize, getCastingWiseRejectionMainScreen.isRequestFromApp,getCastingWiseRejectionMainScreen.userId,getCastingWiseRejectionMainScreen.printCustomerCode).ConfigureAwait(false);
        }

        /// <summary>
        /// Drill-down rejection rows for one casting and metal over the request's rejection date
        /// range, reusing the main-screen request type.
        /// </summary>
        public async Task<IEnumerable<SetCastingWiseRejectionClickScreen>> CastingWiseRejectionClickScreen(GetCastingwiseRejectionMainScreen getCastingWiseRejectionMainScreen)
        {
            return await _ProductionDataProvider.GetCastingWiseRejectionClickScreenAsync<SetCastingWiseRejectionClickScreen>(getCastingWiseRejectionMainScreen.RejectionDateFrom, getCastingWiseRejectionMainScreen.RejectionDateTo, getCastingWiseRejectionMainScreen.EntityId, getCastingWiseRejectionMainScreen.CastingId, getCastingWiseRejectionMainScreen.MetalId).ConfigureAwait(false);
        }

        /// <summary>
        /// Casting-wise rejection rows are converted into a list of string-keyed dictionaries
        /// rather than a typed model. The result therefore adapts to whatever columns the provider
        /// returns, including heat-wise or grouped variants.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> CastingwiseRejection(GetCastingwiseRejection getCastingwiseRejection)
        {
            DataTable dt = _ProductionDataProvider.GetCastingWiseRejection(getCastingwiseRejection.CastingId, getCastingwiseRejection.CustomerId, getCastingwiseRejection.MetalId, getCastingwiseRejection.CastingName, getCastingwiseRejection.flagReasonGroup, getCastingwiseRejection.flagoperatorGroup, getCastingwiseRejection.StartDate, getCastingwiseRejection.EndDate, getCastingwiseRejection.EntityId, getCastingwiseRejection.isHeatWiseDetail, getCastingwiseRejection.PlantId, getCastingwiseRejection.ComponentId, getCastingwiseRejection.MetalType, getCastingwiseRejection.MoldLineId, getCastingwiseRejection.HeatCode, getCastingwiseRejection.BatchId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Item-wise sales, paged by the request's page size and number, and filtered by casting,
        /// customer, metal, series, dates and condition of supply. The dictionary list is returned
        /// as dynamic items.
        /// </summary>
        public async Task<IEnumerable<dynamic>> ItemwiseSales(GetItemwiseSales getItemwiseSales)
        {
            DataTable dt = _SalesDataProvider.GetItemWiseSalesDetails(getItemwiseSales.CastingId, getItemwiseSales.CustomerId, getItemwiseSales.CastingName, getItemwiseSales.MetalId, getItemwiseSales.MetalGroup, getItemwiseSales.StartDate, getItemwiseSales.EndDate, getItemwiseSales.IsPartWise, getItemwiseSales.EntityId, getItemwiseSales.PlantId, getItemwiseSales.SeriesId, getItemwiseSales.userId, getItemwiseSales.printCustomerCode, getItemwiseSales.isRequestFromApp, getItemwiseSales.PageSize, getItemwiseSales.PageNumber, getItemwiseSales.condOfSupply);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Invoices behind one casting's sales in a date range, paged and mapped to
        /// SetItemwiseSalesInvoice. isRequestFromApp defaults to false when the caller omits it.
        /// </summary>
        public async Task<IEnumerable<SetItemwiseSalesInvoice>> ItemwiseSalesInvoice(GetItemwiseSalesInvoice getItemwiseSalesInvoice, bool isRequestFromApp = false)
        {
            DataTable dt = _SalesDataProvider.GetItemwiseSalesInvoice(getItemwiseSalesInvoice.CastingId, getItemwiseSalesInvoice.StartDate, getItemwiseSalesInvoice.EndDate,getItemwiseSalesInvoice.EntityId, isRequestFromApp, getItemwiseSalesInvoice.PageSize, getItemwiseSalesInvoice.PageNumber);
            List<SetItemwiseSalesInvoice> itemwiseSalesInvoice = dt.ToList<SetItemwiseSalesInvoice>();
            return await Task.FromResult(itemwiseSalesInvoice);
        }

        /// <summary>
        /// Delivery status rows filtered by casting, customer, customer order number and both
        /// dispatch and order date ranges. They are returned as string-keyed dictionaries.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetDeliveryStatusReport(GetDeliveryStatus getDeliveryStatus)
        {
            DataTable dt = _OrderDataProvider.GetDeliveryStatus(getDeliveryStatus.castingId, getDeliveryStatus.customerId, getDeliveryStatus.castingName, getDeliveryStatus.customerOrderNumber, getDeliveryStatus.dispatchDateFrom, getDeliveryStatus.dispatchDateTo, getDeliveryStatus.orderDateFrom, getDeliveryStatus.orderDateTo, getDeliveryStatus.entityId, getDeliveryStatus.plantId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

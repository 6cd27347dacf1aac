/*
 * Builds the dispatch slip as a PDF and returns the path of the exported file. It reads the
 * casting-method flags and the application and page settings, then fetches the dispatch detail,
 * master and packing data. It composes the ISO document number, checks the packing rows for batch
 * numbers, and feeds these tables and string parameters into a report context. Before export it
 * creates or prunes the shared PDF folder, and the report factory and viewer produce the file
 * there.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;
using synoNor.Servicie.Interface;
using AutoMapper;
using Reports;
using ReportViewer;
using DAL;
using DAL.Entities;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Db;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public partial class ReportsServiceAsync : ServiceBase, IReportsServiceAsync
    {
        private async Task<string> ExportDIPRReportAsync(GetDispatchSlipReport request)
        {
            #region "PDF Report"

            var appConfiguration = _commonService.GetAppConfiguration();
            var pageConfiguration = _commonService.GetPageConfiguration(request.EntityId);

            bool isSandCasting = false;
            bool isDieCasting = false;
            bool isInvestmentCasting = false;
            DataTable dtConfs = _SalesDataProvider.FetchAllConfigarationSettingsProdcutinMethod();
            // Only the first row of the configuration table is read. A missing column, or a DBNull
            // whose ToString is empty, leaves the flag false, and "true" counts as set in any
            // letter case.
            if (dtConfs != null && dtConfs.Rows.Count > 0)
            {
                if (dtConfs.Columns.Contains("IsSandCasting") && dtConfs.Rows[0]["IsSandCasting"] != null)
                {
                    var val = dtConfs.Rows[0]["IsSandCasting"].ToString();
                    isSandCasting = (val == "1" || val.ToLower() == "true");
                }
                if (dtConfs.Columns.Contains("IsDieCasting") && dtConfs.Rows[0]["IsDieCasting"] != null)
                {
                    var val = dtConfs.Rows[0]["IsDieCasting"].ToString();
                    isDieCasting = (val == "1" || val.ToLower() == "true");
                }
                if (dtConfs.Columns.Contains("IsInvestmentCasting") && dtConfs.Rows[0]["IsInvestmentCasting"] != null)
                {
                    var val = dtConfs.Rows[0]["IsInvestmentCasting"].ToString();
                    isInvestmentCasting = (val == "1" || val.ToLower() == "true");
                }
            }

            bool ifActive = pageConfiguration.PrintCustomerCode;
            bool heatFlag = appConfiguration.IsHeatwise;
            // Heat-wise detail is switched off for the detail query when a summary is requested.
            // For example, IsHeatwise true with IsShowSummary true fetches with heatFlag false,
            // while the IsHeatWiseEnable report parameter still carries the original setting.
            if (appConfiguration.IsHeatwise && request.IsShowSummary)
            {
                heatFlag = false;
            }
            DataTable dtDispatchDetail = await _SalesDataProvider.FetchDispatchDetailReportAsync(request.DispatchId, ifActive, request.EntityId, heatFlag);
            DataTable dtDispatchMasterInfo = await _SalesDataProvider.FetchDispatchMasterInfoAsync(request.DispatchId);
            DataSet dsPackingDetails = await _SalesDataProvider.FetchPackingDetailsAsync(request.DispatchId);
            // Both packing tables start empty, so the report's data sources get a table even when
            // the DataSet has fewer tables; table 0 holds the packing rows and table 1 the inner
            // packages.
            DataTable dtPackingDetail = new DataTable();
            DataTable dtDispatchAdviceInnerPackageDetail = new DataTable();
            if (dsPackingDetails != null && dsPackingDetails.Tables.Count > 0)
            {
                dtPackingDetail = dsPackingDetails.Tables[0];
                if (dsPackingDetails.Tables.Count > 1)
                {
                    dtDispatchAdviceInnerPackageDetail = dsPackingDetails.Tables[1];
                }
            }
            // isoNo joins DocNo, RevisionNo and RevisionDate with colons and skips any part that
            // is empty or the literal text NULL. For example, DocNo A and RevisionNo 3 with no
            // date give A:3. A missing ISO record, or all parts absent, leaves a single space.
            string isoNo = " ";
            ISONumbering isoDetail = _isoNumberingDataProvider.GetISODetail("DIPR");
            if (isoDetail != null)
            {
                isoNo = "";
                if (!string.IsNullOrEmpty(isoDetail.DocNo) && isoDetail.DocNo != "NULL")
                {
                    isoNo = isoDetail.DocNo;
                    if ((!string.IsNullOrEmpty(isoDetail.RevisionNo) && isoDetail.RevisionNo != "NULL") || (!string.IsNullOrEmpty(isoDetail.RevisionDate) && isoDetail.RevisionDate != "NULL"))
                        isoNo += ":";
                }
                if (!string.IsNullOrEmpty(isoDetail.RevisionNo) && isoDetail.RevisionNo != "NULL")
                {
                    isoNo += isoDetail.RevisionNo;
                    if (!string.IsNullOrEmpty(isoDetail.RevisionDate) && isoDetail.RevisionDate != "NULL")
                        isoNo += ":";
                }
                if (!string.IsNullOrEmpty(isoDetail.RevisionDate) && isoDetail.RevisionDate != "NULL")
                {
                    isoNo += isoDetail.RevisionDate;
                }
                if (string.IsNullOrEmpty(isoNo))
                    isoNo = " ";
            }
            bool heatDetailExists = false;
            // Heat details count as present once any packing row has a non-empty batchno. DBNull
            // converts to an empty string and is skipped, and the loop stops at the first match.
            if (dtPackingDetail != null && dtPackingDetail.Rows.Count > 0 && dtPackingDetail.Columns.Contains("batchno"))
            {
                for (int i = 0; i < dtPackingDetail.Rows.Count; i++)
                {
                    if (dtPackingDetail.Rows[i]["batchno"] != null && dtPackingDetail.Rows[i]["batchno"].ToString() != string.Empty)
                    {
                        heatDetailExists = true;
                        break;
                    }
                }
            }
            // Investment casting is reported through the same Die parameter as die casting.
            bool isDie = isDieCasting || isInvestmentCasting;
            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable> {
                { "DataSet1", dtDispatchDetail },
                { "DataSet3", dtDispatchMasterInfo },
                {  "DispatchAdvicePackingDetail", dtPackingDetail },
                {  "DispatchAdviceInnerPackage", dtDispatchAdviceInnerPackageDetail }
            };
            // Every report parameter is a string, so the booleans go through ToString and become
            // "True" or "False".
            var parameters = new Dictionary<string, string> {
                {  "parISONo", isoNo },
                {  "Sand", isSandCasting.ToString() },
                {  "Die", isDie.ToString() },
                { "CastingHeading", pageConfiguration.DisplayCastingName.ToString() },
                { "IsHeatCodeEnable", pageConfiguration.DisplayHeatCodeInInvoice.ToString() },
                { "IsHeatWiseEnable", appConfiguration.IsHeatwise.ToString() },
                { "IsShowSummaryinReport", request.IsShowSummary.ToString() },
                {  "ps_Page_Name", request.PageName ?? "" },
                { "IsCastCodeEnabled", "False" },
                {  "HeatDetailExists", heatDetailExists.ToString() }
            };

            // Files older than an hour are removed from the shared folder; newer ones may
            // belong to an export that is still being read.
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            // A folder that had to be created has nothing to prune, so the age check runs only
            // when the folder already existed.
            if (!System.IO.Directory.Exists(directoryPath))
                System.IO.Directory.CreateDirectory(directoryPath);
            else
                foreach (string file in System.IO.Directory.GetFiles(directoryPath))
                    if (System.IO.File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        System.IO.File.Delete(file);

            string reportPath = ApplicationPathHelper.GetReportPath();

            // The arguments are positional; "DIPR" is the same code used for the ISO lookup above,
            // and directoryPath is the folder just prepared.
            var reportContext = GlobleFunctionsHelper.BuildReportContext(
                dataSources, parameters, request.EntityId, "",
                true, "DIPR", true,
                reportPath, directoryPath,
                false, false, ExportFormat.PDF,
                false, null, "Dispatch Report",
                false, false, null,
                null, null, null,
                true, false, false,
                0, false, false
            );

            var report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            var reportViewer = new ReportViewer.Viewer(report);
            // Export returns the path of the exported file, which is handed back through a
            // completed task.
            string exportPath = reportViewer.Export();

            #endregion

            return await Task.FromResult(exportPath);
        }
    }
}

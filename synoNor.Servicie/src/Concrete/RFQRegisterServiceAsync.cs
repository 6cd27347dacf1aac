/*
 * Serves the RFQ register screens. The list, item, count and download queries hand the request
 * context to RFQRegisterDataProvider and turn the returned DataTable or DataSet into dynamic
 * lists. The two export methods feed provider data into the Reports library and return the string
 * produced by the viewer's export. Most methods call the provider synchronously and wrap the
 * finished value in Task.FromResult; only CheckQuotationPrepared and DeleteRFQRegister await it.
 * Both exports share the ~/AttechmentPDF/ folder, creating it when missing and otherwise pruning
 * old files before the report is written.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Servicie.Interface;
using Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using System.Web;

namespace synoNor.Servicie.Concrete
{
    public class RFQRegisterServiceAsync : ServiceBase, IRFQRegisterServiceAsync
    {
        private RFQRegisterDataProvider _RFQRegisterDataProvider;
        private DataProviderFactory _DataProviderFactory;
        private CustomLabelDataProvider _CustomLabelDataProvider;
        private CommonService _commonService;
        public RFQRegisterServiceAsync(IMapper mapper, RFQRegisterDataProvider rfqRegisterDataProvider, DataProviderFactory dataProviderFactory, CustomLabelDataProvider customLabelDataProvider, CommonService commonService)
            : base(mapper)
        {
            _RFQRegisterDataProvider = rfqRegisterDataProvider;
            _DataProviderFactory = dataProviderFactory;
            _CustomLabelDataProvider = customLabelDataProvider;
            _commonService = commonService;
        }

        public async Task<IEnumerable<dynamic>> GetRFQRegisterData(RFQRegisterRequestContext obj)
        {
            // The provider call blocks until the rows are read. Each row of the DataTable then
            // becomes one dynamic item, and Task.FromResult only wraps a result that is already
            // complete.
            var dt = _RFQRegisterDataProvider.GetRFQRegisterData(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the provider's count directly from an async method, with no awaited work. It
        /// takes the same request context type as GetRFQRegisterData, so a grid page and its total
        /// can be asked for with one request object.
        /// </summary>
        public async Task<int> GetRFQGridTotalRecord(RFQRegisterRequestContext obj)
        {
            return _RFQRegisterDataProvider.GetRFQGridTotalRecord(obj);
        }

        public async Task<IEnumerable<dynamic>> GetRFQItem(RFQRegisterRequestContext obj)
        {
            var dt = _RFQRegisterDataProvider.GetRFQItem(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetRFQReportDownload(RFQRegisterRequestContext obj)
        {
            var dt = _RFQRegisterDataProvider.GetRFQReportDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Uses ConvertDataSetToDynamicList because the grid download comes back as a DataSet.
        /// RFQGridExport makes the same provider call and reads up to three tables from it.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetRFQRegisterGridDownload(RFQRegisterRequestContext obj)
        {
            var dt = _RFQRegisterDataProvider.GetRFQRegisterGridDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Builds the RFQ report as a PDF. Its rows come from the same GetRFQReportDownload query
        /// that the list method exposes, and a Filters text parameter lists the criteria that were
        /// set.
        /// </summary>
        public async Task<String> RFQRegisterExport(RFQRegisterRequestContext requestContext, long entityId)
        {
            var Data_RFQRegister = _RFQRegisterDataProvider.GetRFQReportDownload(requestContext);
            string filters = string.Empty;
            // A filter line is added only when both the id and its display name are present. For
            // example, SeriesId 3 with SeriesName "Cast" appends " Series Type : Cast" and a
            // newline, while SeriesId 3 with an empty name appends nothing.
            if (requestContext.SeriesId > 0 && !string.IsNullOrEmpty(requestContext.SeriesName))
                filters += " Series Type : " + requestContext.SeriesName + Environment.NewLine;
            // DateTime.MinValue marks an unset date, so the range is printed only when both ends
            // are set. From and To share one line, each formatted as day, short month name and
            // four-digit year.
            if (requestContext.FromDate != DateTime.MinValue && requestContext.ToDate != DateTime.MinValue)
            {
                filters += " Date From : " + requestContext.FromDate.ToString("dd MMM yyyy");
                filters += " To : " + requestContext.ToDate.ToString("dd MMM yyyy") + Environment.NewLine;
            }
            if (requestContext.MasterId > 0 && !string.IsNullOrEmpty(requestContext.RFQNo))
                filters += " RFQ No : " + requestContext.RFQNo + Environment.NewLine;
            if (requestContext.SupplierId != Guid.Empty && !string.IsNullOrEmpty(requestContext.SupplierName))
                filters += " Supplier Name : " + requestContext.SupplierName + Environment.NewLine;
            // DataSet1 and Filters are the names under which the rows and the criteria text are
            // handed to the report context.
            var dataSource = new Dictionary<string, DataTable>();
            dataSource.Add("DataSet1", Data_RFQRegister);
            var parameters = new Dictionary<string, string>();
            parameters.Add("Filters", filters);
            // MapPath turns the app-relative folder into a physical path under the web
            // application's root.
            var directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
            else
            {
                // Files older than an hour are removed from the shared folder; newer ones may
                // belong to an export that is still being read.
                var Files = Directory.GetFiles(directoryPath);
                foreach (var file in Files)
                {
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }
            string userName = requestContext.CreatedBy;
            // The entity id is narrowed from long to int; in the default unchecked context a value
            // above int.MaxValue would wrap. The report key "RFQ" is passed with the report
            // definition path and the output folder just prepared.
            var reportContext = GlobleFunctionsHelper.BuildReportContext(dataSource, parameters, (int)entityId, userName, true, "RFQ", false, path: ApplicationPathHelper.GetReportPath(), directoryPath: directoryPath, pdf: true);
            var report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            var reportViewer = new ReportViewer.Viewer(report);
            // Export renders the report into the output folder. The string it returns is passed
            // back to the caller unchanged.
            var exportPath = reportViewer.Export();
            return await Task.FromResult(exportPath);
        }

        /// <summary>
        /// Builds the RFQ grid print as a PDF. The grid download DataSet supplies three data
        /// sources, and the entity's custom labels and page configuration supply text parameters.
        /// letterHeadImage is passed on as Report_Header.
        /// </summary>
        public async Task<String> RFQGridExport(RFQRegisterRequestContext rfqRegisterRequestContext, long entityId, string logoImage, string letterHeadImage, string footerImage)
        {
            var pageConfiguration = _commonService.GetPageConfiguration(((int)entityId));
            var Data_RFQRegister = _RFQRegisterDataProvider.GetRFQRegisterGridDownload(rfqRegisterRequestContext);
            // Tables are taken by position: 0 for details, 1 for items and 2 for elements. A
            // missing table is replaced by an empty DataTable, so the report always receives all
            // three sources; a one-table result prints details with no items.
            var dtDetails = Data_RFQRegister.Tables.Count > 0 ? Data_RFQRegister.Tables[0] : new DataTable();
            var dtItem = Data_RFQRegister.Tables.Count > 1 ? Data_RFQRegister.Tables[1] : new DataTable();
            var dtElement = Data_RFQRegister.Tables.Count > 2 ? Data_RFQRegister.Tables[2] : new DataTable();
            var dataSources = new Dictionary<string, DataTable>();
            dataSources.Add("dtDetails", dtDetails);
            dataSources.Add("ItemDetails", dtItem);
            dataSources.Add("DsScrap", dtElement);
            // An empty module name is passed here. Label text is read from the first row only, and
            // each label becomes an empty string when the table has no rows.
            var dsLabels = _CustomLabelDataProvider.GetCustomLabel("", entityId);
            var parameters = new Dictionary<string, string>();
            parameters.Add("Report_Header", letterHeadImage);
            parameters.Add("FooterTextSubjectTo", dsLabels.Rows.Count > 0 ? dsLabels.Rows[0]["FooterTextSubjectTo"].ToString() : "");
            // The entity's PrintItemParameetrInPO setting is sent as its ToString text.
            parameters.Add("DisplayItemPara", pageConfiguration.PrintItemParameetrInPO.ToString());
            parameters.Add("ItemParameter", dsLabels.Rows.Count > 0 ? dsLabels.Rows[0]["ItemParameter"].ToString() : "");
            // The title comes from the first detail row, so the details table must have a
            // ReportTitle column whenever it has rows. With no rows the title is empty.
            parameters.Add("ReportTitle", dtDetails.Rows.Count > 0 ? dtDetails.Rows[0]["ReportTitle"].ToString() : "");
            var directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
            else
            {
                // Applies the same one-hour pruning as RFQRegisterExport. A folder created just
                // now skips the scan because it holds nothing yet.
                var Files = Directory.GetFiles(directoryPath);
                foreach (var file in Files)
                {
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }
            string userName = rfqRegisterRequestContext.CreatedBy;
            // Passes report key "RFQGD" with canAttachLogo set. The entity id is narrowed to int
            // as in RFQRegisterExport.
            var reportContext = GlobleFunctionsHelper.BuildReportContext(
                dataSources, parameters, (int)entityId, userName, true, "RFQGD", true,
                path: ApplicationPathHelper.GetReportPath(),
                directoryPath: directoryPath,
                pdf: true,
                canAttachLogo: true);
            var report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            var reportViewer = new ReportViewer.Viewer(report);
            var exportPath = reportViewer.Export();
            return await Task.FromResult(exportPath);
        }
        public async Task<IEnumerable<dynamic>> CheckQuotationPrepared(RFQRegisterRequestContext obj)
        {
            // Unlike the list queries, this provider call is awaited rather than called directly.
            // Its DataTable is converted the same way.
            var dt = await _RFQRegisterDataProvider.CheckQuotationPrepared(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> DeleteRFQRegister(RFQRegisterRequestContext obj)
        {
            // Returns the awaited provider result unchanged; this method makes no check before the
            // call.
            return await _RFQRegisterDataProvider.DeleteRFQRegister(obj);
        }
    }
}

/*
 * Backs the purchase order register with paged queries, counts, downloads, lookups and a PDF
 * export of the register. Most methods pull fields out of PatternPORegisterRequestContext as
 * separate arguments to PurchaseDataProvider and convert the result with GlobleFunctionsHelper.
 * PurchaseOrderRegisterExport chains the most steps. It reruns the download query, builds a filter
 * caption, prunes the temporary export folder and picks a page code. It then builds a report
 * context, gets a report from ReportFactory with the injected DataProviderFactory, and exports it
 * through a Viewer, returning the path the viewer produces. Every query runs synchronously before
 * the returned task completes.
 */
namespace synoNor.Servicie.Concrete
{
    #region References

    using System;
    using System.Data;

    using synoNor.Servicie.Interface;
    using synoNor.Common.Helper;
    using DAL;
    using DAL.Models;

    using System.Threading.Tasks;
    using System.Collections.Generic;

    using AutoMapper;
    using System.Web;
    using DAL.Models.Request;
    using System.IO;
    using Reports;
    using ReportViewer;
    using synoNor.Common;
    #endregion
    public class PatternPORegisterServiceAsync : ServiceBase, IPatternPORegisterServiceAsync
    {
        #region Private Variables

        /// <summary>
        /// Source of all purchase order queries in this class.
        /// </summary>
        private PurchaseDataProvider _PurchaseDataProvider;
        /// <summary>
        /// Used only by GetImage.
        /// </summary>
        private ImageDataProvider _ImageDataProvider;
        /// <summary>
        /// Passed to ReportFactory when the export builds its report; no query here uses it
        /// directly.
        /// </summary>
        private DataProviderFactory _DataProviderFactory;

        #endregion

        #region Constructor

        public PatternPORegisterServiceAsync(IMapper mapper,
                                             PurchaseDataProvider purchaseDataProvider,
                                             ImageDataProvider imageDataProvider,
                                             DataProviderFactory dataProviderFactory) : base(mapper)
        {
            _PurchaseDataProvider = purchaseDataProvider;
            _ImageDataProvider = imageDataProvider;
            _DataProviderFactory = dataProviderFactory;
        }
        #endregion

        #region Method

        public async Task<IEnumerable<object>> GetPurchaseOrderDetails(PatternPORegisterRequestContext obj)
        {
            // PageNumber, PageSize and InitialLoad come first; the filters after them match, in
            // order, those passed to GetPurchaseOrderDetailsTotalRecords.
            var dt = _PurchaseDataProvider.GetPurchaseOrderDetails(obj.PageNumber, obj.PageSize, obj.InitialLoad, obj.OrderStatus, obj.ShowAll
                                                                              , obj.CancelStatus, obj.ItemId, obj.CustomerId, obj.CustomerOrderNo, obj.PurchaseOrderId, obj.ItemName, obj.DateFrom, obj.DateTo,
                                                                                    obj.SeriesId, obj.EntityId, obj.PlantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<int> GetPurchaseOrderDetailsTotalRecords(PatternPORegisterRequestContext obj)
        {
            // Called synchronously and returned from the async method without an await, so the
            // count is computed on the calling thread.
            return _PurchaseDataProvider.GetPurchaseOrderDetailsTotalRecords(obj.OrderStatus, obj.ShowAll
                                                                              , obj.CancelStatus, obj.ItemId, obj.CustomerId, obj.CustomerOrderNo, obj.PurchaseOrderId, obj.ItemName, obj.DateFrom, obj.DateTo,
                                                                                    obj.SeriesId, obj.EntityId, obj.PlantId);
        }

        public async Task<IEnumerable<object>> GetReason(PatternPORegisterRequestContext obj)
        {
            var dt = _PurchaseDataProvider.GetReason(obj.PurchaseOrderId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetImage(PatternPORegisterRequestContext obj)
        {
            // EntityId is converted to Int64 for the company image lookup; other context fields
            // are ignored.
            var dt = _ImageDataProvider.GetCompanyImage((Int64)obj.EntityId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<object>> GetAmendLetterDetail(PatternPORegisterRequestContext obj)
        {
            // Uses ConvertDataSetToDynamicList instead of the single-table converter.
            var ds = _PurchaseDataProvider.GetAmendLetterDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetPurchaseOrderDetailsDownload(PatternPORegisterRequestContext obj)
        {
            // Takes no paging arguments, and passes CustomerOrderId where the paged query passes
            // CustomerOrderNo and PurchaseOrderId.
            var dt = _PurchaseDataProvider.GetPurchaseOrderDetailsDownload(obj.OrderStatus, obj.ShowAll
                                                                              , obj.CancelStatus, obj.ItemId, obj.CustomerId, obj.CustomerOrderId, obj.ItemName, obj.DateFrom, obj.DateTo,
                                                                                    obj.SeriesId, obj.EntityId, obj.PlantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// The entityId argument, not obj.EntityId, selects the report's entity; obj.EntityId only
        /// feeds the query.
        /// </summary>
        public async Task<string> PurchaseOrderRegisterExport(PatternPORegisterRequestContext obj, Int64 entityId)
        {
            var dtPurchaseOrder = _PurchaseDataProvider.GetPurchaseOrderDetailsDownload(obj.OrderStatus, obj.ShowAll
                                                                                       , obj.CancelStatus, obj.ItemId, obj.CustomerId, obj.CustomerOrderId, obj.ItemName, obj.DateFrom, obj.DateTo,
                                                                                       obj.SeriesId, obj.EntityId, obj.PlantId);
            // Builds the caption passed as the Filters report parameter. Status flags append in a
            // fixed order with the spacing as written, so with OrderStatus and CancelStatus set
            // the text is " Pending Cancel ".
            string filters = string.Empty;
            if (obj.OrderStatus)
            {
                filters += " Pending";
            }
            if (obj.ShowAll)
            {
                filters += " Received ";
            }
            if (obj.CancelStatus)
            {
                filters += " Cancel ";
            }
            // The date range is added only when both ends are set; if either date is left at
            // DateTime.MinValue the range is left out entirely. Dates print in the dd MMM yyyy
            // form.
            if (obj.DateFrom != DateTime.MinValue && obj.DateTo != DateTime.MinValue)
                filters = filters + " Order From : " + obj.DateFrom.ToString("dd MMM yyyy") + " To : " + obj.DateTo.ToString("dd MMM yyyy");
            // The item and customer captions each need both a non-empty id and a display text; an
            // id without its text adds nothing.
            if (obj.ItemId != Guid.Empty && !string.IsNullOrEmpty(obj.ItemCode))
            {
                filters = filters + " Item Code : " + obj.ItemCode;
            }

            if (obj.CustomerId != Guid.Empty && !string.IsNullOrEmpty(obj.CustomerName))
            {
                filters = filters + " Customer Name : " + obj.CustomerName;
            }
            // The order appears as the Guid's string form, not as CustomerOrderNo.
            if (obj.CustomerOrderId != Guid.Empty)
                filters = filters + " Order No : " + obj.CustomerOrderId.ToString();

            if (!string.IsNullOrEmpty(obj.ItemName))
            {
                filters = filters + " Item Name : " + obj.ItemName;
            }

            // Report parameters and data sources are keyed by name: the report receives the
            // caption under Filters and the rows under DataSet1.
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("Filters", filters);

            Dictionary<string, DataTable> dataSource = new Dictionary<string, DataTable>();
            dataSource.Add("DataSet1", dtPurchaseOrder);

            // This folder serves as the export temp path. When it already exists, files last
            // written more than an hour ago are deleted first, so old exports do not pile up; a
            // newly created folder gets no pruning.
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            if (!System.IO.Directory.Exists(directoryPath))
                System.IO.Directory.CreateDirectory(directoryPath);
            else
            {
                var files = System.IO.Directory.GetFiles(directoryPath);
                foreach (var file in files)
                    if (System.IO.File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        System.IO.File.Delete(file);
            }

            var userName = obj.CreatedBy;
            var reportPath = ApplicationPathHelper.GetReportPath();
            string pageCode = string.Empty;
            // ChkWithBasicDetails wins over PODownload: with both set the page code is POE. PPOER
            // needs PODownload alone, and with neither flag set the code is POERND.
            if (obj.ChkWithBasicDetails)
            {
                pageCode = "POE";
            }
            else
            {
                if (obj.PODownload)
                {
                    pageCode = "PPOER";
                }
                else
                {
                    pageCode = "POERND";
                }
            }

            // Requests a PDF export with header, footer and background image on, report caching
            // off, and no printer or connection given.
            var reportContext = GlobleFunctionsHelper.BuildReportContext(
                dataSource: dataSource,
                parameters: parameters,
                entityId: (int)entityId,
                userCode: userName,
                generateJasper: true,
                pageCode: pageCode,
                cacheReports: false,
                reportPath: reportPath,
                tempPath: directoryPath,
                skipViewer: false,
                isPDFExport: true,
                exportFormat: ExportFormat.PDF,
                generateBarcode: false,
                openxmlExport: null,
                openxmlHeaderValues: null,
                checkEmptyDataSource: false,
                isAttachment: false,
                connectionString: null,
                printerName: null,
                jRConnection: null,
                jRUserName: null,
                isHeaderFooter: true,
                isBgimg: true,
                closeOnClient: false,
                pageWidthInInches: 0,
                ProvincialHeader: false,
                PartialAmend: false);

            // ReportFactory builds the report from the context and the injected
            // DataProviderFactory; Viewer.Export then produces the path returned to the caller.
            var report = ReportFactory.GetReport(context: reportContext, dataProviderFactory: _DataProviderFactory);

            var reportViewer = new Viewer(report: report);

            var exportPath = reportViewer.Export();

            return await Task.FromResult(exportPath);
        }

        public async Task<IEnumerable<object>> GetItem_PORegister(PatternPORegisterRequestContext obj)
        {
            var dt = _PurchaseDataProvider.GetItem_PORegister(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetPONo(PODetailsRequestContext obj)
        {
            var dt = _PurchaseDataProvider.GetPONo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetItemDetails(PODetailsRequestContext obj)
        {
            var dt = _PurchaseDataProvider.GetItemDetails(obj.PurchaseOrderId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        #endregion

    }
}

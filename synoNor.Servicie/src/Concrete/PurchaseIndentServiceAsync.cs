/*
 * Handles purchase indents for the service layer by passing requests to data providers and
 * reshaping what comes back. The register list, item list, approve and disapprove calls go
 * straight to the purchase indent provider's async methods. The lookup and indent-wise PO methods
 * call synchronous providers that return a DataTable. The helper turns each table into a list of
 * string-keyed dictionaries, and the result is wrapped in an already completed task. The export
 * builds a filter caption, prepares a shared folder under the web app's AttechmentPDF path, and
 * hands the data to ReportFactory and Viewer to produce a PDF whose path is returned.
 */
using AutoMapper;
using CommonUtilities;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Reports;
using ReportViewer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using static Reports.ReportFactory;

namespace synoNor.Servicie.Concrete
{
    public class PurchaseIndentServiceAsync : ServiceBase, IPurchaseIndentServiceAsync
    {
        IGenericQueryServiceAsync _QueryService;
        DAL.PurchaseIndentDataProvider _purchaseIndentDataProvider;
        DAL.CustomerDataProvider _customerDataProvider;
        DAL.PurchaseDataProvider _purchaseDataProvider;
        /// <summary>
        /// Within this class, only the export uses the factory; it goes to ReportFactory.GetReport
        /// so the report can get its own data access.
        /// </summary>
        DAL.DataProviderFactory _DataProviderFactory;

        public PurchaseIndentServiceAsync(
            IMapper mapper,
            IGenericQueryServiceAsync QueryService,
            DAL.PurchaseIndentDataProvider purchaseIndentDataProvider,
            DAL.CustomerDataProvider customerDataProvider,
            DAL.PurchaseDataProvider purchaseDataProvider,
            DAL.DataProviderFactory dataProviderFactory
        ) : base(mapper)
        {
            _QueryService = QueryService;
            _purchaseIndentDataProvider = purchaseIndentDataProvider;
            _customerDataProvider = customerDataProvider;
            _purchaseDataProvider= purchaseDataProvider;
            _DataProviderFactory =  dataProviderFactory;
        }

        /// <summary>
        /// Every filter is passed by position in the provider's argument order, starting with
        /// paging. Several of these arguments share a type, so reordering them would quietly bind
        /// values to the wrong filters.
        /// </summary>
        public async Task<IEnumerable<SetPurchaseIndentDetail>> GetPurchaseIndentRegisterList(GetPurchaseIndentDetail getPurIndentDtl)
        {
            return await _purchaseIndentDataProvider.GetPurchaseIndentRegisterListAsync<SetPurchaseIndentDetail>(
                getPurIndentDtl.PageNumber,
                getPurIndentDtl.PageSize,
                getPurIndentDtl.DateFrom,
                getPurIndentDtl.DateTo,
                getPurIndentDtl.EmployeeId,
                getPurIndentDtl.IndentStatus,
                getPurIndentDtl.PurchaseItemId,
                getPurIndentDtl.EntityId,
                getPurIndentDtl.PlantId,
                getPurIndentDtl.PIA,
                getPurIndentDtl.IndentCode,
                getPurIndentDtl.PurchaseItemGroupId,
                getPurIndentDtl.PurchaseItemSubGroupId,
                getPurIndentDtl.PurchaseItemTypeId)
                .ConfigureAwait(false);
        }

        public async Task<IEnumerable<SetPurchaseIndentItemList>> GetPurchaseIndentItemList(long indentId)
        {
            return await _purchaseIndentDataProvider.GetPurchaseIndentItemListAsync<SetPurchaseIndentItemList>(indentId).ConfigureAwait(false);
        }

        /// <summary>
        /// The provider's integer result is returned unchanged; nothing in this method interprets
        /// it.
        /// </summary>
        public async Task<int> ApprovePurchaseIndent(long indentId, long userId)
        {
            return await _purchaseIndentDataProvider.ApprovePurchaseIndentAsync(indentId, userId).ConfigureAwait(false);
        }

        public async Task<int> DisapprovePurchaseIndent(long indentId, long userId, string reason)
        {
            return await _purchaseIndentDataProvider.DisapprovePurchaseIndentAsync(indentId, userId, reason);
        }

        /// <summary>
        /// The query runs synchronously on the caller's thread, and Task.FromResult only wraps the
        /// finished list, so awaiting this method adds no asynchrony.
        /// </summary>
        public async Task<IEnumerable<object>> GetIndentCode(int entityId, string plantId)
        {
            DataTable dt = _purchaseIndentDataProvider.GetIndentCode(entityId, plantId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Follows the same synchronous query and convert steps as GetIndentCode, here for
        /// reference document numbers.
        /// </summary>
        public async Task<IEnumerable<object>> GetReferenceDocNumber(int entityId, string plantId)
        {
            DataTable dt = _purchaseIndentDataProvider.GetReferenceDocNumber(entityId, plantId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Reads from the customer provider rather than the indent provider, but shapes the rows
        /// the same way.
        /// </summary>
        public async Task<IEnumerable<object>> GetCustomerNameFromIndentMaster(int entityId, string plantId)
        {
            DataTable dt = _customerDataProvider.GetCustomerNameFromIndentMaster(entityId, plantId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Uses the purchase provider and adds a date range to the entity and plant filters.
        /// </summary>
        public async Task<IEnumerable<object>> GetOASrNumber(int entityId, string plantId, DateTime dateFrom, DateTime dateTo)
        {
            DataTable dt = _purchaseDataProvider.GetOASrNumber(entityId, plantId, dateFrom, dateTo);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// This is the paged query, taking PageNumber, PageSize and InitialLoad. The count and
        /// download methods below take the same filters but none of these three.
        /// </summary>
        public async Task<IEnumerable<object>> GetIndentWisePO(IndentWisePO obj)
        {
            DataTable dt = _purchaseIndentDataProvider.GetIndentWisePurchaseOrder(obj.PageNumber, obj.PageSize, obj.InitialLoad, obj.PurchaseItemId, obj.IndentCode, obj.PoNumber, obj.ReferenceDocNo, obj.CustomerId, obj.StartDate, obj.EndDate,obj.OrderDateFrom,obj.OrderDateTo, obj.EntityId, obj.PlantId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Filters must stay in step with GetIndentWisePO, or the total will not match the pages
        /// returned. There is no await here, so the count is computed before the task is returned.
        /// </summary>
        public async Task<int> GetIndentWisePOTotalRecords(IndentWisePO obj)
        {
            return _purchaseIndentDataProvider.GetIndentWisePurchaseOrderTotalRecords(obj.PurchaseItemId, obj.IndentCode, obj.PoNumber, obj.ReferenceDocNo, obj.CustomerId, obj.StartDate, obj.EndDate, obj.OrderDateFrom, obj.OrderDateTo, obj.EntityId, obj.PlantId);
        }

        /// <summary>
        /// Applies the same filters with no paging, so every matching row comes back.
        /// </summary>
        public async Task<IEnumerable<object>> GetIndentWisePODownload(IndentWisePO obj)
        {
            DataTable dt = _purchaseIndentDataProvider.GetIndentWisePurchaseOrderDownload(obj.PurchaseItemId, obj.IndentCode, obj.PoNumber, obj.ReferenceDocNo, obj.CustomerId, obj.StartDate, obj.EndDate, obj.OrderDateFrom, obj.OrderDateTo, obj.EntityId, obj.PlantId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<string> IndentWisePOExport(IndentWisePO obj, long entityId)
        {
            // Reuses the unpaged download query, so the PDF contains all matching rows rather than
            // one page.
            DataTable dt = _purchaseIndentDataProvider.GetIndentWisePurchaseOrderDownload(obj.PurchaseItemId, obj.IndentCode, obj.PoNumber, obj.ReferenceDocNo, obj.CustomerId, obj.StartDate, obj.EndDate, obj.OrderDateFrom, obj.OrderDateTo, obj.EntityId, obj.PlantId);
            string filters = string.Empty;


            // DateTime.MinValue marks an unset date, so a range is printed only when both of its
            // ends are set.
            if (obj.StartDate != DateTime.MinValue && obj.EndDate != DateTime.MinValue)
                filters += "Indent Date From : " + obj.StartDate.ToString("dd MMM yyyy") + " To : " + obj.EndDate.ToString("dd MMM yyyy");
            if (obj.OrderDateFrom != DateTime.MinValue && obj.OrderDateTo != DateTime.MinValue)
                filters += "Order Date From : " + obj.OrderDateFrom.ToString("dd MMM yyyy") + " To : " + obj.OrderDateTo.ToString("dd MMM yyyy");
            // Guid.Empty means no item was chosen. The caption shows the ItemCode and ItemName
            // sent in the request, not values read from the query. Fragments are joined without
            // separators except this one, so IndentCode "IC1" and PoNumber "PO9" give "Indent Code
            // : IC1Order No : PO9".
            if (obj.PurchaseItemId != Guid.Empty)
                filters += " Item Code : " + obj.ItemCode + " AND Item Name : " + obj.ItemName;
            if (!string.IsNullOrEmpty(obj.IndentCode))
                filters += "Indent Code : " + obj.IndentCode;
            if (!string.IsNullOrEmpty(obj.PoNumber))
                filters += "Order No : " + obj.PoNumber;
            if (!string.IsNullOrEmpty(obj.ReferenceDocNo))
                filters += "Ref Doc No : " + obj.ReferenceDocNo;
            // The customer filter is captioned as "Supplier Name".
            if (obj.CustomerId != Guid.Empty)
                filters += "Supplier Name : " + obj.CustomerName;



            // "DataSet1" and "Filters" are the names under which the report receives the rows and
            // the caption.
            var dataSources = new Dictionary<string, DataTable>();
            dataSources.Add("DataSet1", dt);
            Dictionary<string, string> parameters = new Dictionary<string, string>()
            {
                { "Filters", filters },
            };

            // The user name comes from the request's CreatedBy field. The report context takes the
            // separate entityId argument, while obj.EntityId drove the query.
            string userName = obj.CreatedBy;
            // The folder is shared by all exports, so one export's cleanup can remove another's
            // older files.
            var directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            if (!System.IO.Directory.Exists(directoryPath))
            {
                System.IO.Directory.CreateDirectory(directoryPath);
            }
            else
            {
                // Files older than an hour are removed from the shared folder; newer ones may
                // belong to an export that is still being read.
                foreach (string file in System.IO.Directory.GetFiles(directoryPath))
                {
                    if (System.IO.File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        System.IO.File.Delete(file);
                }
            }
            string reportPath = ApplicationPathHelper.GetReportPath();
            // Every argument is positional. Apart from the data, parameters, entity, user, "IWPO"
            // key, paths, PDF format and column count, the flags and nulls are unnamed here, so
            // check the helper's signature before changing any of them.
            ReportContext reportContext = GlobleFunctionsHelper.BuildReportContext(
                 dataSources,
                 parameters,
                 (int)entityId,
                 userName,
                 true,
                 "IWPO",
                 false,
                 reportPath,
                 directoryPath,
                 false,
                 true,
                 Reports.ExportFormat.PDF,
                 false, null, null, false, false, null, null, null, null, true, true, false,
                 dt.Columns.Count,
                 false,
                 false);

            var report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            var reportViewer = new Viewer(report);
            // Export writes the file and returns its path, which is passed back unchanged as this
            // method's result.
            string exportPath = reportViewer.Export();
            return await Task.FromResult(exportPath);
        }
    }
}

/*
 * Serves the accounts-payable register. Each method reads payment, invoice or supplier data from
 * the purchase data provider. List queries turn the returned DataTable into a list of row objects
 * through GlobleFunctionsHelper.ConvertDataTableToDynamicList. The provider calls are synchronous,
 * so each method finishes its work before Task.FromResult hands back an already completed task.
 * The export reuses the download query, adds a text of the active filters, clears stale files from
 * the shared AttechmentPDF folder and renders a PDF through the report factory and viewer,
 * returning its path.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data;
using synoNor.Common;
using synoNor.Common.Helper;
using System.IO;
using System.Web;

namespace synoNor.Servicie.Concrete
{
    public class AccountPayableRegisterServiceAsync : ServiceBase, IAccountPayableRegisterServiceAsync
    {
        private PurchaseDataProvider? _PurchaseDataProvider;
        /// <summary>
        /// Used only during export, where it is handed to ReportFactory.GetReport.
        /// </summary>
        private readonly DataProviderFactory _DataProviderFactory;
        public AccountPayableRegisterServiceAsync(IMapper mapper, PurchaseDataProvider purchaseDataProvider, DataProviderFactory dataProviderFactory) : base(mapper)
        {
            _PurchaseDataProvider = purchaseDataProvider;
            _DataProviderFactory = dataProviderFactory;

        }

        public async Task<IEnumerable<object>> GetPaymentDetails(AccountPayableRegisterRequestContext obj)
        {
            // Paging (PageNumber, PageSize) and the InitialLoad flag are passed only here; the
            // count and download queries take the same invoice, supplier, date and entity filters
            // without them.
            var synoNorData = this._PurchaseDataProvider.GetPaymentDetails(obj.PageNumber, obj.PageSize, obj.InitialLoad, obj.PurchaseInvoiceId, obj.SupplierId, obj.StartDate, obj.EndDate, obj.EntityId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(synoNorData);
            return await Task.FromResult(response);
        }
        public async Task<int> GetPaymentDetailsTotalRecords(AccountPayableRegisterRequestContext obj)
        {
            // Same filters as the paged query minus paging; the provider's int is returned
            // unchanged and nothing is awaited.
            var synoNorData = this._PurchaseDataProvider.GetPaymentDetailsTotalRecords(obj.PurchaseInvoiceId, obj.SupplierId, obj.StartDate, obj.EndDate, obj.EntityId);
            return synoNorData;
        }

        public async Task<IEnumerable<object>> GetSupplierInvoiceNo(AccountPayableRegisterRequestContext obj)
        {
            // Supplier invoice numbers are narrowed by entity and date range only, not by supplier
            // or invoice.
            var synoNorData = this._PurchaseDataProvider.GetSupplierInvoiceNo(obj.EntityId, obj.StartDate, obj.EndDate);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(synoNorData);
            return await Task.FromResult(response);
        }


        public async Task<IEnumerable<object>> GetInvoiceDetails(AccountPayableRegisterRequestContext obj)
        {

            // Looks up by the payable id alone, with no entity or date filter.
            var synoNorData = this._PurchaseDataProvider.GetInvoiceDetails(obj.AccountPaybleId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(synoNorData);
            return await Task.FromResult(response);
        }

        //Download
        public async Task<IEnumerable<object>> GetPaymentDetailsDownload(AccountPayableRegisterRequestContext obj)
        {
            // Unpaged form of GetPaymentDetails; AccountPayableRegisterExport runs the same
            // provider query for its report data.
            var synoNorData = this._PurchaseDataProvider.GetPaymentDetailsDownload(obj.PurchaseInvoiceId, obj.SupplierId, obj.StartDate, obj.EndDate, obj.EntityId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(synoNorData);
            return await Task.FromResult(response);
        }

        //Export
        public async Task<string> AccountPayableRegisterExport(AccountPayableRegisterRequestContext requestContext, long entityId)
        {
            // The data is filtered by requestContext.EntityId, while the report context below
            // takes the separate entityId argument cast to int.
            DataTable dt = _PurchaseDataProvider.GetPaymentDetailsDownload(requestContext.PurchaseInvoiceId, requestContext.SupplierId, requestContext.StartDate, requestContext.EndDate, requestContext.EntityId);
            string filters = string.Empty;
            // DateTime.MinValue marks an unset date, so the period line is written only when both
            // ends are set. Dates print as day, abbreviated month name and four-digit year, with
            // From and To on one line.
            if (requestContext.StartDate != DateTime.MinValue && requestContext.EndDate != DateTime.MinValue)
            {
                filters += " Payment Date From : " + requestContext.StartDate.ToString("dd MMM yyyy");
                filters += " To : " + requestContext.EndDate.ToString("dd MMM yyyy") + Environment.NewLine;
            }
            // Invoice and supplier lines need both the id and its display text, so a non-empty id
            // with an empty name adds no line. With no filters set, the text stays empty.
            if (requestContext.PurchaseInvoiceId != Guid.Empty && !string.IsNullOrEmpty(requestContext.InvoiceNo))
                filters += " Invoice No : " + requestContext.InvoiceNo + Environment.NewLine;
            if (requestContext.SupplierId != Guid.Empty && !string.IsNullOrEmpty(requestContext.SupplierName))
                filters += " Supplier Name : " + requestContext.SupplierName + Environment.NewLine;

            Dictionary<string, DataTable> dataSource = new();
            dataSource.Add("DataSet1", dt);

            Dictionary<string, string> parameters = new();
            parameters.Add("Filters", filters);

            // Resolves the AttechmentPDF folder under the web application's root, the same folder
            // the bill pass export uses.
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");

            // A newly created folder holds nothing, so cleanup runs only when the folder already
            // existed. It deletes files last written more than an hour ago, measured in local
            // time.
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
            else
            {
                string[] existingFiles = Directory.GetFiles(directoryPath);
                foreach (string file in existingFiles)
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
            }
            // The user name comes from the request's CreatedBy, not from a lookup as in the bill
            // pass export.
            string userName = requestContext.CreatedBy;
            string reportPath = ApplicationPathHelper.GetReportPath();

            // Positional arguments carry the data, the filter parameters, the entity id, the user
            // name, report code APRR, the report path, the output folder and PDF format. The
            // remaining flags and nulls keep BuildReportContext's meaning, so their order must be
            // kept.
            Reports.ReportContext reportContext = GlobleFunctionsHelper.BuildReportContext(dataSource, parameters, (int)entityId, userName, true, "APRR", true, reportPath, directoryPath, false, true, Reports.ExportFormat.PDF, false, null, null, false, false, null, null, null, null, true, true, false, 0, false, false);
            Reports.Report report = Reports.ReportFactory.GetReport(reportContext, this._DataProviderFactory);
            ReportViewer.Viewer reportViewer = new(report);

            // Export renders the report and returns the file path that this method hands back.
            string exportPath = reportViewer.Export();

            return await Task.FromResult(exportPath);
        }

        public async Task<int> DeletePaymentReceipt(AccountPayableRegisterRequestContext obj)
        {
            // Deletes by the payable id only and returns the provider's integer result as is.
            var result = _PurchaseDataProvider.DeletePaymentReceipt(obj.AccountPaybleId);
            return result;
        }
    }
}

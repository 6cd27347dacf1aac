/*
 * Each method calls one synchronous sales data provider method and reshapes its DataTable or
 * DataSet into typed rows (ToList<T>), dynamic rows or JSON. Because the result is wrapped in
 * Task.FromResult, the database work finishes before the method hands back its task.
 * SendDispatchDataToNodeze is the exception: it reads pending dispatch rows and posts them over
 * HTTP. On a success answer it feeds the sent dispatch ids back through the provider's
 * DispatchTransferStatusUpdate, the same call the public method of that name makes.
 */
using AutoMapper;
using DAL;
using Newtonsoft.Json;
using synoNor.Common.Extension;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Sales invoice register, approval, report data and dispatch transfer over the sales data provider.
    /// </summary>
    public class SalesInvoiceServiceAsync : ServiceBase, ISalesInvoiceServiceAsync
    {
        /// <summary>
        /// Every method reads and writes through this one provider instance.
        /// </summary>
        private SalesDataProvider _SalesDataProvider;

        public SalesInvoiceServiceAsync(IMapper mapper, SalesDataProvider salesDataProvider) : base(mapper)
        {
            _SalesDataProvider = salesDataProvider;
        }

        public async Task<IEnumerable<SetSalesInvoiceList>> GetSalesInvoiceRegisterList(Guid PurchaseItemId, Guid CustomerId, long DispatchId, string ItemName, string DateFrom, string DateTo, long SeriesID, long PageNumber, long PageSize, long UserId, long EntityId, string PlantId, int APP, int PrintCustomerCode, int pageCon_ApproveLevel, Guid castingId, string challanNo, string castingName, bool isExport, bool isCancel, int condOfSupply, int isProforma)
        {
            // All filters and paging values go to the provider positionally, so their order must
            // match its signature.
            DataTable dt = _SalesDataProvider.GetSalesInvoiceRegisterList(PurchaseItemId, CustomerId, DispatchId, ItemName, DateFrom, DateTo, SeriesID, PageNumber, PageSize, UserId, EntityId, PlantId, APP, PrintCustomerCode, pageCon_ApproveLevel, castingId, challanNo, castingName, isExport, isCancel, condOfSupply, isProforma);
            return await Task.FromResult(dt.ToList<SetSalesInvoiceList>());
        }

        public async Task<IEnumerable<SetSalesInvoiceItemList>> GetSalesInvoiceItemList(long DispatchId)
        {
            return await Task.FromResult(_SalesDataProvider.GetSalesInvoiceItemList(DispatchId).ToList<SetSalesInvoiceItemList>());
        }

        public async Task<int> ApproveSalesInvoice(long DispatchId, long UserId, string UserType, int pageCon_ApproveLevel)
        {
            return await Task.FromResult(_SalesDataProvider.ApproveSalesInvoice(DispatchId, UserId, UserType, pageCon_ApproveLevel));
        }

        public async Task<int> DisapproveSalesInvoice(long DispatchId, long UserId, string Reason, int pageCon_ApproveLevel)
        {
            return await Task.FromResult(_SalesDataProvider.DisapproveSalesInvoice(DispatchId, UserId, Reason, pageCon_ApproveLevel));
        }

        public async Task<IEnumerable<SetDispatchSlipNo>> GetAllDispatchSlipNo(GetDispatchSlipNo getDispatchSlipNo)
        {
            // The request object is unpacked into the provider's seven arguments.
            DataTable dt = _SalesDataProvider.GetAllDispatchSlipNo(getDispatchSlipNo.entityID, getDispatchSlipNo.pageName, getDispatchSlipNo.plantId, getDispatchSlipNo.dateFrom, getDispatchSlipNo.dateTo, getDispatchSlipNo.IsExport, getDispatchSlipNo.ISProforma);
            return await Task.FromResult(dt.ToList<SetDispatchSlipNo>());
        }

        public async Task<IEnumerable<dynamic>> GetDispatchItemDetails(int dispatchId, int entityId, Guid? procesId = null)
        {
            // A dynamic list passes the provider's columns through without a typed model. procesId
            // stays null unless the caller gives one.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(_SalesDataProvider.GetDispatchItemDetails(dispatchId, entityId, procesId));
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetInvoiceTitle>> Fetch_InvoiceTitle(int TypeofInvoice)
        {
            return await Task.FromResult(_SalesDataProvider.Fetch_InvoiceTitle(TypeofInvoice).ToList<SetInvoiceTitle>());
        }

        /// <summary>
        /// Marks the invoice printed and answers "Success", or "" when no invoice matched.
        /// </summary>
        public async Task<string> Update_InvoiceReport(long EntityId, long DispatchId)
        {
            // The provider returns an affected count: 1 or more gives "Success", 0 gives "".
            return await Task.FromResult(_SalesDataProvider.Update_InvoiceReport(EntityId, DispatchId) > 0 ? "Success" : "");
        }

        /// <summary>
        /// The invoice report data (invoice, items) as JSON.
        /// </summary>
        public async Task<string> Fetch_InvoiceReport(long EntityId, long DispatchId, bool IsCastCodeEnable, bool IsHeatwise, bool IsInwardBatchWise)
        {
            DataSet ds = _SalesDataProvider.Fetch_InvoiceReport(EntityId, DispatchId, IsCastCodeEnable, IsHeatwise, IsInwardBatchWise);
            // Each table of the set becomes a dynamic list and the whole set is serialized at
            // once, so the caller receives one JSON string.
            return await Task.FromResult(JsonConvert.SerializeObject(GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds)));
        }

        public async Task<IEnumerable<SetGSTDetails>> Fetch_GSTDetails(long DispatchId)
        {
            return await Task.FromResult(_SalesDataProvider.Fetch_GSTDetails(DispatchId).ToList<SetGSTDetails>());
        }

        public async Task<IEnumerable<SetChargeDetails>> Fetch_ChargeDetails(long DispatchId)
        {
            return await Task.FromResult(_SalesDataProvider.Fetch_ChargeDetails(DispatchId).ToList<SetChargeDetails>());
        }

        public async Task<IEnumerable<SetGSTDetails>> Fetch_APCDetails(long DispatchId)
        {
            // APC rows are read into the same SetGSTDetails shape as the GST rows.
            return await Task.FromResult(_SalesDataProvider.Fetch_APCDetails(DispatchId).ToList<SetGSTDetails>());
        }

        public async Task<IEnumerable<SetCustomLabelText>> Fetch_CustomLabelText(long EntityId, string ModuleName)
        {
            return await Task.FromResult(_SalesDataProvider.Fetch_CustomLabelText(EntityId, ModuleName).ToList<SetCustomLabelText>());
        }

        public async Task<IEnumerable<dynamic>> Fetch_CompanyDetail(long EntityId)
        {
            return await Task.FromResult(GlobleFunctionsHelper.ConvertDataTableToDynamicList(_SalesDataProvider.Fetch_CompanyDetail(EntityId)));
        }

        public async Task<IEnumerable<SetCompanyDetail>> FetchExportSignConfigarationSettings(long EntityId, int ExportImageDisplayId)
        {
            return await Task.FromResult(_SalesDataProvider.FetchExportSignConfigarationSettings(EntityId, ExportImageDisplayId).ToList<SetCompanyDetail>());
        }

        public async Task<IEnumerable<dynamic>> GetDispatchData(DAL.Models.InvoiceNoRequestContext obj)
        {
            return await Task.FromResult(GlobleFunctionsHelper.ConvertDataTableToDynamicList(_SalesDataProvider.GetDispatchData(obj)));
        }

        public async Task<int> DispatchTransferStatusUpdate(DAL.Models.InvoiceNoRequestContext obj)
        {
            // Writes whatever transfer details the caller supplies, unlike
            // SendDispatchDataToNodeze, which builds them from the rows it sent.
            return await Task.FromResult(_SalesDataProvider.DispatchTransferStatusUpdate(obj));
        }

        /// <summary>
        /// Posts every pending invoice to the order intake named by the NodezeApiUrl setting, then marks
        /// the invoices it sent as transferred. Each outcome, an exception included, comes back as a status string.
        /// </summary>
        public async Task<string> SendDispatchDataToNodeze(DAL.Models.InvoiceNoRequestContext obj)
        {
            // Every exception, whether from the provider, the HTTP call or the id conversion, is
            // caught and returned as "Exception: " plus its message, so callers only ever get a
            // string.
            try
            {
                // Rows come back as key-value items, which the DispatchID lookups below rely on.
                var dispatchData = GlobleFunctionsHelper.ConvertDataTableWithoutHeaderToDynamicList(_SalesDataProvider.GetDispatchData(obj));
                // With nothing pending, no request is sent and nothing is marked.
                if (!dispatchData.Any()) return "No pending invoices to transfer";

                // One client is created per call and disposed at the end, with a 120-second
                // timeout. A timeout surfaces through the catch below.
                using (var httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(120) })
                {
                    // All pending rows go in one UTF-8 JSON array body.
                    var content = new StringContent(JsonConvert.SerializeObject(dispatchData), System.Text.Encoding.UTF8, "application/json");
                    // The URL is read from the app settings on every call.
                    HttpResponseMessage response = await httpClient.PostAsync(ConfigurationManager.AppSettings["NodezeApiUrl"], content);
                    var responseContent = await response.Content.ReadAsStringAsync();
                    // On a non-success HTTP status nothing is marked as transferred.
                    if (!response.IsSuccessStatusCode)
                        return $"Failed: HTTP {(int)response.StatusCode}. Response: {responseContent}";
                    // The body is searched for the exact text "success":true, with no space after
                    // the colon. Any other body leaves the invoices unmarked.
                    if (!responseContent.Contains("\"success\":true"))
                        return $"Warning: Data sent but Nodeze returned: {responseContent}";

                    // Rows without a DispatchID are skipped and ids are made distinct, so an
                    // invoice with several item rows is marked once. For example, rows for
                    // dispatches 7, 7 and 9 give two entries, each with Status 1.
                    var transferList = dispatchData.Where(d => d.ContainsKey("DispatchID")).Select(d => Convert.ToInt32(d["DispatchID"])).Distinct()
                        .Select(id => new DAL.Models.InvoiceTransferDetails { DispatchID = id, Status = 1 }).ToList();
                    // Only the CompanyCode of the request is carried into the update, and the
                    // update's returned count is not checked.
                    _SalesDataProvider.DispatchTransferStatusUpdate(new DAL.Models.InvoiceNoRequestContext { CompanyCode = obj.CompanyCode, InvoiceTransferDetails = transferList });
                    // The count reported is the number of distinct invoices, not the number of
                    // rows sent.
                    return $"Success: {transferList.Count} invoices transferred and marked. Response: {responseContent}";
                }
            }
            catch (Exception ex)
            {
                return $"Exception: {ex.Message}";
            }
        }
    }
}

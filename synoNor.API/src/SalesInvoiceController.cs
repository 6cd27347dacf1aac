/*
 * Exposes sales invoice and dispatch operations as POST endpoints under a route prefix that
 * carries a namespace segment, with the custom authorization filter applied to every action. Each
 * action reads fields from its request body, awaits one call on the injected async sales invoice
 * service, and wraps the result with GetHttpResponse from ControllerBase. Three actions first run
 * the result through SerializeToJsonDefaultHeaderName and parse it back into an untyped JSON
 * object before responding. The approve and disapprove actions return no data; they map the
 * service's numeric result to either an Ok or an Exception status.
 */
using System;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using synoNor.Servicie.Concrete;
using synoNor.API.CustomAuthorization;
using DAL.Models;
using System.Net.Http;

namespace synoNor.API.Controllers.v1
{
    #region Sales Invoice
    /// <summary>
    /// SalesInvoice controller
    /// </summary>
    [RoutePrefix("api/{namespace}/SalesInvoice")]
    [CustomAuthorizationFilter]
    public class SalesInvoiceController : ControllerBase
    {
        /// <summary>
        /// SalesInvoice interface
        /// </summary>
        private ISalesInvoiceServiceAsync _SalesInvoiceService;
        /// <summary>
        /// the SalesInvoiceController
        /// </summary>
        /// <param name="SalesInvoiceService"></param>
        public SalesInvoiceController(ISalesInvoiceServiceAsync SalesInvoiceService)
        {
            // Every action calls through this field and nothing here checks it for null, so a
            // missing registration shows up as a failure on the first request rather than at
            // construction.
            _SalesInvoiceService = SalesInvoiceService;
        }

        /// <summary>
        ///  Get SalesInvoice Details
        /// </summary>
        /// <param name="saleinvlst"></param>
        /// <returns>Sales invoice register list</returns>
        [HttpPost]
        [Route("GetSalesInvoiceRegisterList")]
        public async Task<HttpResponseMessage> GetSalesInvoiceRegisterList([FromBody]GetSalesInvoiceDetail saleinvlst)
        {
            try
            {
                // Twenty-two request fields are passed by position, so their order must match the
                // service method's parameter list exactly. Swapping two fields of the same type
                // would still compile but would quietly apply the wrong filter. A null body fails
                // here on the first field read.
                var response = await _SalesInvoiceService.GetSalesInvoiceRegisterList(saleinvlst.PurchaseItemId, saleinvlst.CustomerId, saleinvlst.DispatchId, saleinvlst.ItemName, saleinvlst.DateFrom, saleinvlst.DateTo, saleinvlst.SeriesID, saleinvlst.PageNumber, saleinvlst.PageSize, saleinvlst.UserId, saleinvlst.EntityID, saleinvlst.PlantId, saleinvlst.APP, saleinvlst.PrintCustomerCode, saleinvlst.pageCon_ApproveLevel, saleinvlst.castingId, saleinvlst.challanNo, saleinvlst.castingName, saleinvlst.isExport, saleinvlst.isCancel, saleinvlst.condOfSupply, saleinvlst.isProforma).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get sales invoice item details
        /// </summary>
        /// <param name="SalesInvoicelist"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetSalesInvoiceItemList")]
        public async Task<HttpResponseMessage> GetSalesInvoiceItemList([FromBody]GetSalesInvoiceDetail SalesInvoicelist)
        {
            try
            {
                // Only DispatchId is read from the body; any other fields the caller sends are
                // ignored for this lookup.
                var response = await _SalesInvoiceService.GetSalesInvoiceItemList(SalesInvoicelist.DispatchId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// ApproveSalesInvoice
        /// </summary>
        /// <param name="SalesInvoicelist"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("ApproveSalesInvoice")]
        public async Task<HttpResponseMessage> ApproveSalesInvoice([FromBody]GetSalesInvoiceDetail SalesInvoicelist)
        {
            try
            {
                // The approver's id comes from SignedInUserId on the base controller, not from the
                // body, so a client cannot approve on behalf of another user id. UserType and the
                // approval level are still taken from the request.
                var response = await _SalesInvoiceService.ApproveSalesInvoice(SalesInvoicelist.DispatchId, SignedInUserId, SalesInvoicelist.UserType, SalesInvoicelist.pageCon_ApproveLevel).ConfigureAwait(false);

                // A positive result counts as success: for example, 1 returns Ok with no payload,
                // while 0 or any negative value returns Exception with the fixed generic message.
                if (response > 0)
                    return GetHttpResponse(ResponseStatus.Ok);
                else
                    return GetHttpResponse(ResponseStatus.Exception, "The application has encountered an unknown error.");
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DisApprove SalesInvoice
        /// </summary>
        /// <param name="SalesInvoicelist"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("DisapproveSalesInvoice")]
        public async Task<HttpResponseMessage> DisapproveSalesInvoice([FromBody]GetSalesInvoiceDetail SalesInvoicelist)
        {
            try
            {
                // Like approval, this uses the signed-in user's id and also forwards the caller's
                // Reason text. The same positive-result rule below decides the status.
                var response = await _SalesInvoiceService.DisapproveSalesInvoice(SalesInvoicelist.DispatchId, SignedInUserId, SalesInvoicelist.Reason, SalesInvoicelist.pageCon_ApproveLevel).ConfigureAwait(false);
                if (response > 0)
                    return GetHttpResponse(ResponseStatus.Ok);
                else
                    return GetHttpResponse(ResponseStatus.Exception, "The application has encountered an unknown error.");
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes the whole request object to the service unchanged and returns its result as the
        /// payload.
        /// </summary>
        [HttpPost]
        [Route("GetAllDispatchSlipNo")]
        public async Task<HttpResponseMessage> GetAllDispatchSlipNo([FromBody]GetDispatchSlipNo getDispatchSlipNo)
        {
            try
            {
                var response = await _SalesInvoiceService.GetAllDispatchSlipNo(getDispatchSlipNo).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }

            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchCompanyDetail")]
        public async Task<HttpResponseMessage> FetchCompanyDetail([FromBody]GetCastingDetail getCastingDetail)
        {
            try
            {
                var response = await _SalesInvoiceService.Fetch_CompanyDetail(getCastingDetail.EntityID).ConfigureAwait(false);
                // The result is serialized by the base helper and then parsed back with
                // JsonConvert.DeserializeObject. As a result, the response body carries the JSON
                // shape that helper produced rather than the typed object's default serialization.
                string strJson = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(strJson));
            }

            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Looks up label text using the entity id and module name from the body.
        /// </summary>
        [HttpPost]
        [Route("GetCustomLabelText")]
        public async Task<HttpResponseMessage> GetCustomLabelText([FromBody]GetSalesInvoiceDetail getSalesInvoiceDetail)
        {
            try
            {
                var response = await _SalesInvoiceService.Fetch_CustomLabelText(getSalesInvoiceDetail.EntityID, getSalesInvoiceDetail.ModuleName).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Ok, response);
            }

            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Uses the same serialize-then-parse round trip as FetchCompanyDetail.
        /// </summary>
        [HttpPost]
        [Route("GetDispatchItemDetails")]
        public async Task<HttpResponseMessage> GetDispatchItemDetails([FromBody]GetSalesInvoiceDetail getCastDtl)
        {
            try
            {
                // The service takes int arguments, so DispatchId and EntityID are cast explicitly.
                // A value that cannot be converted throws inside the try.
                var response = await _SalesInvoiceService.GetDispatchItemDetails((int)getCastDtl.DispatchId, (int)getCastDtl.EntityID).ConfigureAwait(false);
                string strJson = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(strJson));
            }

            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Unlike the other actions, this parameter has no FromBody attribute. Web API still binds
        /// a complex type like this from the body by default.
        /// </summary>
        [HttpPost]
        [Route("GetDispatchData")]
        public async Task<HttpResponseMessage> GetDispatchData(InvoiceNoRequestContext obj)
        {
            try
            {
                var response = await _SalesInvoiceService.GetDispatchData(obj).ConfigureAwait(false);
                // Uses the same round trip through the base serializer, so clients receive the
                // helper's JSON shape.
                string strJson = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject(strJson));
            }

            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("DispatchTransferStatusUpdate")]
        public async Task<HttpResponseMessage> DispatchTransferStatusUpdate([FromBody]InvoiceNoRequestContext obj)
        {
            try
            {
                var response = await _SalesInvoiceService.DispatchTransferStatusUpdate(obj).ConfigureAwait(false);
                // The generic argument is fixed to object, and the service result is returned as
                // is, without the JSON round trip.
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }

            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("SendToNodeze")]
        public async Task<HttpResponseMessage> SendToNodeze([FromBody]InvoiceNoRequestContext obj)
        {
            try
            {
                // Forwards the request context to the service's send method and returns whatever
                // it reports as the Ok payload.
                var response = await _SalesInvoiceService.SendDispatchDataToNodeze(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }

            catch (Exception ex)
            {

                throw ex;
            }
        }

    }
    #endregion Sales Invoice
}

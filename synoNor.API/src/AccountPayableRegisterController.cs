/*
 * Exposes account-payable register operations as HTTP POST endpoints. Each endpoint reads an
 * AccountPayableRegisterRequestContext from the request body and passes it to the injected
 * register service. Query endpoints send the service result through
 * SerializeToJsonDefaultHeaderName and parse that JSON back into an untyped object. They then wrap
 * it with GetHttpResponse and a Success status. The count and delete endpoints wrap the service
 * value directly, and the export endpoint hands the returned file path to ExportFile. The
 * controller keeps no state beyond the service reference, so the endpoints can be called in any
 * order.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Net.Http;
using System.Runtime.ConstrainedExecution;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Every action route sits under this prefix, so GetPaymentDetails answers POST
    /// api/{namespace}/AccountPayableRegister/GetPaymentDetails, with the namespace segment taken
    /// from the URL; the class-level filter applies to each action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/AccountPayableRegister")]
    [CustomAuthorizationFilter]
    public class AccountPayableRegisterController : ControllerBase
    {
        /// <summary>
        /// Set once in the constructor and shared by every action; none of the actions null-check
        /// it.
        /// </summary>
        private readonly IAccountPayableRegisterServiceAsync _IAccountPayableRegisterServiceAsync;

        public AccountPayableRegisterController(IAccountPayableRegisterServiceAsync IAccountPayableRegisterServiceAsync)
        {
            _IAccountPayableRegisterServiceAsync = IAccountPayableRegisterServiceAsync;
        }


        [HttpPost]
        [Route("GetPaymentDetails")]
        public async Task<HttpResponseMessage> GetPaymentDetails([FromBody] AccountPayableRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method run without the captured
                // request context, so code added after the await should not depend on that
                // context.
                var response = await _IAccountPayableRegisterServiceAsync.GetPaymentDetails(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Parsing the helper's JSON back with DeserializeObject<object> yields a Json.NET
                // token tree, so the response body keeps the shape and property names the helper
                // produced rather than those of the service type.
                return GetHttpResponse(ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetPaymentDetailsTotalRecords")]
        public async Task<HttpResponseMessage> GetPaymentDetailsTotalRecords([FromBody] AccountPayableRegisterRequestContext obj)
        {
            try
            {
                var response = await _IAccountPayableRegisterServiceAsync.GetPaymentDetailsTotalRecords(obj).ConfigureAwait(false);
                // The total is passed to GetHttpResponse as returned, without the JSON round trip
                // used by the query endpoints.
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("GetSupplierInvoiceNo")]
        public async Task<HttpResponseMessage> GetSupplierInvoiceNo([FromBody] AccountPayableRegisterRequestContext obj)
        {
            try
            {
                var response = await _IAccountPayableRegisterServiceAsync.GetSupplierInvoiceNo(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetInvoiceDetails")]
        public async Task<HttpResponseMessage> GetInvoiceDetails([FromBody] AccountPayableRegisterRequestContext obj)
        {
            try
            {
                var response = await _IAccountPayableRegisterServiceAsync.GetInvoiceDetails(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetPaymentDetailsDownload")]
        public async Task<HttpResponseMessage> GetPaymentDetailsDownload([FromBody] AccountPayableRegisterRequestContext obj)
        {
            try
            {
                var response = await _IAccountPayableRegisterServiceAsync.GetPaymentDetailsDownload(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("AccountPayableRegisterExport")]
        public async Task<HttpResponseMessage> AccountPayableRegisterExport([FromBody] AccountPayableRegisterRequestContext requestContext)
        {
            try
            {
                // The request's EntityId is cast to long and passed beside the full context; the
                // service returns a file path, and ExportFile builds the response from it.
                string filePath = await _IAccountPayableRegisterServiceAsync.AccountPayableRegisterExport(requestContext, (long)requestContext.EntityId).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("DeletePaymentReceipt")]
        public async Task<HttpResponseMessage> DeletePaymentReceipt([FromBody] AccountPayableRegisterRequestContext obj)
        {
            try
            {
                int response = await _IAccountPayableRegisterServiceAsync.DeletePaymentReceipt(obj).ConfigureAwait(false);
                // The service's int is returned as the payload unchanged; the generic argument is
                // inferred as int here, unlike the explicit object used in the other register
                // controllers.
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

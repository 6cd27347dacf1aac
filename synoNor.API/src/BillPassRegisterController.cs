/*
 * Serves the bill-pass register over HTTP, forwarding each request to the injected bill-pass
 * service and wrapping its result in a Success response. The query and detail endpoints serialize
 * the service result with SerializeToJsonDefaultHeaderName and parse it back to an untyped JSON
 * object before passing it to GetHttpResponse. The delete endpoint returns the service's int, and
 * the export endpoint passes the file path the service returns to ExportFile. Two endpoints are
 * GET actions that take no input; the rest are POST actions that take a
 * BillPassRegisterRequestContext body.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Dynamic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Hosting;
using System.Web.Http;
using synoNor.Common.Models;
using System.Web;
using CommonUtilities;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.AccessControl;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Routes resolve as api/{namespace}/BillPassRegister/&lt;action&gt;, for example
    /// api/{namespace}/BillPassRegister/GetInvoicePass; every action is also under the class-level
    /// authorization filter.
    /// </summary>
    [RoutePrefix("api/{namespace}/BillPassRegister")]
    [CustomAuthorizationFilter]
    public class BillPassRegisterController : ControllerBase
    {
        private readonly IBillPassRegisterServiceAsync _IBillPassRegisterServiceAsync;

        public BillPassRegisterController(IBillPassRegisterServiceAsync IBillPassRegisterServiceAsync)
        {
            _IBillPassRegisterServiceAsync = IBillPassRegisterServiceAsync;
        }

        [HttpPost]
        [Route("GetInvoicePass")]
        public async Task<HttpResponseMessage> GetInvoicePass([FromBody] BillPassRegisterRequestContext obj)
        {
            try
            {
                var response = await _IBillPassRegisterServiceAsync.GetInvoicePass(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // The round trip through the helper's JSON and back to object means the payload
                // carries the helper's property naming and shape instead of the service type's
                // own.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpGet]
        [Route("GetInvoiceNoRegisterFilter")]
        public async Task<HttpResponseMessage> GetInvoiceNoRegisterFilter()
        {
            try
            {
                // Nothing from the request is passed to the service here, so the list returned
                // does not vary with any caller input handled by this action.
                var response = await _IBillPassRegisterServiceAsync.GetInvoiceNoRegisterFilter().ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpGet]
        [Route("GetGrnNoRegisterFilter")]
        public async Task<HttpResponseMessage> GetGrnNoRegisterFilter()
        {
            try
            {
                var response = await _IBillPassRegisterServiceAsync.GetGrnNoRegisterFilter().ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("BillPassDetail")]
        public async Task<HttpResponseMessage> BillPassDetail([FromBody] BillPassRegisterRequestContext obj)
        {
            try
            {
                // Same serialize-then-parse path as GetInvoicePass, so any change to the helper's
                // output changes this response body as well.
                var response = await _IBillPassRegisterServiceAsync.BillPassDetail(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("BillPassRegisterExport")]
        public async Task<HttpResponseMessage> BillPassRegisterExport([FromBody] BillPassRegisterRequestContext requestContext)
        {
            try
            {
                // Unlike the account-payable export, only the context is passed to the service;
                // the returned path goes straight to ExportFile.
                string filePath = await _IBillPassRegisterServiceAsync.BillPassRegisterExport(requestContext).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("DeleteInvoiceBillPass")]
        public async Task<HttpResponseMessage> DeleteInvoiceBillPass([FromBody] BillPassRegisterRequestContext obj)
        {
            try
            {
                int response = await _IBillPassRegisterServiceAsync.DeleteInvoiceBillPass(obj).ConfigureAwait(false);
                // The explicit object type argument boxes the int, so GetHttpResponse is called
                // with an object payload rather than an int.
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

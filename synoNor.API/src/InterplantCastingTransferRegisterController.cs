/*
 * Exposes five POST endpoints that each pass the request body to one method of the injected
 * service and return that method's result as a success response. Four endpoints first serialize
 * the result with the base helper and then parse that text back before wrapping it.
 * GetTotalRecordsCount wraps its result as returned. The only state the actions share is the
 * service reference set in the constructor, and no action relies on another having been called
 * first.
 */
using synoNor.Common.Models.Response;
using DAL.Models.Request;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Web.Http;
using System.Net.Http;
using System.Threading.Tasks;
using synoNor.API.CustomAuthorization;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The URL segment is InterplantCastingInwardRegister, not the class name, so clients reach
    /// these actions at api/{namespace}/InterplantCastingInwardRegister/GetDispatchRecords and so
    /// on. Because the filter is applied to the class, it covers every action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/InterplantCastingInwardRegister")]
    [CustomAuthorizationFilter]
    public class InterplantCastingTransferRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned only by the constructor and then read by every action; the instance comes from
        /// whatever constructs the controller.
        /// </summary>
        private IInterplantCastingTransferRegisterServiceAsync _IInterplantCastingTransferRegisterServiceAsync;
        public InterplantCastingTransferRegisterController(IInterplantCastingTransferRegisterServiceAsync interplantCastingTransferRegisterServiceAsync)
        {
            _IInterplantCastingTransferRegisterServiceAsync = interplantCastingTransferRegisterServiceAsync;
        }
        [HttpPost]
        [Route("GetDispatchRecords")]
        public async Task<HttpResponseMessage> GetDispatchRecords([FromBody] InterplantCastingTransferRegisterRequestContext obj)
        {
            try
            {
                // The body-bound obj is forwarded without a check, so an empty or unreadable body
                // can reach the service as null. ConfigureAwait(false) lets the remaining lines
                // run off the request's synchronization context.
                var response = await _IInterplantCastingTransferRegisterServiceAsync.GetDispatchRecords(obj).ConfigureAwait(false);
                // Serializing with the base helper and parsing the text back with
                // JsonConvert.DeserializeObject turns the typed result into an untyped JSON token
                // tree. The client therefore receives the shape the helper wrote, not the service
                // type itself.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                // No error response is built here; the exception leaves the action, and any status
                // code for it is decided outside this method.
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetTotalRecordsCount")]
        public async Task<HttpResponseMessage> GetTotalRecordsCount([FromBody] InterplantCastingTransferRegisterRequestContext obj)
        {
            try
            {
                // Unlike the list endpoints, the count skips the JSON round trip and is handed to
                // GetHttpResponse just as the service returned it.
                var response = await _IInterplantCastingTransferRegisterServiceAsync.GetTotalRecordsCount(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        [HttpPost]
        [Route("GetDispatchItemDetails")]
        public async Task<HttpResponseMessage> GetDispatchItemDetails([FromBody] InterplantCastingTransferRegisterRequestContext obj)
        {
            try
            {
                // This follows the same await, serialize, parse-back and Success wrap as
                // GetDispatchRecords; only the service method differs.
                var response = await _IInterplantCastingTransferRegisterServiceAsync.GetDispatchItemDetails(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        [HttpPost]
        [Route("DispatchDownloadReport")]
        public async Task<HttpResponseMessage> DispatchDownloadReport([FromBody] InterplantCastingTransferRegisterRequestContext obj)
        {
            try
            {
                var response = await _IInterplantCastingTransferRegisterServiceAsync.DispatchDownloadReport(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        [HttpPost]
        [Route("GetRejDispatchRecords")]
        public async Task<HttpResponseMessage> GetRejDispatchRecords([FromBody] InterplantCastingTransferRegisterRequestContext obj)
        {
            try
            {
                // There is no branch for an empty or null result, so whatever the service returns
                // goes down the same path and is labelled Success.
                var response = await _IInterplantCastingTransferRegisterServiceAsync.GetRejDispatchRecords(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}

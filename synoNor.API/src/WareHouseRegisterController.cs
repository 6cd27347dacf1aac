/*
 * Exposes five POST endpoints under the WareHouseRegister route. Each forwards a
 * WareHouseRegisterRequestContex body to one method of the injected service and returns the result
 * as a success response. Four results pass through the base helper's serialization and a
 * Newtonsoft parse before wrapping, while GetTotalRecords returns its value as is. The service
 * reference set in the constructor is the only state the actions share.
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
    /// The material forwarding note controller uses the same route name GetTotalRecords; the
    /// differing prefixes keep the URLs apart, as in
    /// api/{namespace}/WareHouseRegister/GetTotalRecords.
    /// </summary>
    [RoutePrefix("api/{namespace}/WareHouseRegister")]
    [CustomAuthorizationFilter]
    public class WareHouseRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned in the constructor and used by every action in the class.
        /// </summary>
        private IWareHouseRegisterServiceAsync _IWareHouseRegisterServiceAsync;
        public WareHouseRegisterController(IWareHouseRegisterServiceAsync iWareHouseRegisterServiceAsync)
        {
            _IWareHouseRegisterServiceAsync = iWareHouseRegisterServiceAsync;
        }

        [HttpPost]
        [Route("GetInvoiceNo")]
        public async Task<HttpResponseMessage> GetInvoiceNo([FromBody] WareHouseRegisterRequestContex obj)
        {
            try
            {
                // The body-bound obj is forwarded without a check, so a missing body arrives at
                // the service as null. ConfigureAwait(false) allows the lines after it to run off
                // the request's synchronization context.
                var response = await _IWareHouseRegisterServiceAsync.GetInvoiceNo(obj).ConfigureAwait(false);
                // Re-parsing the helper's JSON text with DeserializeObject hands GetHttpResponse a
                // generic token tree in the helper's shape, not the typed service result.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                // No error response is formed here; the exception propagates to whatever handles
                // failures outside the action.
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetAllRecord")]
        public async Task<HttpResponseMessage> GetAllRecord([FromBody] WareHouseRegisterRequestContex obj)
        {
            try
            {
                var response = await _IWareHouseRegisterServiceAsync.GetAllRecord(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody] WareHouseRegisterRequestContex obj)
        {
            try
            {
                // Like the other count endpoint, this skips the JSON round trip and wraps the
                // service value directly.
                var response = await _IWareHouseRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("GetLocationDetails")]
        public async Task<HttpResponseMessage> GetLocationDetails([FromBody] WareHouseRegisterRequestContex obj)
        {
            try
            {
                // This uses the same forward, serialize, parse-back and Success wrap as
                // GetInvoiceNo; only the service method differs.
                var response = await _IWareHouseRegisterServiceAsync.GetLocationDetails(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        [HttpPost]
        [Route("GetWareHouseDownload")]
        public async Task<HttpResponseMessage> GetWareHouseDownload([FromBody] WareHouseRegisterRequestContex obj)
        {
            try
            {
                // The download data comes back as JSON like the other endpoints, with no file
                // content type or stream set here.
                var response = await _IWareHouseRegisterServiceAsync.GetWareHouseDownload(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                // The catch adds nothing, so a failure in the download call reaches the caller as
                // an exception rather than a Success response.
                throw ex;
            }
        }
    }
}

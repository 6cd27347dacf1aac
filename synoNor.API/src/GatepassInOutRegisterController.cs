/*
 * Exposes gatepass in/out register lookups as HTTP POST endpoints, each passing its request body
 * unchanged to the injected register service and wrapping the result in a success response. Most
 * actions take the service result, serialize it with the base-class helper
 * SerializeToJsonDefaultHeaderName, parse that JSON back into a dynamic Json.NET object, and hand
 * it to GetHttpResponse. GetTotalRecords instead passes its integer count straight through. The
 * controller holds no state besides the service reference, so the actions can be called in any
 * order.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The class-level route prefix and filter apply to every action below, so each URL has the
    /// form api/{namespace}/GatepassInOutRegister/&lt;route&gt;, and the caller must supply the
    /// {namespace} segment.
    /// </summary>
    [RoutePrefix("api/{namespace}/GatepassInOutRegister")]
    [CustomAuthorizationFilter]
    public class GatepassInOutRegisterController : ControllerBase
    {
        /// <summary>
        /// Set once in the constructor and only read afterwards; every action calls through it, so
        /// a null injection would throw at the first request.
        /// </summary>
        private IGatepassInOutRegisterServiceAsync _gatepassInOutRegisterServiceAsync;
        public GatepassInOutRegisterController(IGatepassInOutRegisterServiceAsync gatepassInOutRegisterServiceAsync)
        {
            _gatepassInOutRegisterServiceAsync = gatepassInOutRegisterServiceAsync;
        }

        [HttpPost]
        [Route("GetSupplierName")]
        public async Task<HttpResponseMessage> GetSupplierName([FromBody] GetpassRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume off the captured
                // request context, so code after the await should not rely on that context.
                var response = await _gatepassInOutRegisterServiceAsync.GetSupplierName(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // The JSON string is parsed back into a dynamic object so the response body
                // carries the shape produced by the helper's serialization rather than the
                // service's own type.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }
        [HttpPost]
        [Route("GetReturnNo")]
        public async Task<HttpResponseMessage> GetReturnNo([FromBody] GetpassRegisterRequestContext obj)
        {
            try
            {
                var response = await _gatepassInOutRegisterServiceAsync.GetReturnNo(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        [HttpPost]
        [Route("GetInwardDetails")]
        public async Task<HttpResponseMessage> GetInwardDetails([FromBody] GetpassRegisterRequestContext obj)
        {
            try
            {
                var response = await _gatepassInOutRegisterServiceAsync.GetInwardDetails(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// The parameter has no [FromBody], but Web API reads complex-type parameters from the body
        /// by default; the int count is returned as is, without the JSON round trip.
        /// </summary>
        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords(GetpassRegisterRequestContext obj)
        {
            try
            {
                int response = await _gatepassInOutRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex) { throw ex; }
        }

        [HttpPost]
        [Route("GetInwardDetailsReport")]
        public async Task<HttpResponseMessage> GetInwardDetailsReport([FromBody] GetpassRegisterRequestContext  obj)
        {
            try
            {
                var response = await _gatepassInOutRegisterServiceAsync.GetInwardDetailsReport(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// The route and the service method are both spelled GePartyName, so callers must use that
        /// exact path.
        /// </summary>
        [HttpPost]
        [Route("GePartyName")]
        public async Task<HttpResponseMessage> GePartyName([FromBody] GetpassRegisterRequestContext obj)
        {
            try
            {
                var response = await _gatepassInOutRegisterServiceAsync.GePartyName(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }
        [HttpPost]
        [Route("GetOutwardDetailsForChallan")]
        public async Task<HttpResponseMessage> GetOutwardDetailsForChallan([FromBody] GetpassRegisterRequestContext obj)
        {
            try
            {
                var response = await _gatepassInOutRegisterServiceAsync.GetOutwardDetailsForChallan(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }
    }
}

/*
 * Serves inspection intimation register queries over HTTP POST, passing each request body to the
 * injected IInspecationIntimationRegisterAsync and returning its result as a success response. The
 * lookup, data and report actions share one pattern: serialize with the base-class helper, parse
 * the JSON back to a dynamic Json.NET object, then call GetHttpResponse. The total-records action
 * returns its integer directly.
 */
using synoNor.API.CustomAuthorization;
using DAL.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Every action inherits this prefix and the class-level filter. A route name such as
    /// GetTotalRecords is also used by other controllers, but the URLs stay distinct because the
    /// prefixes differ.
    /// </summary>
    [RoutePrefix("api/{namespace}/InspecationIntimationRegister")]
    [CustomAuthorizationFilter]
    public class InspecationIntimationRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned only in the constructor; all five actions call through it.
        /// </summary>
        private IInspecationIntimationRegisterAsync _inspecationIntimationRegisterAsync;
        public InspecationIntimationRegisterController(IInspecationIntimationRegisterAsync inspecationIntimationRegisterAsync)
        {
            _inspecationIntimationRegisterAsync = inspecationIntimationRegisterAsync;
        }

        [HttpPost]
        [Route("GetGRNNo")]
        public async Task<HttpResponseMessage> GetGRNNo([FromBody] InspecationIntimationRegisterRequestContext obj)
        {
            try
            {
                var response = await _inspecationIntimationRegisterAsync.GetGRNNo(obj).ConfigureAwait(false);
                // The service result goes through the helper and then Json.NET, so the response
                // body is a Json.NET token rather than the service's return type.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        [HttpPost]
        [Route("GetSlipNo")]
        public async Task<HttpResponseMessage> GetSlipNo([FromBody] InspecationIntimationRegisterRequestContext obj)
        {
            try
            {
                var response = await _inspecationIntimationRegisterAsync.GetSlipNo(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        [HttpPost]
        [Route("GetInspectionIntimationData")]
        public async Task<HttpResponseMessage> GetInspectionIntimationData([FromBody] InspecationIntimationRegisterRequestContext obj)
        {
            try
            {
                var response = await _inspecationIntimationRegisterAsync.GetInspectionIntimationData(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// The parameter binds from the body by Web API's default for complex types; the int result
        /// skips the JSON round trip.
        /// </summary>
        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords(InspecationIntimationRegisterRequestContext obj)
        {
            try
            {
                int response = await _inspecationIntimationRegisterAsync.GetTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex) { throw ex; }
        }

        [HttpPost]
        [Route("GetDataForRDLC")]
        public async Task<HttpResponseMessage> GetDataForRDLC([FromBody] InspecationIntimationRegisterRequestContext obj)
        {
            try
            {
                // Exceptions from the service are rethrown by the catch block, so no failure
                // status is built here.
                var response = await _inspecationIntimationRegisterAsync.GetDataForRDLC(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }
    }
}

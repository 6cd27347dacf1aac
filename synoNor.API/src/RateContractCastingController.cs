/*
 * Publishes rate-contract-for-casting data through four authorized POST endpoints that delegate to
 * an injected IRateContractCastingAsync service. Each action binds a
 * RateContractCastingRequestContext from the body, awaits the matching service call and returns an
 * Ok response. The three list actions pass their rows through a JSON string and back into a
 * Json.NET object, while the total-records action returns the service's integer as is. No action
 * catches and handles a failure.
 */
using System.Threading.Tasks;
using synoNor.Servicie.Interface;
using System.Web.Http;
using synoNor.API.CustomAuthorization;
using DAL.Models.Request;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using System;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Routes sit under the prefix with a free {namespace} segment, and the class filter guards all
    /// four actions before they run.
    /// </summary>
    [RoutePrefix("api/{namespace}/Rateforcasting")]
    [CustomAuthorizationFilter]
    public class RateContractCastingController : ControllerBase
    {
        /// <summary>
        /// Only the constructor writes this field, so all actions share the one injected instance.
        /// </summary>
        IRateContractCastingAsync _IRateContractCastingAsync;
        public RateContractCastingController(IRateContractCastingAsync _iRateContractCastingAsync)
        {
            _IRateContractCastingAsync = _iRateContractCastingAsync;
        }

        [HttpPost]
        [Route("GetRateContractDetails")]
        public async Task<HttpResponseMessage> GetRateContractDetails([FromBody] RateContractCastingRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await _IRateContractCastingAsync.GetRateContractDetails(obj).ConfigureAwait(false);
                // The helper yields a JSON string that Json.NET parses into a JArray or JObject,
                // so the response carries exactly what the helper wrote.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetRateContractDetailsTotalRecords")]
        public async Task<HttpResponseMessage> GetRateContractDetailsTotalRecords([FromBody] RateContractCastingRequestContext obj)
        {
            try
            {
                // Accepts the same request type as the list and download actions, but returns the
                // count directly without serialization.
                int response = await _IRateContractCastingAsync.GetRateContractDetailsTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetRateContractDetailsDownload")]
        public async Task<HttpResponseMessage> GetRateContractDetailsDownload([FromBody] RateContractCastingRequestContext obj)
        {
            try
            {
                IEnumerable<object> response = await _IRateContractCastingAsync.GetRateContractDetailsDownload(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetPendingRateContractRegister")]
        public async Task<HttpResponseMessage> GetPendingRateContractRegister([FromBody] RateContractCastingRequestContext obj)
        {
            try
            {
                // A body that fails to bind arrives as null and is handed to the service
                // unchecked.
                IEnumerable<object> response = await _IRateContractCastingAsync.GetPendingRateContractRegister(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


    }
}

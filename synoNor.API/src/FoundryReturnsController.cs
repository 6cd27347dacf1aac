/*
 * Handles foundry return records and two lookups through POST routes under
 * api/{namespace}/FoundryReturns. Each action passes its FoundryReturnRequestContext body to the
 * injected master service. Insert and update wrap the service's object result directly. The
 * purchase-item and colour-code lookups serialize through the base JSON helper and are parsed back
 * with Json.NET before wrapping. Service exceptions propagate out of every action uncaught.
 */
using DAL.Models.Request.Masters;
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
    [RoutePrefix("api/{namespace}/FoundryReturns")]
    [CustomAuthorizationFilter]
    public class FoundryReturnsController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor and used by all four actions.
        /// </summary>
        IFoundryReturnsMasterServiceAsync _foundryReturnMasterService = null;
        public FoundryReturnsController(IFoundryReturnsMasterServiceAsync foundryReturnMasterService)
        {
            this._foundryReturnMasterService = foundryReturnMasterService;
        }

        /// <summary>
        /// Insert and update take the same request type, so the route alone distinguishes them; the
        /// body shape does not.
        /// </summary>
        [HttpPost]
        [Route("InsertFoundryReturns")]
        public async Task<HttpResponseMessage> InsertFoundryReturnsAsync([FromBody] FoundryReturnRequestContext obj)
        {
            try
            {
                // The returned object is handed on unchanged, without the serialize-and-parse step
                // the lookups use.
                object response = await _foundryReturnMasterService.InsertFoundryReturnsAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                // Exceptions are rethrown rather than turned into an error response, so the caller
                // only sees Success from GetHttpResponse.
                throw ex;
            }
        }

        [HttpPost]
        [Route("UpdateFoundryReturns")]
        public async Task<HttpResponseMessage> UpdateFoundryReturnsAsync([FromBody] FoundryReturnRequestContext obj)
        {
            try
            {
                object response = await _foundryReturnMasterService.UpdateFoundryReturnsAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetRRMetalPurchaseItem")]
        public async Task<HttpResponseMessage> GetRRMetalPurchaseItem([FromBody] FoundryReturnRequestContext obj)
        {
            try
            {
                var response = await _foundryReturnMasterService.GetRRMetalPurchaseItem(obj).ConfigureAwait(false);
                // The result is serialized by the base helper, then parsed into a Json.NET token
                // so the response carries that JSON shape.
                string jsonResponse = base.SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchColorCode")]
        public async Task<HttpResponseMessage> FetchColorCode([FromBody] FoundryReturnRequestContext obj)
        {
            try
            {
                // This follows the same lookup pattern as GetRRMetalPurchaseItem and reads the
                // same request type.
                var response = await _foundryReturnMasterService.FetchColorCode(obj).ConfigureAwait(false);
                string jsonResponse = base.SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

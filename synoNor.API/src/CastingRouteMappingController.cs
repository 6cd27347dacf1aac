/*
 * Exposes casting-to-route-card operations as POST endpoints under
 * api/{namespace}/CastingRouteMapping. Each action takes a CastingRouteMappingRequestContext from
 * the body and hands it to the service injected through the constructor. The two detail fetches
 * serialize the service result with a base helper and parse it back with Json.NET before wrapping
 * it. The count, insert and delete actions wrap the raw int or string directly. The only state
 * shared between calls is that one service reference.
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
    /// {namespace} is a route parameter, so any segment value matches and no action here takes it
    /// as an argument; the class-level filter runs before every action in the controller.
    /// </summary>
    [RoutePrefix("api/{namespace}/CastingRouteMapping")]
    [CustomAuthorizationFilter]
    public class CastingRouteMappingController : ControllerBase
    {
        /// <summary>
        /// The field shares its interface type's name, and calls through that name reach this
        /// instance field; it is set only in the constructor, and a null argument is stored as-is
        /// until an action uses it.
        /// </summary>
        ICastingRouteMappingServiceAsync ICastingRouteMappingServiceAsync = null;
        public CastingRouteMappingController(ICastingRouteMappingServiceAsync _iCastingRouteMappingServiceAsync)
        {
            ICastingRouteMappingServiceAsync = _iCastingRouteMappingServiceAsync;
        }

        /// <summary>
        /// Contains Webservice for FetchCastingProcess
        /// </summary> 
        [HttpPost]
        [Route("FetchCastingProcess")]
        public async Task<HttpResponseMessage> Fetch_CastingProcess([FromBody] CastingRouteMappingRequestContext obj)
        {
            try
            {
                // The await does not resume on the captured request context; the lines after it
                // use only the result and base helpers.
                var response = await ICastingRouteMappingServiceAsync.Fetch_CastingProcess(obj).ConfigureAwait(false);
                string jsonResponse = base.SerializeToJsonDefaultHeaderName(response);
                // The string is parsed back into a Json.NET token (JObject, JArray or JValue), so
                // the body follows the helper's serialized shape rather than the service's own
                // types.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // A service failure leaves the action as an exception; no failure status is built
                // here, so GetHttpResponse only ever receives Success.
                throw ex;
            }
        }

        /// <summary>
        /// Contains Webservice for FetchCastingStockWithProcess
        /// </summary> 
        [HttpPost]
        [Route("FetchCastingStockWithProcess")]
        public async Task<HttpResponseMessage> Fetch_Casting_Stock_WithProcess([FromBody] CastingRouteMappingRequestContext obj)
        {
            try
            {
                // The integer result is passed straight through, with no JSON round trip.
                int response = await ICastingRouteMappingServiceAsync.Fetch_Casting_Stock_WithProcess(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Contains Webservice for Insert RouteCard
        /// </summary> 
        [HttpPost]
        [Route("InsertRouteCard")]
        public async Task<HttpResponseMessage> InsertRouteCard([FromBody] CastingRouteMappingRequestContext obj)
        {
            try
            {
                // The status is Success whenever the service returns; any outcome the service
                // reports travels in this string.
                string response = await ICastingRouteMappingServiceAsync.InsertRouteCard(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Contains Webservice for Delete RouteCard
        /// </summary> 
        [HttpPost]
        [Route("DeleteRouteCard")]
        public async Task<HttpResponseMessage> DeleteRouteCard([FromBody] CastingRouteMappingRequestContext obj)
        {
            try
            {
                string response = await ICastingRouteMappingServiceAsync.DeleteRouteCard(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///  Contains webservice for Fetch Casting details(Fetch Route Card Details for RouteCardMapping)
        /// </summary>
        [HttpPost]
        [Route("FetchCastingDetailsForRouteCardMapping")]
        public async Task<HttpResponseMessage> FetchCastingDetailsForRouteCardMapping([FromBody] CastingRouteMappingRequestContext obj)
        {
            try
            {
                var response = await ICastingRouteMappingServiceAsync.FetchCastingDetailsForRouteCardMapping(obj).ConfigureAwait(false);
                // This uses the same serialize-and-parse round trip as Fetch_CastingProcess, on
                // the details result.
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

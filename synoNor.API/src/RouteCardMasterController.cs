/*
 * Manages route masters and their process lists through endpoints under
 * api/{namespace}/RouteCardMaster, forwarding each call to the injected route card master service.
 * Two GET actions take no input; the POST actions take a RouteCardMasterRequestContext body. The
 * fetch actions and DeleteProcess run the service result through the base JSON helper and Json.NET
 * parsing before wrapping. Insert, update and the two check actions wrap the service's object as
 * returned. Every action reports Success when the service returns, and lets exceptions escape
 * otherwise.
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
    /// The class-level filter applies to all ten actions, including the two parameterless GETs.
    /// </summary>
    [RoutePrefix("api/{namespace}/RouteCardMaster")]
    [CustomAuthorizationFilter]
    public class RouteCardMasterController : ControllerBase
    {
        /// <summary>
        /// Held for the controller's lifetime and used by every action; the constructor stores
        /// whatever it receives, without a null check.
        /// </summary>
        IRouteCardMasterServiceAsync _routeCardMasterService = null;
        public RouteCardMasterController(IRouteCardMasterServiceAsync routeCardMasterService)
        {
            this._routeCardMasterService = routeCardMasterService;
        }

        /// <summary>
        /// This is a GET with no parameters, so no caller input reaches the service for this list.
        /// </summary>
        [HttpGet]
        [Route("FetchProcessForRoute")]
        public async Task<HttpResponseMessage> FetchProcessForRouteAsync()
        {
            try
            {
                var response = await _routeCardMasterService.FetchProcessForRouteAsync().ConfigureAwait(false);
                // The helper turns the result into a JSON string, which Json.NET parses into a
                // JObject, JArray or JValue; GetHttpResponse receives that token, not the
                // service's own type.
                string jsonResponse = base.SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("InsertRouteMaster")]
        public async Task<HttpResponseMessage> InsertRouteMasterAsync([FromBody] RouteCardMasterRequestContext obj)
        {
            try
            {
                // The insert result is forwarded as an object with no JSON round trip.
                object response = await _routeCardMasterService.InsertRouteMasterAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("UpdateRouteMaster")]
        public async Task<HttpResponseMessage> UpdateRouteMasterAsync([FromBody] RouteCardMasterRequestContext obj)
        {
            try
            {
                // Update mirrors insert: it uses the same request type and the same direct
                // pass-through of the result.
                object response = await _routeCardMasterService.UpdateRouteMasterAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchProcess")]
        public async Task<HttpResponseMessage> FetchProcessAsync([FromBody] RouteCardMasterRequestContext obj)
        {
            try
            {
                var response = await _routeCardMasterService.FetchProcessAsync(obj).ConfigureAwait(false);
                string jsonResponse = base.SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("DeleteProcess")]
        public async Task<HttpResponseMessage> DeleteProcessAsync([FromBody] RouteCardMasterRequestContext obj)
        {
            try
            {
                // Unlike insert and update, delete goes through the JSON round trip, so its result
                // reaches the client in the helper's serialized form.
                var response = await _routeCardMasterService.DeleteProcessAsync(obj).ConfigureAwait(false);
                string jsonResponse = base.SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchProcessUsingId")]
        public async Task<HttpResponseMessage> FetchProcessUsingIdAsync([FromBody] RouteCardMasterRequestContext obj)
        {
            try
            {
                // This uses the same request type as FetchProcessAsync; which fields the service
                // reads to pick the record is decided by the service, not here.
                var response = await _routeCardMasterService.FetchProcessUsingIdAsync(obj).ConfigureAwait(false);
                string jsonResponse = base.SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchTitle")]
        public async Task<HttpResponseMessage> FetchTitleAsync([FromBody] RouteCardMasterRequestContext obj)
        {
            try
            {
                var response = await _routeCardMasterService.FetchTitleAsync(obj).ConfigureAwait(false);
                string jsonResponse = base.SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("ChkDefaultValue")]
        public async Task<HttpResponseMessage> ChkDefaultValueAsync([FromBody] RouteCardMasterRequestContext obj)
        {
            try
            {
                // The check's answer is returned as the service gives it; Success means only that
                // the call completed, not that the check passed.
                object response = await _routeCardMasterService.ChkDefaultValueAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This is the second parameterless GET and uses the same round trip as
        /// FetchProcessForRouteAsync.
        /// </summary>
        [HttpGet]
        [Route("FetchDefaultProcess")]
        public async Task<HttpResponseMessage> FetchDefaultProcessAsync()
        {
            try
            {
                var response = await _routeCardMasterService.FetchDefaultProcessAsync().ConfigureAwait(false);
                string jsonResponse = base.SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("CheckInspectionProcessIsInseq")]
        public async Task<HttpResponseMessage> CheckInspectionProcessIsInseq([FromBody] RouteCardMasterRequestContext obj)
        {
            try
            {
                // This is the same pass-through as ChkDefaultValueAsync: the outcome of the
                // sequence check lives in the returned object, not in the status.
                object response = await _routeCardMasterService.CheckInspectionProcessIsInseq(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                // As in every action here, an exception leaves the action instead of producing a
                // failure response.
                throw ex;
            }
        }
    }
}

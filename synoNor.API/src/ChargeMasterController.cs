/*
 * Exposes charge master operations as Web API endpoints. Each action passes its request body to
 * the injected service and wraps the awaited result with GetHttpResponse and ResponseStatus.OK.
 * Most read actions first turn the result into a string with SerializeToJsonDefaultHeaderName,
 * then parse that string back into a dynamic object with JsonConvert, so the response carries the
 * parsed JSON rather than the service's own type. The insert, update, delete and unblock actions
 * skip that round trip and hand the result over unchanged. Every action uses the one service field
 * set in the constructor, and each catch block throws its exception again.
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
    /// Each action's URL is this prefix plus its own Route segment, so a POST to
    /// api/{namespace}/ChargeMaster/FetchAllData reaches FetchAllDataAsync. {namespace} is a route
    /// placeholder filled from the request URL. The authorization filter on the next line applies
    /// to every action in the class.
    /// </summary>
    [RoutePrefix("api/{namespace}/ChargeMaster")]
    [CustomAuthorizationFilter]
    public class ChargeMasterController : ControllerBase
    {
        /// <summary>
        /// Only the constructor assigns this field and every action reads it, so all requests
        /// handled by one controller instance go through the same service object.
        /// </summary>
        private IChargeMasterServiceAsync ChargeMasterServiceAsync;

        /// <summary>
        /// The service must be supplied when the controller is built, because no action checks the
        /// field for null before calling it.
        /// </summary>
        public ChargeMasterController(IChargeMasterServiceAsync _ChargeMasterServiceAsync)
        {
            ChargeMasterServiceAsync = _ChargeMasterServiceAsync;
        }

        [HttpPost]
        [Route("FetchChargingMaterial")]
        public async Task<HttpResponseMessage> FetchChargingMaterialAsync([FromBody]ChargeMasterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume without the captured
                // request context, so code added after an await here must not depend on that
                // context.
                var response = await ChargeMasterServiceAsync.FetchChargingMaterialAsync(obj).ConfigureAwait(false);
                // The result is turned into a string here and parsed back on the next line. With
                // Newtonsoft, DeserializeObject<dynamic> yields a JToken tree, a JObject for an
                // object or a JArray for a list, and that tree is what GetHttpResponse receives.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrowing leaves the failure to Web API's own exception handling, so this
                // action builds no error body. The same holds for every catch block in the class.
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchItemQualityPeraMapping")]
        public async Task<HttpResponseMessage> FetchItemQualityPeraMappingAsync([FromBody]ChargeMasterRequestContext obj)
        {
            try
            {
                var response = await ChargeMasterServiceAsync.FetchItemQualityPeraMappingAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("InsertChargeing")]
        public async Task<HttpResponseMessage> InsertChargeingAsync([FromBody]ChargeMasterRequestContext obj)
        {
            try
            {
                var response = await ChargeMasterServiceAsync.InsertChargeingAsync(obj).ConfigureAwait(false);
                // Unlike the fetch actions, the write result goes to GetHttpResponse exactly as
                // the service returns it, with no JSON round trip. How it appears in the response
                // therefore depends only on GetHttpResponse.
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("UpdateChargeing")]
        public async Task<HttpResponseMessage> UpdateChargeingAsync([FromBody]ChargeMasterRequestContext obj)
        {
            try
            {
                var response = await ChargeMasterServiceAsync.UpdateChargeingAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchIsDefault")]
        public async Task<HttpResponseMessage> FetchIsDefaultAsync([FromBody]ChargeMasterRequestContext obj)
        {
            try
            {
                // This uses the same serialize-then-parse sequence as FetchChargingMaterialAsync.
                // A change to SerializeToJsonDefaultHeaderName alters the body of every action
                // that calls it.
                var response = await ChargeMasterServiceAsync.FetchIsDefaultAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchAllData")]
        public async Task<HttpResponseMessage> FetchAllDataAsync([FromBody]ChargeMasterRequestContext obj)
        {
            try
            {
                var response = await ChargeMasterServiceAsync.FetchAllDataAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("CheckChargeName")]
        public async Task<HttpResponseMessage> CheckChargeNameAsync([FromBody]ChargeMasterRequestContext obj)
        {
            try
            {
                // Whatever the service returns comes back inside an OK response, because this
                // action sets no other status itself.
                var response = await ChargeMasterServiceAsync.CheckChargeNameAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchRRType")]
        public async Task<HttpResponseMessage> FetchRRTypeAsync([FromBody]ChargeMasterRequestContext obj)
        {
            try
            {
                var response = await ChargeMasterServiceAsync.FetchRRTypeAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchDataForChargeEdit")]
        public async Task<HttpResponseMessage> FetchDataForChargeEditAsync([FromBody]ChargeMasterRequestContext obj)
        {
            try
            {
                var response = await ChargeMasterServiceAsync.FetchDataForChargeEditAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("DeleteCharge")]
        public async Task<HttpResponseMessage> DeleteChargeAsync([FromBody]ChargeMasterRequestContext obj)
        {
            try
            {
                // Like insert and update, delete and unblock return the service result directly
                // inside an OK response.
                var response = await ChargeMasterServiceAsync.DeleteChargeAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("UnBlockCharge")]
        public async Task<HttpResponseMessage> UnBlockChargeAsync([FromBody]ChargeMasterRequestContext obj)
        {
            try
            {
                var response = await ChargeMasterServiceAsync.UnBlockChargeAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region For Filter

        /// <summary>
        /// This is the only GET action and the only one without a request body. The service call
        /// takes no arguments, so nothing in the request can change its result.
        /// </summary>
        [HttpGet]
        [Route("FetchGradeForFilter")]
        public async Task<HttpResponseMessage> FetchGradeForFilterAsync()
        {
            try
            {
                var response = await ChargeMasterServiceAsync.FetchGradeForFilterAsync().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchAllItemByChargeName")]
        public async Task<HttpResponseMessage> FetchAllItemByChargeNameAsync([FromBody]ChargeMasterRequestContext obj)
        {
            try
            {
                var response = await ChargeMasterServiceAsync.FetchAllItemByChargeNameAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchAllRRItemByChargeName")]
        public async Task<HttpResponseMessage> FetchAllRRItemByChargeNameAsync([FromBody]ChargeMasterRequestContext obj)
        {
            try
            {
                var response = await ChargeMasterServiceAsync.FetchAllRRItemByChargeNameAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This method and FetchItemForFilter lack the Async suffix used elsewhere in the class.
        /// The URL comes from the Route attribute, so renaming a method would not change its
        /// endpoint.
        /// </summary>
        [HttpPost]
        [Route("FetchChargeNameForFilter")]
        public async Task<HttpResponseMessage> FetchChargeNameForFilter([FromBody]ChargeMasterRequestContext obj)
        {
            try
            {
                var response = await ChargeMasterServiceAsync.FetchChargeNameForFilter(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchItemForFilter")]
        public async Task<HttpResponseMessage> FetchItemForFilter([FromBody]ChargeMasterRequestContext obj)
        {
            try
            {
                // This is the last filter lookup, and it follows the same POST body, serialize and
                // parse pattern as the other fetch actions.
                var response = await ChargeMasterServiceAsync.FetchItemForFilter(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

    }
}

/*
 * Exposes pouring-register operations as POST endpoints that each pass the JSON body to one call
 * on an injected service and wrap the result in a success response. Data flows from the request
 * body to the service method. The result then either goes straight to GetHttpResponse or first
 * passes through a serialize-then-parse step that turns it into an untyped JSON tree. The service
 * reference set in the constructor is the only shared state, and no order between endpoints is
 * enforced here. Exceptions from the service are thrown on, so no failure response is built in
 * this class.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using System.Net.Http;
using synoNor.Servicie.Interface;
using DAL.Models.Request;
using DAL.Models;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using Newtonsoft.Json;
using synoNor.Common.Models.Request;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route value read from the URL, so each action answers at
    /// api/&lt;value&gt;/PouringRegister/&lt;route name&gt;. The authorization filter attribute on
    /// the class applies to every action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/PouringRegister")]
    [CustomAuthorizationFilter]
    public class PouringRegisterController : ControllerBase
    {
        #region Declare variables
        /// <summary>
        /// Set once by the constructor and read by every action; it is the class's only state.
        /// Nothing here checks it for null, so a null service would only fail when an action first
        /// calls it.
        /// </summary>
        IPouringRegisterServiceAsync _IPouringRegisterServiceAsync;
        #endregion

        #region Constructor
        public PouringRegisterController(IPouringRegisterServiceAsync PouringRegisterServiceAsync)
        {
            _IPouringRegisterServiceAsync = PouringRegisterServiceAsync;
        }
        #endregion

        #region FetchProductionDetailsSandAsync
        /// <summary>
        /// Fetch Production Details Sand Async
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>FetchProductionDetailsSandAsync</returns>
        [HttpPost]
        [Route("FetchProductionDetailsSandAsync")]
        public async Task<HttpResponseMessage> FetchProductionDetailsSandAsync([FromBody] PouringRegisterRequestContext obj)
        {
            // Any exception from the service or the JSON handling is caught and thrown again as
            // the same object, so the caller gets that exception instead of a success payload;
            // every action below repeats this pattern.
            try
            {
                // ConfigureAwait(false) lets the rest of the method continue without returning to
                // the request's captured context, so code after the await must not depend on that
                // context.
                var response = await _IPouringRegisterServiceAsync.FetchProductionDetailsSandAsync(obj).ConfigureAwait(false);
                // The service result is first written out as a JSON string by the inherited
                // helper, so that helper's settings, not the service's return type, decide the
                // JSON shape that reaches the client.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Parsing the string back as object yields Json.NET's untyped tokens (a JSON
                // object becomes a JObject, an array a JArray), and the response carries that tree
                // instead of the typed result; a bare JSON value such as 5 comes back as a
                // primitive instead.
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region FetchTotalProductionRecordsSandAsync
        /// <summary>
        /// Fetch Total Production Records Sand Async
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>FetchTotalProductionRecordsSandAsync</returns>
        [HttpPost]
        [Route("FetchTotalProductionRecordsSandAsync")]
        public async Task<HttpResponseMessage> FetchTotalProductionRecordsSandAsync([FromBody] PouringRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPouringRegisterServiceAsync.FetchTotalProductionRecordsSandAsync(obj).ConfigureAwait(false);
                // Here the result goes to GetHttpResponse as it is, without the JSON round trip,
                // so how it is written out is left to GetHttpResponse and whatever writes the
                // response.
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region CheckMoldingHeatCodeExistsAsync
        /// <summary>
        /// Check Molding Heat Code Exists Async
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>CheckMoldingHeatCodeExistsAsync</returns>
        [HttpPost]
        [Route("CheckMoldingHeatCodeExistsAsync")]
        public async Task<HttpResponseMessage> CheckMoldingHeatCodeExistsAsync([FromBody] PouringRegisterRequestContext obj)
        {
            try
            {
                // The service alone decides what counts as an existing heat code; its answer is
                // passed through untouched and always under a success status.
                var response = await _IPouringRegisterServiceAsync.CheckMoldingHeatCodeExistsAsync(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region CheckStockAsync
        /// <summary>
        /// Check Stock Async
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>CheckStockAsync</returns>
        [HttpPost]
        [Route("CheckStockAsync")]
        public async Task<HttpResponseMessage> CheckStockAsync([FromBody] PouringRegisterRequestContext obj)
        {
            try
            {
                // As with the other pass-through actions, a negative stock answer still arrives as
                // a success response; the caller must read the payload to tell the outcome.
                var response = await _IPouringRegisterServiceAsync.CheckStockAsync(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region CheckOnFloorStockDeleteAsync
        /// <summary>
        /// Check On Floor Stock Delete Async
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>CheckOnFloorStockDeleteAsync</returns>
        [HttpPost]
        [Route("CheckOnFloorStockDeleteAsync")]
        public async Task<HttpResponseMessage> CheckOnFloorStockDeleteAsync([FromBody] PouringRegisterRequestContext obj)
        {
            try
            {
                // Only the service's answer is returned; this action itself deletes nothing, and
                // it does not require CheckStockAsync to have been called first.
                var response = await _IPouringRegisterServiceAsync.CheckOnFloorStockDeleteAsync(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region DeleteProductionSandAsync
        /// <summary>
        /// Delete Production Sand Async
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>DeleteProductionSandAsync</returns>
        [HttpPost]
        [Route("DeleteProductionSandAsync")]
        public async Task<HttpResponseMessage> DeleteProductionSandAsync([FromBody] PouringRegisterRequestContext obj)
        {
            try
            {
                // The deletion is done by the service from the posted body, and its result is
                // returned unchanged. Because the route is POST, clients send the identifying data
                // in the body rather than the URL.
                var response = await _IPouringRegisterServiceAsync.DeleteProductionSandAsync(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region FetchEditLogPouringEntryAsync
        /// <summary>
        /// Fetch Edit Log Pouring Entry Async
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>FetchEditLogPouringEntryAsync</returns>
        [HttpPost]
        [Route("FetchEditLogPouringEntryAsync")]
        public async Task<HttpResponseMessage> FetchEditLogPouringEntryAsync([FromBody] PouringRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPouringRegisterServiceAsync.FetchEditLogPouringEntryAsync(obj).ConfigureAwait(false);
                // Uses the same serialize-then-parse step as FetchProductionDetailsSandAsync, so
                // the client receives the token tree built from the helper's JSON.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region FetchProductionCastingDetailsSandAsync
        /// <summary>
        /// Fetch Production Casting Details Sand Async
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>FetchProductionCastingDetailsSandAsync</returns>
        [HttpPost]
        [Route("FetchProductionCastingDetailsSandAsync")]
        public async Task<HttpResponseMessage> FetchProductionCastingDetailsSandAsync([FromBody] PouringRegisterRequestContext obj)
        {
            try
            {
                // Same round trip again; if the service returns null, the parse of the helper's
                // output decides what payload is sent.
                var response = await _IPouringRegisterServiceAsync.FetchProductionCastingDetailsSandAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region UpdateCustomerCodeAsync
        /// <summary>
        /// Update Customer Code Async
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>UpdateCustomerCodeAsync</returns>
        [HttpPost]
        [Route("UpdateCustomerCodeAsync")]
        public async Task<HttpResponseMessage> UpdateCustomerCodeAsync([FromBody] PouringRegisterRequestContext obj)
        {
            try
            {
                // Even this update returns its result through the JSON round trip, so the response
                // body is whatever the service result serializes to rather than a fixed flag.
                var response = await _IPouringRegisterServiceAsync.UpdateCustomerCodeAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region FetchHelperListAsync
        /// <summary>
        /// Fetch Helper List Async
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>FetchHelperListAsync</returns>
        [HttpPost]
        [Route("FetchHelperListAsync")]
        public async Task<HttpResponseMessage> FetchHelperListAsync([FromBody] PouringRegisterRequestContext obj)
        {
            try
            {
                // Converted the same way as the other fetch actions before wrapping.
                var response = await _IPouringRegisterServiceAsync.FetchHelperListAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region GetCastingNameByCustomerID
        /// <summary>
        /// Get CastingName By CustomerID
        /// </summary>
        /// <param name="getCastingNameWIthCustomerID"></param>
        /// <returns>GetCastingNameByCustomerID</returns>
        [HttpPost]
        [Route("GetCastingNameByCustomerID")]
        public async Task<HttpResponseMessage> GetCastingNameByCustomerID([FromBody] GetCastingNameWIthCustomerID getCastingNameWIthCustomerID)
        {
            try
            {
                // Binds a different request type and awaits without ConfigureAwait(false), so
                // unlike most actions here its continuation resumes on the captured request
                // context.
                var response = await _IPouringRegisterServiceAsync.GetCastingNameByCustomerID(getCastingNameWIthCustomerID);
                // The generic argument types the payload as a sequence of
                // SetCastingNameWIthCustomerID, so the result passes through typed and skips the
                // JSON round trip; an empty sequence is still wrapped as success.
                return GetHttpResponse<IEnumerable<SetCastingNameWIthCustomerID>>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region GetHeatCodePouringRegister
        /// <summary>
        /// GetHeatCodePouringRegister
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>GetHeatCodePouringRegister</returns>
        [HttpPost]
        [Route("GetHeatCodePouringRegister")]
        public async Task<HttpResponseMessage> GetHeatCodePouringRegister([FromBody] PouringRegisterRequestContext obj)
        {
            try
            {
                // The last action follows the serialize-then-parse path, so heat-code data reaches
                // the client as an untyped token tree.
                var response = await _IPouringRegisterServiceAsync.GetHeatCodePouringRegister(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}

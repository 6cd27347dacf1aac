/*
 * Exposes planning operations as POST actions, and each action forwards its request body unchanged
 * to the matching IPlanningServiceAsync method. Every action takes the same three steps: await the
 * service, serialize its result with the inherited SerializeToJsonDefaultHeaderName, then parse
 * that JSON string back into an untyped Newtonsoft token tree. That tree becomes the payload of a
 * Success response. No action inspects the request or the service's result, so the service alone
 * decides what each call means and returns. Exceptions are not mapped to error responses here;
 * they propagate out of the action.
 */
using Dal.Models.Request;
using synoNor.Common;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Routes resolve to api/, then the namespace route value, then /Planning/ and the action
    /// route, and each action's route name matches its method name; the authorization filter on the
    /// class applies to every action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/Planning")]
    [CustomAuthorizationFilter]
    public class PlanningController : ControllerBase
    {
        #region Fields
        /// <summary>
        /// Only dependency of the controller; each action makes exactly one call on it.
        /// </summary>
        private IPlanningServiceAsync _PlanningService;
        #endregion

        #region Constructors
        /// <summary>
        /// There is no parameterless constructor, so Web API can create this controller only
        /// through a dependency resolver that supplies an IPlanningServiceAsync.
        /// </summary>
        public PlanningController(IPlanningServiceAsync PlanningService)
        {
            _PlanningService = PlanningService;
        }
        #endregion

        #region Http Api Methods
        /// <summary>
        /// GetMoldSheetDataForDailyMoldPlan
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost, Route("GetMoldSheetDataForDailyMoldPlan")]
        public async Task<HttpResponseMessage> GetMoldSheetDataForDailyMoldPlan([FromBody]PlanningRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the action continue without resuming on
                // the request's captured synchronization context.
                var response = await _PlanningService.GetMoldSheetDataForDailyMoldPlan(obj).ConfigureAwait(false);
                // The inherited helper's serialization settings fix the property names and shape
                // of the JSON that the client finally receives.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // DeserializeObject without a type yields a JObject, JArray or JValue, so the
                // typed result is replaced by a token tree. For example, a list of two objects
                // from the service becomes a JArray of two JObjects carrying exactly the
                // serialized property names. The status is Success whenever the service call
                // completes.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                // Rethrows rather than wrapping, so no Failed or Error response is ever produced
                // by this controller.
                throw ex;
            }
        }

        /// <summary>
        /// GetSleeveAndRiserReqForDailyMoldPlan
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost, Route("GetSleeveAndRiserReqForDailyMoldPlan")]
        public async Task<HttpResponseMessage> GetSleeveAndRiserReqForDailyMoldPlan([FromBody]PlanningRequestContext obj)
        {
            try
            {
                // Same pipeline as above, and a missing request body binds as null and is passed
                // to the service as is, since no action here checks its argument.
                var response = await _PlanningService.GetSleeveAndRiserReqForDailyMoldPlan(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetMoldCorePlanningReportDetails
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost, Route("GetMoldCorePlanningReportDetails")]
        public async Task<HttpResponseMessage> GetMoldCorePlanningReportDetails([FromBody]PlanningRequestContext obj)
        {
            try
            {
                // The report details come back in whatever structure the service returns, and the
                // controller neither pages nor filters them.
                var response = await _PlanningService.GetMoldCorePlanningReportDetails(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DailyPlanningDetails
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost, Route("DailyPlanningDetails")]
        public async Task<HttpResponseMessage> DailyPlanningDetails([FromBody]PlanningRequestContext obj)
        {
            try
            {
                // The whole request context is forwarded, and which fields of
                // PlanningRequestContext matter is decided by the service, not here.
                var response = await _PlanningService.DailyPlanningDetails(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckPlanningUsed
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost, Route("CheckPlanningUsed")]
        public async Task<HttpResponseMessage> CheckPlanningUsed([FromBody]PlanningRequestContext obj)
        {
            try
            {
                // A check result is returned with Success status whatever its value, so callers
                // must read the answer from the payload rather than from the status.
                var response = await _PlanningService.CheckPlanningUsed(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetPlanningDetailAsync
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost, Route("GetPlanningDetailAsync")]
        public async Task<HttpResponseMessage> GetPlanningDetailAsync([FromBody]PlanningRequestContext obj)
        {
            try
            {
                // Despite the Async suffix in the route, this action behaves like the others: one
                // awaited service call, then the JSON round trip.
                var response = await _PlanningService.GetPlanningDetailAsync(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchProductionBatchno
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost, Route("FetchProductionBatchno")]
        public async Task<HttpResponseMessage> FetchProductionBatchno([FromBody]PlanningRequestContext obj)
        {
            try
            {
                // Batch numbers reach the client exactly as they were serialized from the service
                // result.
                var response = await _PlanningService.FetchProductionBatchno(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// SearchPlanningReasons
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost, Route("SearchPlanningReasons")]
        public async Task<HttpResponseMessage> SearchPlanningReasons([FromBody]PlanningRequestContext obj)
        {
            try
            {
                // Search criteria travel inside the same PlanningRequestContext type used by every
                // other action in this controller.
                var response = await _PlanningService.SearchPlanningReasons(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckDuplicatePlanningReason
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost, Route("CheckDuplicatePlanningReason")]
        public async Task<HttpResponseMessage> CheckDuplicatePlanningReason([FromBody]PlanningRequestContext obj)
        {
            try
            {
                // As with CheckPlanningUsed, both a duplicate found and none found yield Success,
                // and the outcome lives only in the serialized payload.
                var response = await _PlanningService.CheckDuplicatePlanningReason(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// InsertPlanningReason
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost, Route("InsertPlanningReason")]
        public async Task<HttpResponseMessage> InsertPlanningReason([FromBody]PlanningRequestContext obj)
        {
            try
            {
                // Insert, update and delete of planning reasons are all POST requests sharing one
                // request type, and the service decides which fields each one needs.
                var response = await _PlanningService.InsertPlanningReason(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// UpdatePlanningReason
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost, Route("UpdatePlanningReason")]
        public async Task<HttpResponseMessage> UpdatePlanningReason([FromBody]PlanningRequestContext obj)
        {
            try
            {
                // No existence or concurrency check happens in the controller, so the update goes
                // straight to the service call.
                var response = await _PlanningService.UpdatePlanningReason(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DeletePlanningReason
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost, Route("DeletePlanningReason")]
        public async Task<HttpResponseMessage> DeletePlanningReason([FromBody]PlanningRequestContext obj)
        {
            try
            {
                // Deletion also uses POST with a body, so the identifying data arrives in
                // PlanningRequestContext rather than in the URL.
                var response = await _PlanningService.DeletePlanningReason(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckPlanningDifferences
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost, Route("CheckPlanningDifferences")]
        public async Task<HttpResponseMessage> CheckPlanningDifferences([FromBody]PlanningRequestContext obj)
        {
            try
            {
                // The result is wrapped exactly like every other action's, so a new action that
                // follows this three-step pattern returns the same response shape.
                var response = await _PlanningService.CheckPlanningDifferences(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }

}

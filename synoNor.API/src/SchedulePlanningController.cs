/*
 * Exposes two authorized POST endpoints under the SchedulePlan route prefix. Each takes a casting
 * schedule configuration from the request body, passes it to the schedule planning service and
 * wraps the result with GetHttpResponse. The insert endpoint turns the service's integer result
 * into a success, stock-unavailable or unknown-error response. The fetch endpoint returns the
 * service's route card rows unchanged. Both actions use the single service instance given to the
 * constructor, and neither depends on the other being called first.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Concrete;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// SchedulePlanning Controller
    /// </summary>
    [RoutePrefix("api/{namespace}/SchedulePlan")]
    public class SchedulePlanningController : ControllerBase
    {
        /// <summary>
        /// SchedulePlanning service asynchronous
        /// </summary>
        private ISchedulePlanningServiceAsync _SchedulePlanningServiceAsync;
        /// <summary>
        /// Schedule plan controller constructor
        /// </summary>
        /// <param name="SchedulePlanningServiceAsync"></param>
        public SchedulePlanningController(SchedulePlanningServiceAsync SchedulePlanningServiceAsync)
        {
            // The service is assigned only here and then shared by both actions for the life of
            // the controller.
            _SchedulePlanningServiceAsync = SchedulePlanningServiceAsync;
        }

        /// <summary>
        /// Insert Casting Scheduling Configuration Details
        /// </summary>                
        /// <returns></returns>        
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("InsertCastingSchedulingConfig")]
        public async Task<HttpResponseMessage> InsertCastingSchedulingConfig([FromBody] CastingScheduleConfig castingscheduleconfig)
        {
            try
            {
                // The service reports its outcome as an integer rather than throwing for business
                // failures, so the branches below must interpret the number.
                int response = await _SchedulePlanningServiceAsync.InsertCastingSchedulingConfig(castingscheduleconfig).ConfigureAwait(false);
                // Any value of one or more counts as success, so 1 and 3 both give Ok. Only -2
                // gives the stock message. Zero, -1 and every other negative value fall through to
                // the unknown-error response.
                if (response >= 1)
                    return GetHttpResponse(ResponseStatus.Ok, "Data saved successfully");
                else if (response == -2)
                    return GetHttpResponse(ResponseStatus.ApplicationException, "Stock is not available for selected heat. Please try again.");
                else
                    return GetHttpResponse(ResponseStatus.Exception, "The application has encountered an unknown error.");
            }

            catch (Exception ex)
            {
                // Failures are rethrown rather than turned into a response here, so they reach Web
                // API's own exception handling.
                throw ex;
            }
        }

        /// <summary>
        /// Fetch Casting Route Card Details
        /// </summary>                
        /// <returns></returns>        
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("FetchCastingRouteCardDetails")]
        public async Task<HttpResponseMessage> FetchCastingRouteCardDetails([FromBody] CastingScheduleConfig castingscheduleconfig)
        {
            try
            {
                IEnumerable<CastingScheduleConfigProcessData> response = await _SchedulePlanningServiceAsync.FetchCastingRouteCardDetails(castingscheduleconfig).ConfigureAwait(false);
                // The rows are wrapped as returned, so an empty sequence still produces an Ok
                // response.
                return GetHttpResponse(ResponseStatus.Ok, response);
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

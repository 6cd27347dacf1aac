/*
 * Groups the melting dashboard queries, from KPI data and first-time-right chemistry to furnace,
 * day-wise, heat-wise, power and burn-loss figures, as POST endpoints under one authorized route
 * prefix. Each action receives a MeltingDashboardRequestContext, awaits the same-named method of
 * IMeltingDashboardServiceAsync, serializes the result with SerializeToJsonDefaultHeaderName,
 * parses it back into a Json.NET token tree and returns it through GetHttpResponse as
 * ResponseStatus.Success. The service reference set in the constructor is the only shared state,
 * and no action depends on another having run first.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common;
using synoNor.Common.Models.Request;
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
    /// {namespace} is a route placeholder taken from the URL; the filter applies to every action in
    /// the class.
    /// </summary>
    [RoutePrefix("api/{namespace}/MeltingDashboard")]
    [CustomAuthorizationFilter]
    public class MeltingDashboardController : ControllerBase
    {
        /// <summary>
        /// The field shares its name with the interface type; calls written as
        /// IMeltingDashboardServiceAsync.X(obj) bind to this instance.
        /// </summary>
        private IMeltingDashboardServiceAsync IMeltingDashboardServiceAsync;
        public MeltingDashboardController(IMeltingDashboardServiceAsync _IMeltingDashboardServiceAsync)
        {
            // Stored without a null check, so a missing registration only surfaces when an action
            // first uses the service.
            this.IMeltingDashboardServiceAsync = _IMeltingDashboardServiceAsync;
        }

        /// <summary>
        /// Every action takes the same request type, so which figures come back is decided by the
        /// service method, not by the body's shape.
        /// </summary>
        [Route("GetKPIData")]
        [HttpPost]
        public async Task<HttpResponseMessage> GetKPIData([FromBody] MeltingDashboardRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run off the request context; nothing
                // after it may rely on HttpContext.Current.
                var response = await IMeltingDashboardServiceAsync.GetKPIData(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // DeserializeObject<object> produces a JObject, JArray or JValue, so the names
                // from the first serialization step are the ones carried in the payload.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // No logging or error mapping here; failures propagate as exceptions, so a Success
                // response means the service and both JSON steps completed.
                throw ex;
            }
        }

        /// <summary>
        /// The first of three first-time-right endpoints; they differ only in the service method
        /// they await.
        /// </summary>
        [Route("FirstTimeRightChemistry")]
        [HttpPost]
        public async Task<HttpResponseMessage> FirstTimeRightChemistry([FromBody] MeltingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMeltingDashboardServiceAsync.FirstTimeRightChemistry(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pipeline as FirstTimeRightChemistry, returning heat-level detail from the service.
        /// </summary>
        [Route("FirstTimeRightHeatDetails")]
        [HttpPost]
        public async Task<HttpResponseMessage> FirstTimeRightHeatDetails([FromBody] MeltingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMeltingDashboardServiceAsync.FirstTimeRightHeatDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pipeline; only the service method differs.
        /// </summary>
        [Route("FirstTimeRightOKHeat")]
        [HttpPost]
        public async Task<HttpResponseMessage> FirstTimeRightOKHeat([FromBody] MeltingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMeltingDashboardServiceAsync.FirstTimeRightOKHeat(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Forwards to FurnaceData; any grouping by furnace happens in the service.
        /// </summary>
        [Route("FurnaceData")]
        [HttpPost]
        public async Task<HttpResponseMessage> FurnaceData([FromBody] MeltingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMeltingDashboardServiceAsync.FurnaceData(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pipeline; the day-wise breakdown is built by the service.
        /// </summary>
        [Route("DayWiseMeltingSummary")]
        [HttpPost]
        public async Task<HttpResponseMessage> DayWiseMeltingSummary([FromBody] MeltingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMeltingDashboardServiceAsync.DayWiseMeltingSummary(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the service's heat-wise rows wrapped like the summary endpoints.
        /// </summary>
        [Route("HeatWiseDetails")]
        [HttpPost]
        public async Task<HttpResponseMessage> HeatWiseDetails([FromBody] MeltingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMeltingDashboardServiceAsync.HeatWiseDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The route string is the client's address and matches the method name letter for letter,
        /// so renaming either one without the other changes what callers must use.
        /// </summary>
        [Route("GetDayWisePowerConsuption")]
        [HttpPost]
        public async Task<HttpResponseMessage> GetDayWisePowerConsuption([FromBody] MeltingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMeltingDashboardServiceAsync.GetDayWisePowerConsuption(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Last action of the controller; it follows the same serialize, parse and wrap steps as
        /// the others.
        /// </summary>
        [Route("BurnLossDetails")]
        [HttpPost]
        public async Task<HttpResponseMessage> BurnLossDetails([FromBody] MeltingDashboardRequestContext obj)
        {
            try
            {
                var response = await IMeltingDashboardServiceAsync.BurnLossDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}

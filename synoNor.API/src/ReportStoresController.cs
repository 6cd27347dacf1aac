/*
 * Exposes stores inventory reports as POST endpoints, each passing a bound GetReportStores request
 * to one report service call. Every action then serializes the result with the base class helper
 * SerializeToJsonDefaultHeaderName, parses that JSON back with Newtonsoft, and returns it with
 * Success status through GetHttpResponse. The first two actions unpack individual request fields,
 * while the rest hand the whole request object to the service. Exceptions are rethrown rather than
 * turned into error responses.
 */
using synoNor.API.CustomAuthorization;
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
    /// The {namespace} segment is captured from the URL and no action binds it, and the class-level
    /// authorization filter applies to every action.
    /// </summary>
    [RoutePrefix("api/{namespace}/ReportStores")]
    [CustomAuthorizationFilter]
    public class ReportStoresController : ControllerBase
    {
        #region Private Fields
        private const string flagType = "C";
        private IReportStoresServiceAsync _ReportStoresService;
        #endregion
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ReportStoresService">IReportStoresService</param>
        public ReportStoresController(IReportStoresServiceAsync ReportStoresService)
                                : base()
        {
            _ReportStoresService = ReportStoresService;
        }
        #endregion
        /// <summary>
        /// The route name differs from the method name, so clients call GetInventoryReportValue,
        /// not GetInventoryReportValueWise.
        /// </summary>
        [HttpPost]
        [Route("GetInventoryReportValue")]
        public async Task<HttpResponseMessage> GetInventoryReportValueWise([FromBody] GetReportStores getReportStores)
        {
            try
            {
                // Convert.ToInt32 turns a null plantId into 0 and numeric text such as "12" into
                // 12 before the service call.
                var response = await _ReportStoresService.GetInventoryReportValueWise(getReportStores.itemId, getReportStores.groupId, getReportStores.subGroupId, getReportStores.typeId, getReportStores.entityId,
                    getReportStores.startDate, getReportStores.endDate, getReportStores.isIncludeZero, getReportStores.isFloorStockDisplay, Convert.ToInt32(getReportStores.plantId)).ConfigureAwait(continueOnCapturedContext: false);

                // The response body takes whatever JSON shape this helper produces, so changing
                // the helper changes every report route.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                // Deserializing to object yields a Newtonsoft JToken such as a JObject or JArray,
                // so GetHttpResponse receives the parsed tree rather than the service's typed
                // result.
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Any service or conversion failure propagates out of the action to the Web API
                // pipeline.
                throw ex;
            }
        }

        /// <summary>
        /// The filter is declared here as well as on the class, and this route takes the same
        /// fields as GetInventoryReportValue except isFloorStockDisplay.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetFloorInventoryReportValue")]
        public async Task<HttpResponseMessage> GetFloorInventoryReportValueWise([FromBody] GetReportStores getReportStores)
        {
            try
            {
                var response = await _ReportStoresService.GetFloorInventoryReportValueWise(getReportStores.itemId, getReportStores.groupId, getReportStores.subGroupId, getReportStores.typeId, getReportStores.entityId,
                    getReportStores.startDate, getReportStores.endDate, getReportStores.isIncludeZero, Convert.ToInt32(getReportStores.plantId)).ConfigureAwait(continueOnCapturedContext: false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetInventoryDetailsFG")]
        public async Task<HttpResponseMessage> GetInventoryDetailsFG([FromBody] GetReportStores obj)
        {
            try
            {
                // From here on the whole request object goes to the service, which chooses which
                // of its fields apply.
                var response = await _ReportStoresService.GetInventoryDetailsFG(obj).ConfigureAwait(continueOnCapturedContext: false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetStockBreakUp")]
        public async Task<HttpResponseMessage> GetStockBreakUp([FromBody] GetReportStores obj)
        {
            try
            {
                // Follows the same serialize-then-parse path as the other reports, so the payload
                // is the service result re-read as JSON.
                var response = await _ReportStoresService.GetStockBreakUp(obj).ConfigureAwait(continueOnCapturedContext: false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetInventoryDetailsFGDownload")]
        public async Task<HttpResponseMessage> GetInventoryDetailsFGDownload([FromBody] GetReportStores obj)
        {
            try
            {
                // This download route returns JSON in the same wrapper as the view route rather
                // than a file stream.
                var response = await _ReportStoresService.GetInventoryDetailsFGDownload(obj).ConfigureAwait(continueOnCapturedContext: false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

		[HttpPost]
		[Route("GetInhouseCastingStock")]
		public async Task<HttpResponseMessage> GetInhouseCastingStock([FromBody] GetReportStores obj)
		{
			try
			{
				// Forwards the full request, so any casting filter fields must already be set on
				// GetReportStores.
				var response = await _ReportStoresService.GetInhouseCastingStock(obj).ConfigureAwait(continueOnCapturedContext: false);

				var jsonResponse = SerializeToJsonDefaultHeaderName(response);

				return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

        [HttpPost]
        [Route("GetJobOutBreakUpByCastingId")]
        public async Task<HttpResponseMessage> GetJobOutBreakUpByCastingId([FromBody] GetReportStores obj)
        {
            try
            {
                // Like the other routes, it responds with Success whenever the service returns
                // without throwing, even for an empty result.
                var response = await _ReportStoresService.GetJobOutBreakUpByCastingId(obj).ConfigureAwait(continueOnCapturedContext: false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

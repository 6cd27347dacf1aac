/*
 * Exposes report and dashboard queries as authorized HTTP endpoints that each hand their request
 * model to _ReportsService and wrap the awaited result in a Success response through
 * GetHttpResponse. Most endpoints first run the result through SerializeToJsonDefaultHeaderName
 * and then parse that JSON back into an untyped object. The response body therefore follows that
 * serializer's output rather than the typed result's own formatting. GetIssuedPatternCode,
 * GetTool, GetContractor and GetMeterName skip this round-trip and pass the service result
 * unchanged. GetPurchaseDashboardCount is the only endpoint that branches, choosing a service call
 * by a numeric field. Every handler catches any exception and throws it again, so failures reach
 * the error handling further up the pipeline.
 */
using synoNor.Servicie.Interface;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.Common.Models.Request;
using Newtonsoft.Json;
using synoNor.API.CustomAuthorization;

namespace synoNor.API.Controllers.v1
{
    public partial class ReportsController : ControllerBase
    {
        #region Public API Methods

        /// <summary>
        /// Takes no input and returns the service's element list after the serialize-and-parse
        /// round-trip. The CustomAuthorizationFilter attribute runs before the body, as it does on
        /// every endpoint here.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpGet]
        [Route("FetchElements")]
        public async Task<HttpResponseMessage> FetchElements()
        {
            // The catch block only rethrows, so this try changes no behaviour apart from how the
            // rethrown exception is raised.
            try
            {
                // Because of ConfigureAwait(false), the continuation need not resume on the
                // captured request context. The lines after it use only the local result and the
                // controller's own helpers.
                var response = await _ReportsService.FetchElements().ConfigureAwait(false);
                // Produces the JSON text whose shape becomes the response body. Changing the
                // helper changes the output of every endpoint that uses this pattern.
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                // With Newtonsoft, DeserializeObject<object> yields a JSON token tree for objects
                // and arrays. That tree is then written out again by the response formatter,
                // keeping the layout produced on the line above. A null result becomes the JSON
                // null literal and parses back to null.
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same pipeline as FetchElements but calls FetchAllElements on the service, so
        /// only the data source differs.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpGet]
        [Route("FetchAllElements")]
        public async Task<HttpResponseMessage> FetchAllElements()
        {
            try
            {
                var response = await _ReportsService.FetchAllElements().ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The argument has no [FromBody] attribute, but Web API binds complex types from the
        /// request body by default. It therefore receives the posted JSON just as the other POST
        /// endpoints do.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetProductionDailyReport")]
        public async Task<HttpResponseMessage> GetProductionDailyReport(GetProductionDailyReport getProductionDailyReport)
        {
            try
            {
                var response = await _ReportsService.GetProductionDailyReport(getProductionDailyReport).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Passes the posted model to the service unchanged and returns the stock-out list after
        /// the JSON round-trip.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetStockOutItemList")]
        public async Task<HttpResponseMessage> GetStockOutItemList([FromBody] GetStockOutItemList getStockOutItemList)
        {
            try
            {
                var response = await _ReportsService.GetStockOutItemList(getStockOutItemList).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Routes by the value of parameter to one of three service methods, each followed by the
        /// same JSON round-trip. For example, parameter 3 calls GetPurchaseDashboardCountWithPara3,
        /// while parameter 4 or 0 calls no service method at all. If the body binds to null,
        /// reading parameter throws NullReferenceException, which the catch rethrows.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPurchaseDashboardCount")]
        public async Task<HttpResponseMessage> GetPurchaseDashboardCount([FromBody] GetPurchaseDashboardCount getPurchaseDashboardCount)
        {
            try
            {
                // The three checks test distinct values, so at most one branch runs and the order
                // 2, 3, 1 does not affect which service method is chosen.
                if (getPurchaseDashboardCount.parameter == 2)
                {
                    var response = await _ReportsService.GetPurchaseDashboardCount(getPurchaseDashboardCount).ConfigureAwait(false);
                    string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                    return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
                }
                if (getPurchaseDashboardCount.parameter == 3)
                {
                    var response = await _ReportsService.GetPurchaseDashboardCountWithPara3(getPurchaseDashboardCount).ConfigureAwait(false);
                    string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                    return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
                }
                // Like the two branches above, this returns immediately, so control reaches the
                // BadRequest line only when no branch matched.
                if (getPurchaseDashboardCount.parameter == 1)
                {
                    var response = await _ReportsService.GetPurchaseDashboardCountWithPara1(getPurchaseDashboardCount).ConfigureAwait(false);
                    string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                    return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
                }
                // Sends the plain message string with BadRequest status instead of throwing, so
                // callers receive a formatted response rather than an exception.
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.BadRequest, "Invalid parameter value");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the pattern age report built from the posted filter model, serialized the same
        /// way as the list endpoints.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPatternAgeReport")]
        public async Task<HttpResponseMessage> GetPatternAgeReport([FromBody] GetPatternAgeReport getPatternAgeReport)
        {
            try
            {
                var response = await _ReportsService.GetPatternAgeReport(getPatternAgeReport).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reuses the GetPatternAgeReport request type as its input model. Changing that type
        /// therefore affects this endpoint, GetPatternIssueDetailByPatternId and GetTool as well.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPatternAmortiseCostReportData")]
        public async Task<HttpResponseMessage> GetPatternAmortiseCostReportData([FromBody] GetPatternAgeReport getPatternAgeReport)
        {
            try
            {
                var response = await _ReportsService.GetPatternAmortiseCostReportData(getPatternAgeReport).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes the same request model as the age report, and the service picks out whichever
        /// fields it needs for the issue detail lookup.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPatternIssueDetailByPatternId")]
        public async Task<HttpResponseMessage> GetPatternIssueDetailByPatternId([FromBody] GetPatternAgeReport getPatternAgeReport)
        {
            try
            {
                var response = await _ReportsService.GetPatternIssueDetailByPatternId(getPatternAgeReport).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes its own request type to the service and returns the planning-wise pattern list
        /// after the JSON round-trip.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPlanningWisePatternListReportData")]
        public async Task<HttpResponseMessage> GetPlanningWisePatternListReportData([FromBody] GetPlanningWisePatternListReportData getPlanningWisePatternListReportData)
        {
            try
            {
                var response = await _ReportsService.GetPlanningWisePatternListReportData(getPlanningWisePatternListReportData).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns tool data for the posted filter using the same serialize-then-parse sequence.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetToolData")]
        public async Task<HttpResponseMessage> GetToolData([FromBody] GetToolData getToolData)
        {
            try
            {
                var response = await _ReportsService.GetToolData(getToolData).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Hands the awaited result directly to GetHttpResponse without the round-trip. Its JSON
        /// shape therefore comes from the configured response formatter, not from
        /// SerializeToJsonDefaultHeaderName.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetIssuedPatternCode")]
        public async Task<HttpResponseMessage> GetIssuedPatternCode([FromBody] GetPatternCode getPatternCode)
        {
            try
            {
                var response = await _ReportsService.GetIssuedPatternCode(getPatternCode).ConfigureAwait(false);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the age-report request model, and like GetIssuedPatternCode it returns the service
        /// result without re-serializing it.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetTool")]
        public async Task<HttpResponseMessage> GetTool([FromBody] GetPatternAgeReport getPatternAgeReport)
        {
            try
            {
                var response = await _ReportsService.GetTool(getPatternAgeReport).ConfigureAwait(false);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The only GET endpoint here apart from the two fetch methods, and it takes no filter. The
        /// contractor list goes out exactly as the service returns it.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpGet]
        [Route("GetContractor")]
        public async Task<HttpResponseMessage> GetContractor()
        {
            try
            {
                var response = await _ReportsService.GetContractor().ConfigureAwait(false);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the casting production trend series for the posted criteria after the JSON
        /// round-trip.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCastingProductionTrendChart")]
        public async Task<HttpResponseMessage> GetCastingProductionTrendChart([FromBody] GetCastingProductionTrendChart getCastingProductionTrendChart)
        {
            try
            {
                var response = await _ReportsService.GetCastingProductionTrendChart(getCastingProductionTrendChart).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Mirrors the production trend endpoint but calls the sales trend query with its own
        /// request type.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCastingSalesTrendChart")]
        public async Task<HttpResponseMessage> GetCastingSalesTrendChart([FromBody] GetCastingSalesTrendChart getCastingSalesTrendChart)
        {
            try
            {
                var response = await _ReportsService.GetCastingSalesTrendChart(getCastingSalesTrendChart).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns day-wise heat totals for the posted model, reshaped through
        /// SerializeToJsonDefaultHeaderName.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDaywiseTotalHeat")]
        public async Task<HttpResponseMessage> GetDaywiseTotalHeat([FromBody] GetDaywiseTotalHeat getDaywiseTotalHeat)
        {
            try
            {
                var response = await _ReportsService.GetDaywiseTotalHeat(getDaywiseTotalHeat).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Shares GetDaywiseTotalHeat as its input type with the heat totals endpoint but returns
        /// the meter names directly. Its body is therefore formatted differently from the heat
        /// totals response.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetMeterName")]
        public async Task<HttpResponseMessage> GetMeterName([FromBody] GetDaywiseTotalHeat getDaywiseTotalHeat)
        {
            try
            {
                var response = await _ReportsService.GetMeterName(getDaywiseTotalHeat).ConfigureAwait(false);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Both power consumption endpoints accept the same request type. They differ only in which
        /// service method computes the data, and this one calls GetDayWisePowerConsuption.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDayWisePowerConsuption")]
        public async Task<HttpResponseMessage> GetDayWisePowerConsuption([FromBody] GetDayWisePowerConsuption getDayWisePowerConsuptio)
        {
            try
            {
                var response = await _ReportsService.GetDayWisePowerConsuption(getDayWisePowerConsuptio).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Calls the _ISDayWise variant of the power consumption query with the same posted model.
        /// The response passes through the same serialize-and-parse steps as the endpoint above.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDayWisePowerConsuption_ISDayWise")]
        public async Task<HttpResponseMessage> GetDayWisePowerConsuption_ISDayWise([FromBody] GetDayWisePowerConsuption getDayWisePowerConsuptio)
        {
            try
            {
                var response = await _ReportsService.GetDayWisePowerConsuption_ISDayWise(getDayWisePowerConsuptio).ConfigureAwait(false);
                string jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Public API Methods
    }
}

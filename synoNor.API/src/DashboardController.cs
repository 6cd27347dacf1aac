/*
 * Exposes dashboard reporting endpoints as Web API POST actions. Each action takes a JSON request
 * body, hands it to an injected asynchronous dashboard service, and wraps the result with
 * GetHttpResponse. Most actions pass the service result through SerializeToJsonDefaultHeaderName
 * and then parse that string back into a Newtonsoft object tree, so the client receives the shape
 * that helper produced; IsPOPlantWiseUser skips this round trip. Three actions read an integer
 * parameter field from the body to pick which service method to call. The service reference set in
 * the constructor is the only state, shared by every action and assigned nowhere else.
 */
using DAL.Models.Request;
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
    /// The authorization filter and route prefix apply to every action below, so each endpoint's
    /// URL is api/{namespace}/Dashboard/ followed by its Route value, for example
    /// .../Dashboard/GetDailySalesChart.
    /// </summary>
    [CustomAuthorization.CustomAuthorizationFilter]
    [RoutePrefix("api/{namespace}/Dashboard")]
    public class DashboardController : ControllerBase
    {
        /// <summary>
        /// Holds the service supplied by the constructor; every action awaits exactly one of its
        /// methods per request.
        /// </summary>
        private IDashboardServiceAsync _IDashboardServiceAsync;

        /// <summary>
        /// The service arrives as a constructor parameter and is stored without a check, so a null
        /// argument would only surface as an exception when an action first calls it.
        /// </summary>
        public DashboardController(IDashboardServiceAsync iDashboardAsync)
        {
            _IDashboardServiceAsync = iDashboardAsync;
        }

        /// <summary>
        /// Hands the service result to GetHttpResponse as is, without the serialize-then-parse step
        /// the other actions use, so its JSON shape depends only on how GetHttpResponse handles the
        /// raw object.
        /// </summary>
        [HttpPost]
        [Route("IsPOPlantWiseUser")]
        public async Task<HttpResponseMessage> IsPOPlantWiseUser([FromBody] GetDashboardData getDashboardData)
        {
            try
            {
                // ConfigureAwait(false) lets the continuation resume without the request's
                // synchronization context, so the code after the await may run on a thread-pool
                // thread.
                var response = await _IDashboardServiceAsync.IsPOPlantWiseUser(getDashboardData).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetCostingReportOptimise")]
        public async Task<HttpResponseMessage> GetCostingReportOptimise([FromBody] CostingReportOptimiseRequestContext obj)
        {
            try
            {
                var response = await _IDashboardServiceAsync.GetCostingReportOptimise(obj).ConfigureAwait(false);
                // The result is first turned into a JSON string by the inherited helper, so the
                // property names and value formats that helper chooses, not the service type's own
                // shape, are what reach the client.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // JsonConvert.DeserializeObject<object> parses the string into a JObject or JArray
                // (or a plain value for a scalar), and GetHttpResponse carries that tree; the same
                // two-step pattern repeats in most actions below.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Chooses a service method by the body's parameter value. Values 1, 2, 4, 5 and 6 go to
        /// the matching WithPara method, 3 goes to the unsuffixed GetSalesDashboardCount, and
        /// anything else, such as 0 or 7, gets a NotFound status. The checks run in the order 1, 3,
        /// 2, 4, 5, 6, but each tests a distinct value, so the order does not change the outcome.
        /// </summary>
        [HttpPost]
        [Route("GetSalesDashboardCount")]
        public async Task<HttpResponseMessage> GetSalesDashboardCount([FromBody] GetSalesDashboardCount getSalesDashboardCount)
        {
            try
            {
                // A request sent without a body binds to null, so this property read throws and
                // the exception leaves through the catch below.
                if (getSalesDashboardCount.parameter == 1)
                {
                    var response = await _IDashboardServiceAsync.GetSalesDashboardCountWithPara1(getSalesDashboardCount).ConfigureAwait(false);
                    string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                    return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
                }
                else if (getSalesDashboardCount.parameter == 3)
                {
                    var response = await _IDashboardServiceAsync.GetSalesDashboardCount(getSalesDashboardCount).ConfigureAwait(false);
                    string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                    return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
                }
                else if (getSalesDashboardCount.parameter == 2)
                {
                    var response = await _IDashboardServiceAsync.GetSalesDashboardCountWithPara2(getSalesDashboardCount).ConfigureAwait(false);
                    string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                    return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
                }
                else if (getSalesDashboardCount.parameter == 4)
                {
                    var response = await _IDashboardServiceAsync.GetSalesDashboardCountWithPara4(getSalesDashboardCount).ConfigureAwait(false);
                    string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                    return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
                }
                else if (getSalesDashboardCount.parameter == 5)
                {
                    var response = await _IDashboardServiceAsync.GetSalesDashboardCountWithPara5(getSalesDashboardCount).ConfigureAwait(false);
                    string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                    return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
                }
                else if (getSalesDashboardCount.parameter == 6)
                {
                    var response = await _IDashboardServiceAsync.GetSalesDashboardCountWithPara6(getSalesDashboardCount).ConfigureAwait(false);
                    string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                    return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
                }
                else
                {
                    // Unknown values get a NotFound status carrying a plain string instead of a
                    // service result, so clients see a different payload shape on this path.
                    return GetHttpResponse(ResponseStatus.NotFound, "Invalid parameter value");
                }
            }
            catch
            (Exception ex)
            {
                // The catch only rethrows, so any failure from the service or from serialization
                // propagates to the Web API pipeline and whatever exception handling it has
                // configured.
                throw ex;
            }
        }

        /// <summary>
        /// Forwards the whole body object to the service unchanged, and the result takes the same
        /// serialize-then-parse path as GetCostingReportOptimise.
        /// </summary>
        [HttpPost]
        [Route("GetDefectWisePareToChart")]
        public async Task<HttpResponseMessage> GetDefectWisePareToChart([FromBody] GetDefectWisePareToChart getDefectWisePareToChart)
        {
            try
            {
                var response = await _IDashboardServiceAsync.GetDefectWisePareToChart(getDefectWisePareToChart).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch
            (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Shares its request type with TotalSpprDashboard and TotalSpprDashboardItemDetails; the
        /// three actions differ only in which service method they call, here
        /// GetTotalSpprDashboardDetails.
        /// </summary>
        [HttpPost]
        [Route("TotalSpprDashboardDetails")]
        public async Task<HttpResponseMessage> TotalSpprDashboardDetails([FromBody] GetTotalSpprDashboardDetails getTotalSpprDashboardDetails)
        {
            try
            {
                var response = await _IDashboardServiceAsync.GetTotalSpprDashboardDetails(getTotalSpprDashboardDetails).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch
            (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same request type as the details action above, routed to the service's
        /// TotalSpprDashboard method.
        /// </summary>
        [HttpPost]
        [Route("TotalSpprDashboard")]
        public async Task<HttpResponseMessage> TotalSpprDashboard([FromBody] GetTotalSpprDashboardDetails getTotalSpprDashboardDetails)
        {
            try
            {
                var response = await _IDashboardServiceAsync.TotalSpprDashboard(getTotalSpprDashboardDetails).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch
            (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes the body straight to GetRejectionByReason; no fields are inspected here, so any
        /// validation lies in the service.
        /// </summary>
        [HttpPost]
        [Route("GetRejectionByReason")]
        public async Task<HttpResponseMessage> GetRejectionByReason([FromBody] GetRejectionByReason getRejectionByReason)
        {
            try
            {
                var response = await _IDashboardServiceAsync.GetRejectionByReason(getRejectionByReason).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch
            (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes the body straight to GetDailyProductionChart with the usual serialize-then-parse
        /// response.
        /// </summary>
        [HttpPost]
        [Route("GetDailyProductionChart")]
        public async Task<HttpResponseMessage> GetDailyProductionChart([FromBody] GetDailyProductionChart getDailyProductionChart)
        {
            try
            {
                var response = await _IDashboardServiceAsync.GetDailyProductionChart(getDailyProductionChart).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch
            (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only parameter 1 is special-cased, so unlike the sales actions this endpoint never
        /// returns NotFound for its parameter.
        /// </summary>
        [HttpPost]
        [Route("GetProductionDashboardCount")]
        public async Task<HttpResponseMessage> GetProductionDashboardCount([FromBody] GetProductionDashboardCount getProductionDashboardCount)
        {
            try
            {
                // Value 1 selects the WithPara1 variant; the locals are suffixed with 1 only to
                // stay distinct from the else branch.
                if (getProductionDashboardCount.parameter == 1)
                {
                    var response1 = await _IDashboardServiceAsync.GetProductionDashboardCountWithPara1(getProductionDashboardCount).ConfigureAwait(false);
                    string jsonResponse1 = SerializeToJsonDefaultHeaderName(response1);
                    return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse1));
                }
                else
                {
                    // Every other value lands here, including 0, negatives and unlisted numbers;
                    // for example, a body with parameter 3 is handled exactly like one with
                    // parameter 2.
                    var response = await _IDashboardServiceAsync.GetProductionDashboardCount(getProductionDashboardCount).ConfigureAwait(false);
                    string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                    return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Accepts only parameter values 1 and 2, and the numbering shifts by one: 1 calls
        /// GetDailySalesChart and 2 calls GetDailySalesChartWithPara1, so the method suffix does
        /// not match the value sent.
        /// </summary>
        [HttpPost]
        [Route("GetDailySalesChart")]
        public async Task<HttpResponseMessage> GetDailySalesChart([FromBody] GetDailySalesChart getDailySalesChart)
        {
            try
            {
                if (getDailySalesChart.parameter == 1)
                {
                    var response = await _IDashboardServiceAsync.GetDailySalesChart(getDailySalesChart).ConfigureAwait(false);
                    string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                    return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
                }
                else if (getDailySalesChart.parameter == 2)
                {
                    // Reached only when parameter is 2, which is the one value routed to the
                    // WithPara1 service method.
                    var response = await _IDashboardServiceAsync.GetDailySalesChartWithPara1(getDailySalesChart).ConfigureAwait(false);
                    string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                    return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
                }
                else
                {
                    // Values other than 1 or 2 stop here with NotFound, and the service is not
                    // called.
                    return GetHttpResponse(ResponseStatus.NotFound, "Invalid parameter value");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The third action on the GetTotalSpprDashboardDetails request type, forwarding it to
        /// TotalSpprDashboardItemDetails with the usual serialize-then-parse response.
        /// </summary>
        [HttpPost]
        [Route("TotalSpprDashboardItemDetails")]
        public async Task<HttpResponseMessage> TotalSpprDashboardItemDetails([FromBody] GetTotalSpprDashboardDetails getTotalSpprDashboardDetails)
        {
            try
            {
                var response = await _IDashboardServiceAsync.TotalSpprDashboardItemDetails(getTotalSpprDashboardDetails).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch
            (Exception ex)
            {
                throw ex;
            }
        }
    }
}

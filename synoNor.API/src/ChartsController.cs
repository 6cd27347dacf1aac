/*
 * Serves dashboard chart data over HTTP. Each POST action binds the request body, copies selected
 * fields (entity, plant, dates, customer, casting, furnace and others) into one call on the
 * injected charts service, and awaits it. It then wraps the result in a success response through
 * the base controller's GetHttpResponse. Some results are handed over as returned. Others are
 * first serialized by SerializeToJsonDefaultHeaderName and parsed back into a Json.NET object
 * tree, so the client gets the JSON that helper writes. Every catch block rethrows, so a failure
 * leaves the action as an exception rather than as a success response.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Web.Http;
using synoNor.Common;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using synoNor.Db;
using Microsoft.SqlServer.Server;
using System.Dynamic;
using Newtonsoft.Json;
using System.Data.SqlClient;
using synoNor.API.CustomAuthorization;
using System.Data.Common;
using System.Web;
using Newtonsoft.Json.Linq;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Every action here sits under this prefix, with {namespace} taken from the URL as a route
    /// value. The class-level CustomAuthorizationFilter covers all of them, so POST
    /// api/{namespace}/Charts/DailySalesChart reaches its action only after that filter has run.
    /// </summary>
    [RoutePrefix("api/{namespace}/Charts")]
    [CustomAuthorizationFilter]
    public class ChartsController : ControllerBase
    {
        /// <summary>
        /// The service that runs every chart query. It is assigned once in the constructor and only
        /// read afterwards.
        /// </summary>
        private IChartsServiceAsync _ChartsService;

        /// <summary>
        /// There is no parameterless constructor, so Web API can build this controller only through
        /// a configured dependency resolver that supplies the service.
        /// </summary>
        public ChartsController(IChartsServiceAsync ChartsService)
        {
            _ChartsService = ChartsService;
        }

        /// <summary>
        /// Sales Amont Trend Chart
        /// </summary>
        /// <param name="getdashboarddata"></param>
        [HttpPost, Route("SalesAmountTrendChart")]
        public async Task<HttpResponseMessage> SalesAmountTrendChart([FromBody] GetDashboardData getdashboarddata)
        {
            try
            {
                // Only EntityID and PlantId are read from the body. If the body is empty or can't
                // be bound, getdashboarddata is null, this line throws NullReferenceException, and
                // the catch rethrows it. ConfigureAwait(false) lets the rest of the method
                // continue without returning to the request's synchronization context.
                var response = await _ChartsService.SalesAmountTrendChart(getdashboarddata.EntityID, getdashboarddata.PlantId).ConfigureAwait(false);
                // The service result is handed over unchanged, with no JSON round-trip.
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Purchase Amont Trend Chart
        /// </summary>
        /// <param name="getdashboarddata"></param>
        [HttpPost, Route("PurchaseAmountTrendChart")]
        public async Task<HttpResponseMessage> PurchaseAmountTrendChart([FromBody] GetDashboardData getdashboarddata)
        {
            try
            {
                var response = await _ChartsService.PurchaseAmountTrendChart(getdashboarddata.EntityID, getdashboarddata.PlantId).ConfigureAwait(false);
                // Serializing with SerializeToJsonDefaultHeaderName and parsing back with
                // DeserializeObject<object> turns the typed result into a Json.NET JObject or
                // JArray. The response therefore carries the JSON that helper wrote rather than
                // the service type's own serialization.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Total SPPR Dashboard
        /// </summary>
        /// <param name="getdashboarddata"></param>
        [HttpPost, Route("Total_SPPR_Dashboard")]
        public async Task<HttpResponseMessage> Total_SPPR_Dashboard([FromBody] GetDashboardData getdashboarddata)
        {
            try
            {
                // Only PageName and EntityID are forwarded; PlantId and the other members of
                // GetDashboardData don't affect this call.
                var response = await _ChartsService.Total_SPPR_Dashboard(getdashboarddata.PageName, getdashboarddata.EntityID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success,response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Total SPPR Dashboard Details
        /// </summary>
        /// <param name="getDashboardData"></param>
        [HttpPost, Route("Total_SPPR_Dashboard_Details")]
        public async Task<HttpResponseMessage> Total_SPPR_Dashboard_Details([FromBody] GetDashboardData getDashboardData)
        {
            try
            {
                // RequestUserId() and RequestPrintCustomerCode() are evaluated before the await,
                // while still on the incoming request. They go to the service together with the
                // whole request body.
                var response = await _ChartsService.Total_SPPR_Dashboard_Details(getDashboardData, RequestUserId(), RequestPrintCustomerCode()).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success,response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Total SPPR Dashboard Item Details
        /// </summary>
        /// <param name="getdashboarddata"></param>
        [HttpPost, Route("Total_SPPR_Dashboard_Item_Details")]
        public async Task<HttpResponseMessage> Total_SPPR_Dashboard_Item_Details([FromBody] GetDashboardData getdashboarddata)
        {
            try
            {
                // PageName, PageCycle, CustomerId, EntityID and ShowCastingName are passed by
                // position, so this order must match the service method's parameters.
                var response = await _ChartsService.Total_SPPR_Dashboard_Item_Details(getdashboarddata.PageName, getdashboarddata.PageCycle, getdashboarddata.CustomerId, getdashboarddata.EntityID, getdashboarddata.ShowCastingName).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Daily Production Chart
        /// </summary>
        /// <param name="getDailyProductionData"></param>
        [HttpPost, Route("DailyProductionChart")]
        public async Task<HttpResponseMessage> DailyProductionChart([FromBody] GetDailyProductionData getDailyProductionData)
        {
            try
            {
                // The (long) cast converts EntityID for the service call. If EntityID is a
                // nullable type with no value, the cast throws InvalidOperationException before
                // the service runs.
                var response = await _ChartsService.DailyProductionChart(getDailyProductionData.StartDate, getDailyProductionData.EndDate,
                    getDailyProductionData.Furnace, getDailyProductionData.Shift, (long)getDailyProductionData.EntityID, getDailyProductionData.PlantId).ConfigureAwait(false);

                // The result takes the same JSON round-trip as PurchaseAmountTrendChart.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// ReasonWise Rejection Chart
        /// </summary>
        /// <param name="getRsnWiseRejData"></param>
        [HttpPost, Route("ReasonWiseRejectionChart")]
        public async Task<HttpResponseMessage> ReasonWiseRejectionChart([FromBody] GetReasonWiseRejectionData getRsnWiseRejData)
        {
            try
            {
                // PageSize ?? 0 sends 0 when the client leaves the page size out. A body without
                // PageSize passes 0, and one with 25 passes 25. All fourteen values are
                // positional, so their order must match the service signature.
                var response = await _ChartsService.ReasonWiseRejectionChart(getRsnWiseRejData.IsProductionDate, getRsnWiseRejData.CastingId, getRsnWiseRejData.CastingName, 
                    getRsnWiseRejData.Furnace, getRsnWiseRejData.MetalID, getRsnWiseRejData.CustomerId, getRsnWiseRejData.ProductionFrom, getRsnWiseRejData.ProductionTo, 
                    getRsnWiseRejData.EntityId, getRsnWiseRejData.PlantId, getRsnWiseRejData.MetalType, getRsnWiseRejData.ComponentId, getRsnWiseRejData.isInhouse, 
                    getRsnWiseRejData.PageSize??0).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Production Vs Rejection Trend Chart
        /// </summary>
        /// <param name="getProdVsRejTrendData"></param>
        [HttpPost, Route("ProductionVsRejectionTrendChart")]
        public async Task<HttpResponseMessage> ProductionVsRejectionTrendChart([FromBody] GetProductionVsRejectionTrendData getProdVsRejTrendData)
        {
            try
            {
                // MetalID and EntityId are cast to long, and the cast throws if either is a
                // nullable type without a value. metalGroup and customerGroup are passed right
                // after MetalID and CustomerId respectively.
                var response = await _ChartsService.ProductionVsRejectionTrendChart(getProdVsRejTrendData.CastingId, getProdVsRejTrendData.CastingName,
                    (long)getProdVsRejTrendData.MetalID,  getProdVsRejTrendData.metalGroup, getProdVsRejTrendData.CustomerId, getProdVsRejTrendData.customerGroup,
                    (long)getProdVsRejTrendData.EntityId, getProdVsRejTrendData.PlantId).ConfigureAwait(false);


                // The result is reshaped through the JSON round-trip before it is returned.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Daily Sales Chart
        /// </summary>
        /// <param name="getdata"></param>
        [HttpPost, Route("DailySalesChart")]
        public async Task<HttpResponseMessage> DailySalesChart([FromBody] GetProductionVsRejectionTrendData getdata)
        {
            try
            {
                // This action reuses the production-vs-rejection request type but reads only
                // EntityId (cast to long) and PlantId from it.
                var response = await _ChartsService.DailySalesChart((long)getdata.EntityId, getdata.PlantId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Production Vs Rejection Trend Chart Drill Through
        /// </summary>
        /// <param name="getProductionVsRejectionTrendDrillThroughData"></param>
        [HttpPost, Route("ProductionVsRejectionTrendChartDrillThrough")]
        public async Task<HttpResponseMessage> ProductionVsRejectionTrendChartDrillThrough([FromBody] GetProductionVsRejectionTrendDrillThroughData getProductionVsRejectionTrendDrillThroughData)
        {
            try
            {
                // The whole drill-through request goes to the service, which picks its filter
                // fields itself. The result then takes the JSON round-trip.
                var response = await _ChartsService.ProductionVsRejectionTrendChartDrillThrough(getProductionVsRejectionTrendDrillThroughData).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Order Vs Sales Chart
        /// </summary>
        /// <param name="getOrderVsSalesDetails"></param>
        [HttpPost, Route("OrderVsSalesChart")]
        public async Task<HttpResponseMessage> OrderVsSalesCHart([FromBody] GetOrderVsSalesDetails getOrderVsSalesDetails)
        {
            try
            {
                // The endpoint URL comes from the Route attribute, OrderVsSalesChart, and not from
                // this method's spelling. The full request goes to the service, and the result is
                // round-tripped through JSON.
                var response = await _ChartsService.OrderVsSalesChart(getOrderVsSalesDetails).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Sales Order Vs Sales ANlaysis Chart
        /// </summary>
        /// <param name="getOrderVsSalesDetails"></param>
        [HttpPost, Route("SalesAnalysisChart")]
        public async Task<HttpResponseMessage> SalesAnalysisChart([FromBody] GetOrderVsSalesDetails getOrderVsSalesDetails)
        {
            try
            {
                // Only entityId (cast to long) and plantId are read from GetOrderVsSalesDetails;
                // the other members don't reach the service.
                var response = await _ChartsService.SalesAnalysisChart((long)getOrderVsSalesDetails.entityId, getOrderVsSalesDetails.plantId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Grade Wise Production
        /// </summary>
        /// <param name="getGradeWiseProductionChart"></param>
        [HttpPost, Route("GradeWiseProductionChart")]
        public async Task<HttpResponseMessage> GradeWiseProductionChart([FromBody] GetGradeWiseProductionChart getGradeWiseProductionChart)
        {
            try
            {
                // The call forwards the date range, CustomerId and EntityID cast to long, with
                // PlanID passed as the final argument.
                var response = await _ChartsService.GradeWiseProductionChart(getGradeWiseProductionChart.StartDate, getGradeWiseProductionChart.EndDate, 
                    getGradeWiseProductionChart.CustomerId, (long)getGradeWiseProductionChart.EntityID, getGradeWiseProductionChart.PlanID).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Daily Production Multi Query
        /// </summary>
        /// <param name="getDailyProductionData"></param>
        [HttpPost, Route("DailyProductionChartMultiQuery")]
        public async Task<HttpResponseMessage> DailyProductionChartMultiQuery([FromBody] GetDailyProductionData getDailyProductionData)
        {
            try
            {
                // The body type is the same as DailyProductionChart's, but PlantId isn't
                // forwarded; only the dates, Furnace, Shift and EntityID reach the service.
                var response = await _ChartsService.DailyProductionChartMultiQuery(getDailyProductionData.StartDate, getDailyProductionData.EndDate,
                    getDailyProductionData.Furnace, getDailyProductionData.Shift, (long)getDailyProductionData.EntityID).ConfigureAwait(false);

                // The result is returned as is, without the JSON round-trip that
                // DailyProductionChart applies.
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The full GetTop10SalesItems body is passed to the service, and the result takes the same
        /// JSON round-trip as the other reshaped charts.
        /// </summary>
        [HttpPost, Route("GetTop10SalesItems")]
        public async Task<HttpResponseMessage> GetTop10SalesItems([FromBody] GetTop10SalesItems getTop10SalesItems)
        {
            try
            {
                var response = await _ChartsService.GetTop10SalesItems(getTop10SalesItems).ConfigureAwait(false);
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

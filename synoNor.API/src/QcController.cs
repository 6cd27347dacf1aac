/*
 * Exposes quality-control and casting-inspection lookups, charts, reports and one insert as HTTP
 * POST actions under the api/{namespace}/Qc prefix, with the custom authorization filter attribute
 * on the class. Every action binds a request model from the JSON body, passes chosen fields (or
 * the whole model) to the injected IQcServiceAsync, and wraps the awaited result with the
 * inherited GetHttpResponse. Lookup and chart actions wrap the service result as is. The report
 * actions first pass their rows through SerializeToJsonDefaultHeaderName and then parse that JSON
 * back into a dynamic object. Exceptions are rethrown to the framework, and only
 * RouteCardWisePrevProcess logs anything first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using synoNor.API.CustomAuthorization;
using synoNor.Common;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using static synoNor.Common.Models.Request.GetCastingDimRejDetail;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} placeholder is a route parameter, so an action route such as "GetSeries" is
    /// reached at api/{namespace}/Qc/GetSeries for whatever value the caller puts in that segment.
    /// </summary>
    [RoutePrefix("api/{namespace}/Qc")]
    [CustomAuthorizationFilter]
    public class QcController : ControllerBase
    {
        /// <summary>
        /// Assigned only in the constructor and never replaced, so every action in this controller
        /// talks to the same service instance.
        /// </summary>
        IQcServiceAsync _QcService;
        /// <summary>
        /// The service comes in from outside, and the controller never checks it for null, so a
        /// null service would only surface as a failure inside the first action that uses it.
        /// </summary>
        public QcController(IQcServiceAsync QcService)
        {
            _QcService = QcService;
        }

        #region Casting Inprocess Inspection

        [HttpPost]
        [Route("GetSeries")]
        public async Task<HttpResponseMessage> GetSeries([FromBody]GetSeries getSeries)
        {
            // Every action below follows the same shape: call the service, wrap the result with
            // ResponseStatus.OK, and let any exception propagate.
            try
            {
                // The series type is fixed at 12 here and not read from the request, so every
                // caller of this endpoint gets series of that one type. The other flags come
                // through from the body unchanged.
                int SeriesType = 12;
                // The eight arguments are positional, so their order must match the service
                // method's parameter order. Two booleans swapped here would still compile.
                // ConfigureAwait(false) means the code after the await does not resume on the
                // request context.
                var result = await _QcService.GetSeries(getSeries.EntityID, getSeries.PlantId, SeriesType, getSeries.IsMatInwForJobWork, getSeries.IsSRNDetailWiseSeries, getSeries.IsInwardForPlant, getSeries.IsRejection, getSeries.IsCasting).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                // Nothing is logged before the rethrow, so how the error reaches the client
                // depends entirely on the framework's exception handling.
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetEntryNo")]
        public async Task<HttpResponseMessage> GetEntryNo([FromBody]GetEntryNo getEntryNo)
        {
            try
            {
                // The next entry number is asked for by date, entity, financial month and series,
                // so two calls with the same four values go to the service with identical input.
                var result = await _QcService.GetEntryNo(getEntryNo.Date, getEntryNo.EntityId, getEntryNo.FinancialMonth, getEntryNo.SeriesId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetAllOrderDetails")]
        public async Task<HttpResponseMessage> GetAllOrderDetails([FromBody]GetCastingDetail getCastingDetail)
        {
            try
            {
                // Casting, metal and print order number together identify the order details
                // requested.
                var result = await _QcService.GetAllOrderDetails(getCastingDetail.CastingId, getCastingDetail.MetalID, getCastingDetail.PrintOrderNo).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetDrawingNo")]
        public async Task<HttpResponseMessage> GetDrawingNo([FromBody]GetCastingDetail getCastingDetail)
        {
            try
            {
                // Only casting and metal are read here, even though the same GetCastingDetail
                // model also carries print order, process and user fields.
                var result = await _QcService.GetDrawingNo(getCastingDetail.CastingId, getCastingDetail.MetalID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetCastingParameter")]
        public async Task<HttpResponseMessage> GetCastingParameter([FromBody]GetCastingDetail getCastingDetail)
        {
            try
            {
                // Only CastingId is forwarded; the other GetCastingDetail fields in the body are
                // ignored.
                var result = await _QcService.GetCastingParameter(getCastingDetail.CastingId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchPrefixSuffixSeparator")]
        public async Task<HttpResponseMessage> FetchPrefixSuffixSeparator([FromBody]GetEntryNo getSeries)
        {
            try
            {
                // The body binds to the GetEntryNo model despite the parameter name. Only SeriesId
                // and Applydate are read, so the format pieces are looked up per series as of that
                // date.
                var result = await _QcService.FetchPrefixSuffixSeparator(getSeries.SeriesId, getSeries.Applydate).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("RouteCardWisePrevProcess")]
        public async Task<HttpResponseMessage> RouteCardWisePrevProcess([FromBody]GetCastingDetail getCastingDetail)
        {
            try
            {
                // The user ID goes to the service along with casting and metal.
                var result = await _QcService.RouteCardWisePrevProcess(getCastingDetail.CastingId, getCastingDetail.MetalID, getCastingDetail.UserID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                // A new file logger is built on each failure. It writes under a Logs folder
                // beneath the application root, resolved through HostingEnvironment and not the
                // request context, with the prefix "Api-Error-". The logged data is the serialized
                // request body plus the exception. The exception is still rethrown afterwards, so
                // logging does not change what the caller sees.
                IExceptionLogger _ExceptionLogger = new FileExceptionLogger("Api-Error-", System.IO.Path.Combine(System.Web.Hosting.HostingEnvironment.MapPath("~"), "Logs")); _ExceptionLogger.Log(Newtonsoft.Json.JsonConvert.SerializeObject(getCastingDetail), ex);
                throw ex;
            }
        }
        [HttpPost]
        [Route("ReasonWiseRejectionChart")]
        public async Task<HttpResponseMessage> ReasonWiseRejectionChart([FromBody]GetReasonWiseRejectionData getReasonWiseRejectionData)
        {
            try
            {
                // Ten filter values are forwarded positionally, with IsProductionDate first and
                // the production date range in the middle. Keep this order in step with the
                // service signature.
                var result = await _QcService.ReasonWiseRejectionChart(getReasonWiseRejectionData.IsProductionDate, getReasonWiseRejectionData.CastingId, getReasonWiseRejectionData.CastingName, getReasonWiseRejectionData.Furnace, getReasonWiseRejectionData.MetalID, getReasonWiseRejectionData.CustomerId, getReasonWiseRejectionData.ProductionFrom, getReasonWiseRejectionData.ProductionTo, getReasonWiseRejectionData.EntityId, getReasonWiseRejectionData.PlantId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("ProductionVsRejectionTrendChart")]
        public async Task<HttpResponseMessage> ProductionVsRejectionTrendChart([FromBody]GetProductionVsRejectionTrendData getProductionVsRejectionTrendData)
        {
            try
            {
                // The trend chart takes the casting, metal, customer, entity and plant filters but
                // no date range.
                var result = await _QcService.ProductionVsRejectionTrendChart(getProductionVsRejectionTrendData.CastingId, getProductionVsRejectionTrendData.CastingName, getProductionVsRejectionTrendData.MetalID, getProductionVsRejectionTrendData.CustomerId, getProductionVsRejectionTrendData.EntityId, getProductionVsRejectionTrendData.PlantId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("ProductionVsRejectionTrendChartDrillThrough")]
        public async Task<HttpResponseMessage> ProductionVsRejectionTrendChartDrillThrough([FromBody]GetProductionVsRejectionTrendDrillThroughData getProductionVsRejectionTrendDrillThroughData)
        {
            try
            {
                // The drill-through takes the same filters as the trend chart plus StartYear and
                // ProductionMonth. Those two pin down the single period a user picked, and PlantId
                // moves to the last position.
                var result = await _QcService.ProductionVsRejectionTrendChartDrillThrough(getProductionVsRejectionTrendDrillThroughData.CastingId, getProductionVsRejectionTrendDrillThroughData.CastingName, getProductionVsRejectionTrendDrillThroughData.MetalID, getProductionVsRejectionTrendDrillThroughData.CustomerId, getProductionVsRejectionTrendDrillThroughData.EntityId, getProductionVsRejectionTrendDrillThroughData.StartYear, getProductionVsRejectionTrendDrillThroughData.ProductionMonth, getProductionVsRejectionTrendDrillThroughData.PlantId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The URL comes from the Route attribute, so the method name's spelling does not affect
        /// the endpoint path.
        /// </summary>
        [HttpPost]
        [Route("OrderVsSalesChart")]
        public async Task<HttpResponseMessage> OrderVsSalesCHart([FromBody]GetOrderVsSalesDetails getOrderVsSalesDetails)
        {
            try
            {
                // The request model exposes lower-camel property names, unlike most other models
                // here.
                var result = await _QcService.OrderVsSalesChart(getOrderVsSalesDetails.castingId, getOrderVsSalesDetails.customerId, getOrderVsSalesDetails.entityId, getOrderVsSalesDetails.plantId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("SalesAnalysisChart")]
        public async Task<HttpResponseMessage> SalesAnalysisChart([FromBody]GetOrderVsSalesDetails getOrderVsSalesDetails)
        {
            try
            {
                // Only entityId and plantId are read, so any castingId or customerId sent in the
                // same body has no effect on this chart.
                var result = await _QcService.SalesAnalysisChart(getOrderVsSalesDetails.entityId, getOrderVsSalesDetails.plantId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]

        [Route("GradeWiseProductionChart")]
        public async Task<HttpResponseMessage> GradeWiseProductionChart([FromBody]GetGradeWiseProductionChart getGradeWiseProductionChart)
        {
            try
            {
                // The date range, customer, entity and PlanID are passed in that order. The
                // model's property spellings, EntityID and PlanID, differ from the other chart
                // models.
                var result = await _QcService.GradeWiseProductionChart(getGradeWiseProductionChart.StartDate, getGradeWiseProductionChart.EndDate, getGradeWiseProductionChart.CustomerId, getGradeWiseProductionChart.EntityID, getGradeWiseProductionChart.PlanID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("IsRouteCardAvaible")]
        public async Task<HttpResponseMessage> IsRouteCardAvaible([FromBody]GetCastingDetail getCastingDetail)
        {
            try
            {
                // Process and ISOCode are sent along with casting and metal, so availability is
                // checked for that combination.
                var result = await _QcService.IsRouteCardAvaible(getCastingDetail.CastingId, getCastingDetail.ProcessId, getCastingDetail.MetalID, getCastingDetail.ISOCode).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("InsertCastingDimInspEntry")]
        public async Task<HttpResponseMessage> InsertCastingDimInspEntry([FromBody]InsertCastingDimInsp insertCastingDimInsp)
        {
            try
            {
                // The whole model goes to the service, which reports the outcome as an integer.
                int result = await _QcService.InsertCastingDimInspEntry(insertCastingDimInsp).ConfigureAwait(false);
                // Only a result of exactly 1 counts as saved. Any other value, such as 0 or 2,
                // returns FAIL with a generic message, and no exception is raised for it.
                if (result == 1) return GetHttpResponse(ResponseStatus.OK, "Data saved successfully");
                else return GetHttpResponse(ResponseStatus.FAIL, "The application has encountered an unknown error.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("DailyProductionChartMultiQuery")]
        public async Task<HttpResponseMessage> DailyProductionChartMultiQuery([FromBody]GetDailyProductionData getDailyProductionData)
        {
            try
            {
                var result = await _QcService.DailyProductionChartMultiQuery(getDailyProductionData.StartDate, getDailyProductionData.EndDate, getDailyProductionData.Furnace, getDailyProductionData.Shift, getDailyProductionData.EntityID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetCastingDimRejDetail")]
        public async Task<HttpResponseMessage> GetCastingDimRejDetail([FromBody]GetCastingDimRejDetail getCastingDimRejDetail)
        {
            try
            {
                // Rows come back as dynamic objects, so their shape is fixed by the service, not
                // by a typed model.
                IEnumerable<dynamic> response = await _QcService.GetCastingDimRejDetail(getCastingDimRejDetail).ConfigureAwait(false);
                // The rows are turned into a JSON string through the base-class helper before the
                // response is built, so the client sees whatever naming or shaping that helper
                // applies.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Parsing the JSON back into a dynamic object lets GetHttpResponse receive the
                // helper's output as an object and not a quoted string.
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Pending for Delivery Report Webservice 
        /// </summary>
        /// <param name="getPendingInspection"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetPendingInspection")]
        public async Task<HttpResponseMessage> GetPendingInspection([FromBody]GetPendingInspection getPendingInspection)
        {
            try
            {
                // Each row is a dictionary of column name to value, so the columns returned can
                // change without any model change here.
                IEnumerable<Dictionary<string, dynamic>> response = await _QcService.GetPendingInspection(getPendingInspection).ConfigureAwait(false);
                // Same round trip as GetCastingDimRejDetail: serialize with the base helper, then
                // parse back to dynamic for wrapping.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetPenddingRejectionReport")]
        public async Task<HttpResponseMessage> GetPenddingRejectionReport([FromBody]GetPenddingRejectionReport getPenddingRejectionReport)
        {
            try
            {
                // Rows are dictionaries of column name to value. They go through the same
                // serialize-and-parse step below before being returned.
                IEnumerable<Dictionary<string, dynamic>> response = await _QcService.GetPenddingRejectionReport(getPenddingRejectionReport).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Supplier Delivery Performance Webservice 	
        /// </summary> 
        [HttpPost]
        [Route("GetSupplierDeliveryPerfomance")]
        public async Task<HttpResponseMessage> GetSupplierDeliveryPerfomance([FromBody]GetSupplierDeliveryPerfomance getSupplierDeliveryPerfomance)
        {
            try
            {
                // The entire request model is forwarded, so all filtering for this performance
                // report happens in the service.
                IEnumerable<Dictionary<string, dynamic>> response = await _QcService.GetSupplierDeliveryPerfomance(getSupplierDeliveryPerfomance).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // The parsed JSON, not the raw dictionaries, becomes the response body.
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetGRNNo")]
        public async Task<HttpResponseMessage> GetGRNNo([FromBody]GetGRNNo getGRNNo)
        {
            try
            {
                // The whole GetGRNNo model is passed through, and the result is wrapped directly
                // without the JSON round trip the report actions use.
                var result = await _QcService.GetGRNNo(getGRNNo).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}

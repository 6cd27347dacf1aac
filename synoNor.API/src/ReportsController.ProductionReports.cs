/*
 * Exposes production and pending-production report queries as Web API actions on the reports
 * controller, each marked with CustomAuthorizationFilter. Each action binds an optional JSON body
 * to a request model, awaits one matching call on the reports service field, and wraps the outcome
 * with GetHttpResponse and ResponseStatus.Data. Most actions first turn the result into a JSON
 * string with SerializeToJsonDefaultHeaderName and parse it back into a Newtonsoft token tree
 * before wrapping it. Three actions hand the typed result over directly. The actions do not depend
 * on one another here and share only the service field.
 */
using AutoMapper;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie;
using synoNor.Servicie.Interface;
using Microsoft.Owin;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;


namespace synoNor.API.Controllers.v1
{
    public partial class ReportsController : ControllerBase
    {
        /// <summary>
        /// Handles POST GetBreakDownReport. The body binds to a GetBreakDownReport model, which is
        /// passed unchanged to the service method of the same name.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetBreakDownReport")]
        public async Task<HttpResponseMessage> GetBreakDownReport([FromBody] GetBreakDownReport getBreakDownReport)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the action resume without the request's
                // synchronization context, so code after the await may find HttpContext.Current
                // unset. The same holds in every action below.
                var result = await _ReportsService.GetBreakDownReport(getBreakDownReport).ConfigureAwait(false);
                var response = result;
                // The string is parsed by JsonConvert.DeserializeObject without a target type,
                // which yields a JToken tree. For example, a list result becomes a JArray and a
                // single object becomes a JObject. GetHttpResponse therefore gets the shape that
                // SerializeToJsonDefaultHeaderName wrote, not the typed result's own
                // serialization. Removing this round trip could change the JSON clients receive.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // The catch adds no handling. Whatever the service call or either JSON step raises
                // is thrown again and reaches the Web API pipeline instead of becoming a Data
                // response. Every action in this file uses the same pattern.
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetCastingWiseComparisonAnalysis. It forwards its own request model to the
        /// matching service method and uses the same serialize-then-parse step before wrapping.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCastingWiseComparisonAnalysis")]
        public async Task<HttpResponseMessage> GetCastingWiseComparisonAnalysis([FromBody] GetCastingWiseComparisonAnalysis getCastingWiseComparisonAnalysis)
        {
            try
            {
                var result = await _ReportsService.GetCastingWiseComparisonAnalysis(getCastingWiseComparisonAnalysis).ConfigureAwait(false);
                var response = result;
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetComparisionAnalysis. This is a separate route and request model from the
        /// casting-wise comparison above, although the flow is identical.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetComparisionAnalysis")]
        public async Task<HttpResponseMessage> GetComparisionAnalysis([FromBody] GetComparisionAnalysis getComparisionAnalysis)
        {
            try
            {
                var result = await _ReportsService.GetComparisionAnalysis(getComparisionAnalysis).ConfigureAwait(false);
                var response = result;
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetItemWiseOrdervsDispatchDetail. The bound model goes straight to the
        /// service, and the result is normalized through the JSON round trip.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetItemWiseOrdervsDispatchDetail")]
        public async Task<HttpResponseMessage> GetItemWiseOrdervsDispatchDetail([FromBody] GetItemWiseOrdervsDispatchDetail getItemWiseOrdervsDispatchDetail)
        {
            try
            {
                var result = await _ReportsService.GetItemWiseOrdervsDispatchDetail(getItemWiseOrdervsDispatchDetail).ConfigureAwait(false);
                var response = result;
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetItemWiseProductionDetail. The flow matches the other report actions:
        /// bind, await the service, serialize, parse, wrap.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetItemWiseProductionDetail")]
        public async Task<HttpResponseMessage> GetItemWiseProductionDetail([FromBody] GetItemWiseProductionDetail getItemWiseProductionDetail)
        {
            try
            {
                var result = await _ReportsService.GetItemWiseProductionDetail(getItemWiseProductionDetail).ConfigureAwait(false);
                var response = result;
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetMeltingSummaryData. Its request type is also the body type of
        /// GetFurnaceSummaryData below, so changing that model affects both routes.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetMeltingSummaryData")]
        public async Task<HttpResponseMessage> GetMeltingSummaryData([FromBody] GetMeltingSummaryData getMeltingSummaryData)
        {
            try
            {
                var result = await _ReportsService.GetMeltingSummaryData(getMeltingSummaryData).ConfigureAwait(false);
                var response = result;
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetFurnaceSummaryData. It reuses the GetMeltingSummaryData request model
        /// but calls GetFurnaceSummaryData on the service, so one body shape serves two different
        /// reports.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetFurnaceSummaryData")]
        public async Task<HttpResponseMessage> GetFurnaceSummaryData([FromBody] GetMeltingSummaryData getMeltingSummaryData)
        {
            try
            {
                var result = await _ReportsService.GetFurnaceSummaryData(getMeltingSummaryData).ConfigureAwait(false);
                var response = result;
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetMonthWiseProduction. It takes its own request model and follows the
        /// serialize-then-parse path.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetMonthWiseProduction")]
        public async Task<HttpResponseMessage> GetMonthWiseProduction([FromBody] GetMonthWiseProduction getMonthWiseProduction)
        {
            try
            {
                var result = await _ReportsService.GetMonthWiseProduction(getMonthWiseProduction).ConfigureAwait(false);
                var response = result;
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetDieCodeProduction. The body binds to GetAllDieCode, and unlike most
        /// actions here the typed result goes to GetHttpResponse without the JSON round trip. Its
        /// output format therefore follows GetHttpResponse's handling of the object itself.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDieCodeProduction")]
        public async Task<HttpResponseMessage> GetDieCodeProduction([FromBody] GetAllDieCode getAllDieCode)
        {
            try
            {
                var result = await _ReportsService.GetDieCodeProduction(getAllDieCode).ConfigureAwait(false);
                var response = result;
                // No SerializeToJsonDefaultHeaderName step here. Adding one to match the other
                // actions could change the response shape clients of this route see.
                return GetHttpResponse(ResponseStatus.Data, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetPendingProduction. The GetPendingProduction model is shared with the
        /// WithAssembly, CustomerWise and ScheduleBal actions. Inside the body, the name
        /// GetPendingProduction refers to the parameter.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPendingProduction")]
        public async Task<HttpResponseMessage> GetPendingProduction([FromBody] GetPendingProduction GetPendingProduction)
        {
            try
            {
                var result = await _ReportsService.GetPendingProduction(GetPendingProduction).ConfigureAwait(false);
                var response = result;
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetPendingProductionWithAssembly. It takes the same body as
        /// GetPendingProduction but calls a different service method.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPendingProductionWithAssembly")]
        public async Task<HttpResponseMessage> GetPendingProductionWithAssembly([FromBody] GetPendingProduction GetPendingProduction)
        {
            try
            {
                var result = await _ReportsService.GetPendingProductionWithAssembly(GetPendingProduction).ConfigureAwait(false);
                var response = result;
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetPendingProductionCustomerWise. It uses the shared GetPendingProduction
        /// model and the serialize-then-parse path.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPendingProductionCustomerWise")]
        public async Task<HttpResponseMessage> GetPendingProductionCustomerWise([FromBody] GetPendingProduction GetPendingProduction)
        {
            try
            {
                var result = await _ReportsService.GetPendingProductionCustomerWise(GetPendingProduction).ConfigureAwait(false);
                var response = result;
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetUnmappedStock. It binds its own request model and otherwise follows the
        /// common flow.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetUnmappedStock")]
        public async Task<HttpResponseMessage> GetUnmappedStock([FromBody] GetUnmappedStock getUnmappedStock)
        {
            try
            {
                var result = await _ReportsService.GetUnmappedStock(getUnmappedStock).ConfigureAwait(false);
                var response = result;
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles GET GetOrderWiseFlagForPendingProduction. There is no body and no parameters, so
        /// the service call carries no filter from the client.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpGet]
        [Route("GetOrderWiseFlagForPendingProduction")]
        public async Task<HttpResponseMessage> GetOrderWiseFlagForPendingProduction()
        {
            try
            {
                var result = await _ReportsService.GetOrderWiseFlagForPendingProduction().ConfigureAwait(false);
                var response = result;
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetPendingProductionScheduleBal. This is the fourth action taking the
        /// shared GetPendingProduction body.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPendingProductionScheduleBal")]
        public async Task<HttpResponseMessage> GetPendingProductionScheduleBal([FromBody] GetPendingProduction GetPendingProduction)
        {
            try
            {
                var result = await _ReportsService.GetPendingProductionScheduleBal(GetPendingProduction).ConfigureAwait(false);
                var response = result;
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Handles GET GetPendingProductionOrderWise, with no body. Like GetDieCodeProduction, it
        /// passes the typed result directly to GetHttpResponse.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpGet]
        [Route("GetPendingProductionOrderWise")]
        public async Task<HttpResponseMessage> GetPendingProductionOrderWise()
        {
            try
            {
                var result = await _ReportsService.GetPendingProductionOrderWise().ConfigureAwait(false);
                var response = result;
                return GetHttpResponse(ResponseStatus.Data, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetproductionReportSand. The GetproductionReportSand model is also the body
        /// for GetTotalRecordsProductionReport and GetproductionReportSandDownload, so all three
        /// read the same fields.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetproductionReportSand")]
        public async Task<HttpResponseMessage> GetproductionReportSand([FromBody] GetproductionReportSand getproductionReportSand)
        {
            try
            {
                var result = await _ReportsService.GetproductionReportSand(getproductionReportSand).ConfigureAwait(false);
                var response = result;
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetTotalRecordsProductionReport. It takes the same body as
        /// GetproductionReportSand and sends the typed service result without the JSON round trip.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetTotalRecordsProductionReport")]
        public async Task<HttpResponseMessage> GetTotalRecordsProductionReport([FromBody] GetproductionReportSand getproductionReportSand)
        {
            try
            {
                var result = await _ReportsService.GetTotalRecordsProductionReport(getproductionReportSand).ConfigureAwait(false);
                var response = result;
                return GetHttpResponse(ResponseStatus.Data, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles POST GetproductionReportSandDownload. It takes the shared
        /// GetproductionReportSand body, calls the download variant on the service, and normalizes
        /// the result through SerializeToJsonDefaultHeaderName and JSON parsing before wrapping.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetproductionReportSandDownload")]
        public async Task<HttpResponseMessage> GetproductionReportSandDownload([FromBody] GetproductionReportSand getproductionReportSand)
        {
            try
            {
                var result = await _ReportsService.GetproductionReportSandDownload(getproductionReportSand).ConfigureAwait(false);
                var response = result;
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Data, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

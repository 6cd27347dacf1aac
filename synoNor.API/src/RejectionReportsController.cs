/*
 * Exposes rejection report queries as HTTP endpoints that each pass their bound request to the
 * injected rejection-reports service and wrap the awaited result in a success response. Most
 * actions send the result through a JSON round trip: the base helper serializes it, and Newtonsoft
 * parses it back into an untyped token tree. The payload's shape is therefore set by that helper
 * and not by the result type. The service is the only state held, no action depends on another,
 * and every catch block rethrows, so no error response is built here.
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
    /// The {namespace} segment is a template parameter, not fixed text, so a request such as
    /// api/v1/RejectionReports/FetchComponent matches it. The authorization filter on the class
    /// applies to every action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/RejectionReports")]
    [CustomAuthorizationFilter]
    public class RejectionReportsController : ControllerBase
    {
        /// <summary>
        /// Assigned only in the constructor and read by every action; no action checks it before
        /// awaiting on it.
        /// </summary>
        private IRejectionReportsServiceAsync _RejectionReportsService;
        /// <summary>
        /// Stores whatever implementation the caller supplies, without checking it for null.
        /// </summary>
        public RejectionReportsController(IRejectionReportsServiceAsync RejectionReportsService)
        {
            _RejectionReportsService = RejectionReportsService;
        }

        /// <summary>
        /// API to fetch record for Reason Wise
        /// </summary>
        /// <param name="rejdtl"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("ReasonwiseRejectionParetoChart")]
        public async Task<HttpResponseMessage> ReasonwiseRejectionParetoChart([FromBody] GetRejectionReportDetail rejdtl)
        {
            try
            {
                // Unpacks the request into eighteen positional arguments instead of passing the
                // model, so this order must match the service method's parameter order exactly. If
                // the body is empty and rejdtl is null, the first property access throws before
                // the service is called, and the catch below rethrows that.
                var response = await _RejectionReportsService.ReasonwiseRejectionParetoChart
                    (
                    rejdtl.IsProductionDate,
                        rejdtl.CastingId,
                        rejdtl.Furnace,
                        rejdtl.MetalID,
                        rejdtl.CustomerId,
                        rejdtl.StartDate,
                        rejdtl.EndDate,
                        rejdtl.EntityID,
                        rejdtl.PlantId,
                        rejdtl.CastingName,
                        rejdtl.Shift,
                        rejdtl.MetalType,
                        rejdtl.ComponentId,
                        rejdtl.IsCastingWise,
                        rejdtl.HeatCode,
                        rejdtl.BatchId,
                        rejdtl.isInhouse,
                        rejdtl.isQtywise
                    ).ConfigureAwait(false);

                // Serializing and then parsing back with DeserializeObject<object> yields a
                // Newtonsoft token (object, array or value) instead of the service's own type. The
                // body therefore carries whatever member names and formatting the base helper
                // produced.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));

            }
            catch (Exception ex)
            {
                // Rethrows the caught exception, so the status and body the client sees on failure
                // are decided above this controller, not by GetHttpResponse.
                throw ex;
            }
        }

        
        /// <summary>
        /// Takes no input. It is the only action whose service result goes straight to
        /// GetHttpResponse without the serialize-and-parse step, so its output is not reshaped by
        /// the helper the other actions use.
        /// </summary>
        [HttpGet]
        [Route("FetchComponent")]
        public async Task<HttpResponseMessage> FetchComponent()
        {
            try
            {
                // ConfigureAwait(false) lets the continuation resume without the captured request
                // context; the lines after it work only with the awaited result and this
                // controller's methods.
                var response = await _RejectionReportsService.FetchComponent().ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Complex parameters without [FromBody] are still bound from the request body by Web API's
        /// default rules, so this action binds the same way as those that carry the attribute. The
        /// type is qualified with the request-models namespace, where a type shares the action's
        /// name.
        /// </summary>
        [HttpPost]
        [Route("FetchPlantDataForCastingWiseRejection")]
        public async Task<HttpResponseMessage> FetchPlantDataForCastingWiseRejection(Common.Models.Request.FetchPlantDataForCastingWiseRejection fetchPlantDataForCastingWiseRejection)
        {
            try
            {
                var response = await _RejectionReportsService.FetchPlantDataForCastingWiseRejection(fetchPlantDataForCastingWiseRejection).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The whole model goes to the service and the controller adds no checks of its own, so a
        /// missing body reaches the service as null.
        /// </summary>
        [HttpPost]
        [Route("GetCoreRejReport")]
        public async Task<HttpResponseMessage> GetCoreRejReport(Common.Models.Request.GetCoreRejReport getCoreRejReport)
        {
            try
            {
                var response = await _RejectionReportsService.GetCoreRejReport(getCoreRejReport).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same three steps as the other POST actions: await the service, round-trip
        /// the result through JSON, and wrap it as a success.
        /// </summary>
        [HttpPost]
        [Route("GetCustomerRejectionReport")]
        public async Task<HttpResponseMessage> GetCustomerRejectionReport(Common.Models.Request.GetCustomerRejectionReport getCustomerRejectionReport)
        {
            try
            {
                var response = await _RejectionReportsService.GetCustomerRejectionReport(getCustomerRejectionReport).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The parameter type resolves through the request-models using directive, without the
        /// namespace qualification the neighbouring actions spell out.
        /// </summary>
        [HttpPost]
        [Route("GetJobWorkRejectionItemWise")]
        public async Task<HttpResponseMessage> GetJobWorkRejectionItemWise([FromBody] GetJobWorkRejectionItemWise getJobWorkRejectionItemWise)
        {
            try
            {
                var response = await _RejectionReportsService.GetJobWorkRejectionItemWise(getJobWorkRejectionItemWise).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This request type is shared by six actions here: this one and the process-wise,
        /// reason-wise, pareto chart, item-wise and sand-type-wise reports. Changing its fields
        /// changes the accepted body of all six.
        /// </summary>
        [HttpPost]
        [Route("GetRejectionWithOnHoldReasonReport")]
        public async Task<HttpResponseMessage> GetRejectionWithOnHoldReasonReport(Common.Models.Request.GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport)
        {
            try
            {
                var response = await _RejectionReportsService.GetRejectionWithOnHoldReasonReport(getRejectionWithOnHoldReasonReport).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Takes the on-hold reason request model; only the service method differs from the action
        /// above, so both endpoints accept the same JSON body.
        /// </summary>
        [HttpPost]
        [Route("GetProcessWiseRejectionReport")]
        public async Task<HttpResponseMessage> GetProcessWiseRejectionReport(Common.Models.Request.GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport)
        {
            try
            {
                var response = await _RejectionReportsService.GetProcessWiseRejectionReport(getRejectionWithOnHoldReasonReport).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Another consumer of the shared on-hold reason model; any filtering by reason happens
        /// inside the service call, not in this controller.
        /// </summary>
        [HttpPost]
        [Route("GetReasonWiseRejectionReport")]
        public async Task<HttpResponseMessage> GetReasonWiseRejectionReport(Common.Models.Request.GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport)
        {
            try
            {
                var response = await _RejectionReportsService.GetReasonWiseRejectionReport(getRejectionWithOnHoldReasonReport).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Differs from ReasonwiseRejectionParetoChart at the top of the class: that action spreads
        /// a GetRejectionReportDetail into separate arguments, while this one forwards the shared
        /// on-hold reason model whole.
        /// </summary>
        [HttpPost]
        [Route("GetRejectionParetoChart")]
        public async Task<HttpResponseMessage> GetRejectionParetoChart(Common.Models.Request.GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport)
        {
            try
            {
                var response = await _RejectionReportsService.GetRejectionParetoChart(getRejectionWithOnHoldReasonReport).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Item-wise variant of the shared model; the controller passes the same object it received
        /// and does not alter or copy fields first.
        /// </summary>
        [HttpPost]
        [Route("GetItemWiseRejectionReport")]
        public async Task<HttpResponseMessage> GetItemWiseRejectionReport(Common.Models.Request.GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport)
        {
            try
            {
                var response = await _RejectionReportsService.GetItemWiseRejectionReport(getRejectionWithOnHoldReasonReport).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Shares its request type with GetAllRejectionReport at the end of this controller, so
        /// both endpoints accept the same body and differ only in the service method invoked.
        /// </summary>
        [HttpPost]
        [Route("GetRejectionReport")]
        public async Task<HttpResponseMessage> GetRejectionReport(Common.Models.Request.GetRejectionReport getRejectionReport)
        {
            try
            {
                var response = await _RejectionReportsService.GetRejectionReport(getRejectionReport).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Last of the six actions built on the on-hold reason model; the response follows the same
        /// JSON round trip as its siblings.
        /// </summary>
        [HttpPost]
        [Route("GetSandTypeWiseReport")]
        public async Task<HttpResponseMessage> GetSandTypeWiseReport(Common.Models.Request.GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport)
        {
            try
            {
                var response = await _RejectionReportsService.GetSandTypeWiseReport(getRejectionWithOnHoldReasonReport).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same model as GetRejectionReport and repeats the await, round trip and success
        /// wrapping used by every other POST action.
        /// </summary>
        [HttpPost]
        [Route("GetAllRejectionReport")]
        public async Task<HttpResponseMessage> GetAllRejectionReport([FromBody] Common.Models.Request.GetRejectionReport getRejectionReport)
        {
            try
            {
                // An exception thrown by the service surfaces at this await and goes to the catch
                // block below, which rethrows it without building a response.
                var response = await _RejectionReportsService.GetAllRejectionReport(getRejectionReport).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

/*
 * Exposes stock, casting, supplier-evaluation and inventory report queries as Web API actions on
 * ReportsController, each a thin wrapper around one method of _ReportsService. Every action awaits
 * its service call with ConfigureAwait(false). Every action except the supplier-evaluation export
 * then answers through GetHttpResponse with ResponseStatus.Success; the export passes a file path
 * to ExportFile instead. Most actions first serialize the result with
 * SerializeToJsonDefaultHeaderName and parse it back, while a few hand the service object over
 * unchanged. No action handles errors itself: each catch only rethrows, leaving failures to the
 * Web API pipeline.
 */
using System;
using System.IO.Compression;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using CommonUtilities;
using synoNor.API.Controllers;
using synoNor.Common.Models.Response;
using Newtonsoft.Json;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Request;
using System.Web.Http.Controllers;
using Unity;

namespace synoNor.API.Controllers.v1
{
    public partial class ReportsController : ControllerBase
    {
        /// <summary>
        /// Every action in this file carries the same authorization filter attribute and, apart
        /// from GetRating, is a POST whose single parameter is bound from the request body.
        /// </summary>
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetEmailIdContactNo")]
        public async Task<HttpResponseMessage> GetEmailIdContactNo([FromBody] GetPOFollowUpDetail getPOFollowUpDetail)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume off the ASP.NET request
                // context, so code added after this await must not rely on HttpContext.Current or
                // other request-bound state.
                var response = await _ReportsService.GetEmailIdContactNo(getPOFollowUpDetail).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // The untyped JsonConvert.DeserializeObject turns the string back into a JObject,
                // JArray or primitive value, so GetHttpResponse receives a JSON token tree
                // carrying the names SerializeToJsonDefaultHeaderName wrote, not the service's
                // typed object; every action below that repeats these two lines behaves the same
                // way.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // The catch adds no handling: the exception is rethrown, so a service failure
                // never reaches GetHttpResponse and the error response is left to the Web API
                // pipeline.
                throw ex;
            }
        }

        /// <summary>
        /// Binds the same GetSupplierEval body as SupplierEvaluationExport below, so a change to
        /// that request class affects both the report and the export.
        /// </summary>
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetEvaluationReport")]
        public async Task<HttpResponseMessage> GetEvaluationReport([FromBody] GetSupplierEval getSupplierEval)
        {
            try
            {
                var response = await _ReportsService.GetEvaluationReport(getSupplierEval).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("SupplierEvaluationExport")]
        public async Task<HttpResponseMessage> SupplierEvaluationExport([FromBody] GetSupplierEval getSupplierEval)
        {
            try
            {
                // entityId is read from the body and passed again as a separate long argument
                // beside the whole request; if the body could not be bound, getSupplierEval is
                // null and this line throws a NullReferenceException before the service is called.
                var filePath = await _ReportsService.SupplierEvaluationExport(getSupplierEval, (long)getSupplierEval.entityId).ConfigureAwait(false);
                // Here the service returns a file path rather than data, and the response is
                // whatever ExportFile makes of that path, not a GetHttpResponse payload.
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The only GET action in this file: it binds no body and calls the service with no
        /// arguments.
        /// </summary>
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpGet]
        [Route("GetRating")]
        public async Task<HttpResponseMessage> GetRating()
        {
            try
            {
                var response = await _ReportsService.GetRating().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetMetalName, GetMetalNameOfCasting and GetCastingTransaction all bind
        /// GetCastingTransection, but this action and the next pass the service object straight to
        /// GetHttpResponse, skipping the serialize-and-parse step, so their JSON naming is whatever
        /// GetHttpResponse and the configured formatter apply.
        /// </summary>
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetMetalName")]
        public async Task<HttpResponseMessage> GetMetalName([FromBody] GetCastingTransection getCastingTransection)
        {
            try
            {
                var response = await _ReportsService.GetMetalName(getCastingTransection).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetMetalNameOfCasting")]
        public async Task<HttpResponseMessage> GetMetalNameOfCasting([FromBody] GetCastingTransection getCastingTransection)
        {
            try
            {
                var response = await _ReportsService.GetMetalNameOfCasting(getCastingTransection).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same request type as the two metal-name actions above, but this one goes through the
        /// serialize-and-parse step before wrapping, so its field names may differ from theirs.
        /// </summary>
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCastingTransaction")]
        public async Task<HttpResponseMessage> GetCastingTransaction([FromBody] GetCastingTransection getCastingTransection)
        {
            try
            {
                var response = await _ReportsService.GetCastingTransaction(getCastingTransection).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetPatternCode returns the service object directly, while GetCoreBoxPattern below binds
        /// the same GetPatternCode body but goes through the JSON round trip, so the two can name
        /// shared fields differently in their responses.
        /// </summary>
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPatternCode")]
        public async Task<HttpResponseMessage> GetPatternCode([FromBody] GetPatternCode getPatternCode)
        {
            try
            {
                var response = await _ReportsService.GetPatternCode(getPatternCode).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCoreBoxPattern")]
        public async Task<HttpResponseMessage> GetCoreBoxPattern([FromBody] GetPatternCode getPatternCode)
        {
            try
            {
                var response = await _ReportsService.GetCoreBoxPattern(getPatternCode).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Separate from GetCustomerWiseStockBreakup further down: the route, request type and
        /// service method all differ.
        /// </summary>
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCustomerwiseCastingwiseStockBreakup")]
        public async Task<HttpResponseMessage> GetCustomerwiseCastingwiseStockBreakup([FromBody] GetCustomerwiseCastingwiseStockBreakup getCustomerwiseCastingwiseStockBreakup)
        {
            try
            {
                var response = await _ReportsService.GetCustomerwiseCastingwiseStockBreakup(getCustomerwiseCastingwiseStockBreakup).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetConsumptionReportValueWiseReport")]
        public async Task<HttpResponseMessage> GetConsumptionReportValueWiseReport([FromBody] GetConsumptionReportValueWise getConsumptionReportValueWise)
        {
            try
            {
                // If the POST body is missing or cannot be bound, Web API passes null here and
                // this action forwards it unchanged; what happens then depends on the service
                // method.
                var response = await _ReportsService.GetConsumptionReportValueWiseReport(getConsumptionReportValueWise).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCoreStockReport")]
        public async Task<HttpResponseMessage> GetCoreStockReport([FromBody] GetCoreStockReport getCoreStockReport)
        {
            try
            {
                var response = await _ReportsService.GetCoreStockReport(getCoreStockReport).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCustomerWiseStockBreakup")]
        public async Task<HttpResponseMessage> GetCustomerWiseStockBreakup([FromBody] GetCustomerWiseStockBreakup getCustomerWiseStockBreakup)
        {
            try
            {
                var response = await _ReportsService.GetCustomerWiseStockBreakup(getCustomerWiseStockBreakup).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The request parameter's type is ExcessStockReport, without the Get prefix the other
        /// request classes here use.
        /// </summary>
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetExcessStockReport")]
        public async Task<HttpResponseMessage> GetExcessStockReport([FromBody] ExcessStockReport excessStockReport)
        {
            try
            {
                var response = await _ReportsService.GetExcessStockReport(excessStockReport).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Like the metal-name and pattern-code lookups, this action and GetHeatNo below pass the
        /// service result to GetHttpResponse without the JSON round trip.
        /// </summary>
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetStockTransferBreakUp")]
        public async Task<HttpResponseMessage> GetStockTransferBreakUp([FromBody] GetStockTransferBreakUp getStockTransferBreakUp)
        {
            try
            {
                var response = await _ReportsService.GetStockTransferBreakUp(getStockTransferBreakUp).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetHeatNo")]
        public async Task<HttpResponseMessage> GetHeatNo([FromBody] GetHeatNumber getHeatNumber)
        {
            try
            {
                var response = await _ReportsService.GetHeatNo(getHeatNumber).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns to the serialize-and-parse pattern, unlike GetHeatNo directly above.
        /// </summary>
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetHeatWiseInventory")]
        public async Task<HttpResponseMessage> GetHeatWiseInventory([FromBody] GetHeatWiseInventory getHeatWiseInventory)
        {
            try
            {
                var response = await _ReportsService.GetHeatWiseInventory(getHeatWiseInventory).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetInhouseVsPurchaseCastingStock")]
        public async Task<HttpResponseMessage> GetInhouseVsPurchaseCastingStock([FromBody] GetInhouseVsPurchaseCastingStock getInhouseVsPurchaseCastingStock)
        {
            try
            {
                var response = await _ReportsService.GetInhouseVsPurchaseCastingStock(getInhouseVsPurchaseCastingStock).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Route strings match the method names exactly, including this spelling; renaming the
        /// method leaves the route as it is, and editing the Route string changes the URL that
        /// existing callers must use.
        /// </summary>
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetInvemtoryValue")]
        public async Task<HttpResponseMessage> GetInvemtoryValue([FromBody] GetInvemtoryValue getInvemtoryValue)
        {
            try
            {
                var response = await _ReportsService.GetInvemtoryValue(getInvemtoryValue).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Binds the same GetInvemtoryValue body as the action above and differs only in the
        /// service method it calls, so a change to that request class affects both endpoints.
        /// </summary>
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetGRNWiseInventoryValue")]
        public async Task<HttpResponseMessage> GetGRNWiseInventoryValue([FromBody] GetInvemtoryValue getInvemtoryValue)
        {
            try
            {
                var response = await _ReportsService.GetGRNWiseInventoryValue(getInvemtoryValue).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

/*
 * Exposes a set of report lookups as Web API actions, each a thin pass-through to the
 * _ReportsService field. Every action awaits one service call with ConfigureAwait(false), then
 * wraps the result with GetHttpResponse and ResponseStatus.Success. GetDieCode and GetDieName hand
 * the typed service result over as is. Every other action first writes it to a JSON string with
 * SerializeToJsonDefaultHeaderName and parses that string back into an untyped object, so the
 * response carries the JSON shape that helper produced. None of the actions builds an error
 * response; failures leave as exceptions.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Microsoft.Owin.Security.Jwt;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    public partial class ReportsController : ControllerBase
    {
        /// <summary>
        /// The body binds to GetAllDieCode, which GetDieCodeByName and GetDieName also take, so a
        /// change to that request type affects all three routes at once.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDieCode")]
        public async Task<System.Net.Http.HttpResponseMessage> GetDieCode([FromBody] GetAllDieCode getAllDieCode)
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run without the captured request
                // context, so code placed after any await in this file must not rely on that
                // context being present.
                var response = await _ReportsService.GetDieCode(getAllDieCode).ConfigureAwait(false);
                // The typed result goes straight to GetHttpResponse without the JSON round trip
                // used below, so its field names and layout come from however GetHttpResponse
                // serializes it, not from SerializeToJsonDefaultHeaderName.
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                // Any failure in the service call leaves the action as an exception; no failure
                // status is passed to GetHttpResponse, so the Web API pipeline decides what the
                // client receives.
                throw ex;
            }
        }

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDieCodeByName")]
        public async Task<System.Net.Http.HttpResponseMessage> GetDieCodeByName([FromBody] GetAllDieCode getAllDieCode)
        {
            try
            {
                // Same request model as GetDieCode but a different service method; unlike
                // GetDieCode, the result is converted through the JSON round trip below.
                var response = await _ReportsService.GetDieCodeByName(getAllDieCode).ConfigureAwait(false);
                // The service result is turned into JSON text first, so the response body is built
                // from that text rather than from the typed object.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // DeserializeObject<object> parses the text into a Json.NET token tree (an object,
                // an array or a single value), and GetHttpResponse<object> carries that tree. The
                // names and nesting chosen in the previous step are therefore kept. For example,
                // text holding an array of two rows becomes a two-element array token, and the
                // client receives that same array.
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Shares GetAllDieCode with the two die-code actions above. Like GetDieCode, it skips the
        /// JSON round trip.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDieName")]
        public async Task<System.Net.Http.HttpResponseMessage> GetDieName([FromBody] GetAllDieCode getAllDieCode)
        {
            try
            {
                // Passing the result directly means any naming that
                // SerializeToJsonDefaultHeaderName would apply is not applied here. Switching this
                // action to the round-trip pattern may change the JSON that clients see.
                var response = await _ReportsService.GetDieName(getAllDieCode).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The route and the request type are spelled identically, so renaming one does not rename
        /// the other; clients depend on the route text exactly as written.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDieRetificationReport")]
        public async Task<System.Net.Http.HttpResponseMessage> GetDieRetificationReport([FromBody] GetDieRetificationReport getDieRetificationReport)
        {
            try
            {
                // The bound request is passed to the service unchanged with no null check. With an
                // empty body, Web API model binding gives null for a [FromBody] parameter, and
                // that null reaches the service.
                var response = await _ReportsService.GetDieRetificationReport(getDieRetificationReport).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same bind, call, round-trip and wrap sequence as GetDieCodeByName, with its
        /// own request model.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetForgingExtrusionPartsInventoryReport")]
        public async Task<System.Net.Http.HttpResponseMessage> GetForgingExtrusionPartsInventoryReport([FromBody] GetForgingExtrusionPartsInventoryReport getForgingExtrusionPartsInventoryReport)
        {
            try
            {
                var response = await _ReportsService.GetForgingExtrusionPartsInventoryReport(getForgingExtrusionPartsInventoryReport).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The request model GetPlantWiseStockSummary is passed through unchanged; any filtering by
        /// plant or period happens inside the service, not here.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPlantWiseStockSummary")]
        public async Task<System.Net.Http.HttpResponseMessage> GetPlantWiseStockSummary([FromBody] GetPlantWiseStockSummary getPlantWiseStockSummary)
        {
            try
            {
                var response = await _ReportsService.GetPlantWiseStockSummary(getPlantWiseStockSummary).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GET with no request body or parameters, so every call makes the same service request;
        /// the route text must be called exactly as spelled.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpGet]
        [Route("GetFillitemolderDaysGetdata")]
        public async Task<System.Net.Http.HttpResponseMessage> GetFillitemolderDaysGetdata()
        {
            try
            {
                // With no input to forward, the service call takes no arguments, and the result
                // still goes through the JSON round trip before wrapping.
                var response = await _ReportsService.GetFillitemolderDaysGetdata().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The second parameterless GET in this file. Like the one above, every call asks the
        /// service for the same data.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpGet]
        [Route("GetWIPolderdays")]
        public async Task<System.Net.Http.HttpResponseMessage> GetWIPolderdays()
        {
            try
            {
                var response = await _ReportsService.GetWIPolderdays().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// POST taking GetInvestmentCastingReport; the steps match the other round-trip actions.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetInvestmentCastingReport")]
        public async Task<System.Net.Http.HttpResponseMessage> GetInvestmentCastingReport([FromBody] GetInvestmentCastingReport getInvestmentCastingReport)
        {
            try
            {
                var response = await _ReportsService.GetInvestmentCastingReport(getInvestmentCastingReport).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The request type GetJobOutANDJobReturnTransaction is named differently from the route
        /// and the service method, so look it up by type rather than by route when changing its
        /// fields.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCastingTransactionForJobwork")]
        public async Task<System.Net.Http.HttpResponseMessage> GetCastingTransactionForJobwork([FromBody] GetJobOutANDJobReturnTransaction getJobOutANDJobReturnTransaction)
        {
            try
            {
                var response = await _ReportsService.GetCastingTransactionForJobwork(getJobOutANDJobReturnTransaction).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Binds GetITCReport and forwards it unchanged to the service method of the same name.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetITCReport")]
        public async Task<System.Net.Http.HttpResponseMessage> GetITCReport([FromBody] GetITCReport getITCReport)
        {
            try
            {
                var response = await _ReportsService.GetITCReport(getITCReport).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Binds GetJobWorkPaymentReport; the service result reaches the client only in the JSON
        /// shape written by SerializeToJsonDefaultHeaderName.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetJobWorkPaymentReport")]
        public async Task<System.Net.Http.HttpResponseMessage> GetJobWorkPaymentReport([FromBody] GetJobWorkPaymentReport getJobWorkPaymentReport)
        {
            try
            {
                var response = await _ReportsService.GetJobWorkPaymentReport(getJobWorkPaymentReport).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetJobOutConsumedItem and the next action, GetJobOutConsumedMaterial, have separate
        /// request models and separate service methods, even though their routes differ by one
        /// word.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetJobOutConsumedItem")]
        public async Task<System.Net.Http.HttpResponseMessage> GetJobOutConsumedItem([FromBody] GetJobOutConsumedItem getJobOutConsumedItem)
        {
            try
            {
                var response = await _ReportsService.GetJobOutConsumedItem(getJobOutConsumedItem).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetJobOutConsumedMaterial")]
        public async Task<System.Net.Http.HttpResponseMessage> GetJobOutConsumedMaterial([FromBody] GetJobOutConsumedMaterial getJobOutConsumedMaterial)
        {
            try
            {
                var response = await _ReportsService.GetJobOutConsumedMaterial(getJobOutConsumedMaterial).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Forwards GetPendingJobWorkStatus unchanged; any selection of pending records happens
        /// inside the service.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPendingJobWorkStatus")]
        public async Task<System.Net.Http.HttpResponseMessage> GetPendingJobWorkStatus([FromBody] GetPendingJobWorkStatus getPendingJobWorkStatus)
        {
            try
            {
                var response = await _ReportsService.GetPendingJobWorkStatus(getPendingJobWorkStatus).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The request type GetSupplierEval does not match the route name, so its fields are shared
        /// with whatever else binds that type.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetSupplierJobOutPerformance")]
        public async Task<System.Net.Http.HttpResponseMessage> GetSupplierJobOutPerformance([FromBody] GetSupplierEval getSupplierEval)
        {
            try
            {
                var response = await _ReportsService.GetSupplierJobOutPerformance(getSupplierEval).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This route, GetAccountReceivableReport and GetAccountReceivableReportCustomrtWise all
        /// bind the same GetAccountReceivable model and differ only in the service method called. A
        /// field added to the model is sent to all three.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetAccountReceivable")]
        public async Task<System.Net.Http.HttpResponseMessage> GetAccountReceivable([FromBody] GetAccountReceivable getAccountReceivable)
        {
            try
            {
                var response = await _ReportsService.GetAccountReceivable(getAccountReceivable).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same input as GetAccountReceivable; only the service method, and so the shape of the
        /// result, differs.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetAccountReceivableReport")]
        public async Task<System.Net.Http.HttpResponseMessage> GetAccountReceivableReport([FromBody] GetAccountReceivable getAccountReceivable)
        {
            try
            {
                var response = await _ReportsService.GetAccountReceivableReport(getAccountReceivable).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The route keeps the spelling Customrt as written; clients and the service method use
        /// that exact name.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetAccountReceivableReportCustomrtWise")]
        public async Task<System.Net.Http.HttpResponseMessage> GetAccountReceivableReportCustomrtWise([FromBody] GetAccountReceivable getAccountReceivable)
        {
            try
            {
                var response = await _ReportsService.GetAccountReceivableReportCustomrtWise(getAccountReceivable).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The last action follows the same bind, call, round-trip and wrap sequence. Like the
        /// rest, it rethrows instead of building an error response.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetHeatNoCastingDispatchReport")]
        public async Task<System.Net.Http.HttpResponseMessage> GetHeatNoCastingDispatchReport([FromBody] GetHeatNoCastingDispatchReport getHeatNoCastingDispatchReport)
        {
            try
            {
                var response = await _ReportsService.GetHeatNoCastingDispatchReport(getHeatNoCastingDispatchReport).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

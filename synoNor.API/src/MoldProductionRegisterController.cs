/*
 * Exposes mold production register operations as authorized HTTP POST endpoints. Each endpoint
 * hands its request body unchanged to one method of an injected asynchronous service and wraps the
 * awaited result in a success response. Most actions first turn the service result into a JSON
 * string with an inherited helper, then parse it back into a dynamic Newtonsoft object before
 * wrapping it. Five actions wrap the raw service result instead. The controller keeps no state
 * besides the service reference, so actions are independent and can be called in any order, and
 * every action rethrows exceptions rather than building an error response itself.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Every action route is appended to this prefix, so FetchMoldQty is reached at
    /// api/{namespace}/MoldProduction/FetchMoldQty, with the {namespace} segment taken from the
    /// request URL; the authorization filter on the class applies to every action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/MoldProduction")]
    [CustomAuthorizationFilter]
    public class MoldProductionRegisterController : ControllerBase
    {
        /// <summary>
        /// The single collaborator that does all the work; it is assigned only in the constructor
        /// and read by every action, and the controller holds no per-request data beside it.
        /// </summary>
        private IMoldProductionRegisterServiceAsync _IMoldProductionRegisterServiceAsync;

        /// <summary>
        /// The service arrives through constructor injection, so the dependency resolver configured
        /// for Web API must be able to supply an IMoldProductionRegisterServiceAsync, or this
        /// controller cannot be created.
        /// </summary>
        public MoldProductionRegisterController(IMoldProductionRegisterServiceAsync iMoldProductionRegisterServiceAsync)
        {
            _IMoldProductionRegisterServiceAsync = iMoldProductionRegisterServiceAsync;
        }

        /// <summary>
        /// The body is bound from JSON to MoldProductionRegisterRequestContext; with an empty body
        /// Web API binds null, and that null is forwarded to the service without any check here, as
        /// in every action of this controller.
        /// </summary>
        [HttpPost, Route("FetchCastingNameAllDistinct")]
        public async Task<HttpResponseMessage> FetchCastingNameAllDistinct([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run without the captured ASP.NET
                // request context, so code placed after an await in these actions should not
                // depend on request-bound state.
                var response = await _IMoldProductionRegisterServiceAsync.FetchCastingNameAllDistinct(obj).ConfigureAwait(false);
                // Round trip: the service result becomes a JSON string through the base-class
                // helper, and DeserializeObject<dynamic> parses that string into a JToken (a
                // JObject for an object, a JArray for a list), which is what GetHttpResponse
                // receives instead of the service's own type.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // The status is always ResponseStatus.Success on this path, because a failing
                // service call throws before reaching this line and skips to the catch.
                return GetHttpResponse<dynamic>(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                // The catch only rethrows the caught exception object, so the failure leaves the
                // action and is handled by whatever Web API exception handling is configured.
                throw ex;
            }
        }

        /// <summary>
        /// Same shape as FetchCastingNameAllDistinct: forward the body, round-trip the result
        /// through JSON, and wrap it as a success.
        /// </summary>
        [HttpPost, Route("FetchMethodNo")]
        public async Task<HttpResponseMessage> FetchMethodNo([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMoldProductionRegisterServiceAsync.FetchMethodNo(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// FetchMoldboxName also uses the serialize-then-parse path, so the shape of its payload is
        /// whatever the helper's JSON string parses into.
        /// </summary>
        [HttpPost, Route("FetchMoldboxName")]
        public async Task<HttpResponseMessage> FetchMoldboxName([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMoldProductionRegisterServiceAsync.FetchMoldboxName(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The whole request context is forwarded; which of its fields matter for this lookup is
        /// decided inside the service, not here.
        /// </summary>
        [HttpPost, Route("HeatCodeByMoldingCastingHeatCode")]
        public async Task<HttpResponseMessage> HeatCodeByMoldingCastingHeatCode([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMoldProductionRegisterServiceAsync.HeatCodeByMoldingCastingHeatCode(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("LostFoamMoldLastProcess")]
        public async Task<HttpResponseMessage> LostFoamMoldLastProcess([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // LostFoamMoldLastProcess is one of the five actions that skip the JSON round
                // trip; the service result goes to GetHttpResponse as it is, so its serialization
                // is left to the response helper and the formatter.
                var response = await _IMoldProductionRegisterServiceAsync.LostFoamMoldLastProcess(obj).ConfigureAwait(false);

                return GetHttpResponse<dynamic>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchInspectionEntryReport")]
        public async Task<HttpResponseMessage> FetchInspectionEntryReport([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // The inspection report result is round-tripped through JSON like the other
                // list-style fetches before being wrapped.
                var response = await _IMoldProductionRegisterServiceAsync.FetchInspectionEntryReport(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("EditTimeCheckMoldingCastingHeatCodeEntry")]
        public async Task<HttpResponseMessage> EditTimeCheckMoldingCastingHeatCodeEntry([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // Whatever value the service returns is sent under ResponseStatus.Success, so any
                // outcome it encodes must be read from the payload by the caller.
                var response = await _IMoldProductionRegisterServiceAsync.EditTimeCheckMoldingCastingHeatCodeEntry(obj).ConfigureAwait(false);

                return GetHttpResponse<dynamic>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchMoldType")]
        public async Task<HttpResponseMessage> FetchMoldType([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // FetchMoldType follows the round-trip pattern unchanged.
                var response = await _IMoldProductionRegisterServiceAsync.FetchMoldType(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchMoldProductionEntryDeleteList")]
        public async Task<HttpResponseMessage> FetchMoldProductionEntryDeleteList([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // This fetch awaits the service and then round-trips the result through JSON
                // before wrapping it.
                var response = await _IMoldProductionRegisterServiceAsync.FetchMoldProductionEntryDeleteList(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("DeleteMoldingEntryDetails")]
        public async Task<HttpResponseMessage> DeleteMoldingEntryDetails([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // The controller performs no checks before forwarding to
                // DeleteMoldingEntryDetails, so any validation of the request must happen in the
                // service; the raw result is returned without the JSON round trip.
                var response = await _IMoldProductionRegisterServiceAsync.DeleteMoldingEntryDetails(obj).ConfigureAwait(false);

                return GetHttpResponse<dynamic>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchMoldingHelperDetails")]
        public async Task<HttpResponseMessage> FetchMoldingHelperDetails([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // Helper details are fetched and round-tripped through JSON, so the caller
                // receives a parsed JToken.
                var response = await _IMoldProductionRegisterServiceAsync.FetchMoldingHelperDetails(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetcheditlogMoldingEntry")]
        public async Task<HttpResponseMessage> FetcheditlogMoldingEntry([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // The edit-log fetch uses the same forward, serialize and parse sequence as the
                // other fetch actions.
                var response = await _IMoldProductionRegisterServiceAsync.FetcheditlogMoldingEntry(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchMoldingEntryTrans")]
        public async Task<HttpResponseMessage> FetchMoldingEntryTrans([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // FetchMoldingEntryTrans round-trips its result through JSON before wrapping it as
                // a success.
                var response = await _IMoldProductionRegisterServiceAsync.FetchMoldingEntryTrans(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchCastingCodeAllDistinct")]
        public async Task<HttpResponseMessage> FetchCastingCodeAllDistinct([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // Same pattern as FetchCastingNameAllDistinct, differing only in the service
                // method called.
                var response = await _IMoldProductionRegisterServiceAsync.FetchCastingCodeAllDistinct(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchMoldingEntryDetailsForRegister")]
        public async Task<HttpResponseMessage> FetchMoldingEntryDetailsForRegister([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // Register details are serialized and parsed back before wrapping, like the other
                // detail fetches.
                var response = await _IMoldProductionRegisterServiceAsync.FetchMoldingEntryDetailsForRegister(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchMoldQty")]
        public async Task<HttpResponseMessage> FetchMoldQty([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // FetchMoldQty and FetchPlanMasterIdByMolding return the service value directly;
                // if that value is a scalar, it reaches GetHttpResponse as that value and is not
                // wrapped in a JToken.
                var response = await _IMoldProductionRegisterServiceAsync.FetchMoldQty(obj).ConfigureAwait(false);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchPlanMasterIdByMolding")]
        public async Task<HttpResponseMessage> FetchPlanMasterIdByMolding([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // No round trip here either; the awaited value is passed straight to the response
                // helper.
                var response = await _IMoldProductionRegisterServiceAsync.FetchPlanMasterIdByMolding(obj).ConfigureAwait(false);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchCastingAllDetailsById")]
        public async Task<HttpResponseMessage> FetchCastingAllDetailsById([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // Casting details are round-tripped through JSON, so the payload is a parsed
                // JToken rather than the service's own object.
                var response = await _IMoldProductionRegisterServiceAsync.FetchCastingAllDetailsById(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchRejectionReasonForMolding")]
        public async Task<HttpResponseMessage> FetchRejectionReasonForMolding([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // Rejection reasons follow the round-trip pattern and are always reported with
                // ResponseStatus.Success when the call completes.
                var response = await _IMoldProductionRegisterServiceAsync.FetchRejectionReasonForMolding(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetShiftForMold")]
        public async Task<HttpResponseMessage> GetShiftForMold([FromBody]MoldProductionRegisterRequestContext obj)
        {
            try
            {
                // GetShiftForMold, the last action, follows the round-trip pattern; a new endpoint
                // here needs a matching service method and one of the two response shapes used
                // above.
                var response = await _IMoldProductionRegisterServiceAsync.GetShiftForMold(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<dynamic>(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}

/*
 * Exposes heat-property, batch, microstructure, spectro and chemical-analysis lookups, plus one
 * production update, as POST endpoints. Each endpoint hands a HeatPropertiesRequestContext body to
 * the injected IHeatPropertiesServiceAsync and wraps the result in an OK response. Every action
 * follows the same path: await the matching service method, then build the reply with the
 * GetHttpResponse helper inherited from ControllerBase. Most actions first turn the result into
 * JSON with SerializeToJsonDefaultHeaderName and parse it back with JsonConvert.DeserializeObject,
 * so the response carries an untyped JSON token tree. UpdateProductionDetailsByBatchID and
 * FetchChemicalAnalysisFormatted skip that round trip and pass the service result as it is. The
 * only state is the service reference set in the constructor and shared by all actions.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Web.Http;
using System.Threading.Tasks;
using synoNor.API.CustomAuthorization;
using DAL.Models.Request;
using synoNor.Servicie.Interface;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route parameter ahead of HeatPropertiesData, so each action URL
    /// takes the form api/&lt;value&gt;/HeatPropertiesData/&lt;route&gt;. CustomAuthorizationFilter
    /// on the class applies to every action below, and none of them adds or overrides a filter.
    /// </summary>
    [RoutePrefix("api/{namespace}/HeatPropertiesData"), CustomAuthorizationFilter]
    public class HeatPropertiesController : ControllerBase
    {
        /// <summary>
        /// Assigned only in the constructor and read by every action; it is not readonly, so
        /// nothing in the type itself prevents later reassignment.
        /// </summary>
        private IHeatPropertiesServiceAsync _HeatPropertiesService;

        /// <summary>
        /// The service comes from whatever resolver builds controllers; nothing checks it for null
        /// here, so a missing service surfaces only when an action first calls it.
        /// </summary>
        public HeatPropertiesController(IHeatPropertiesServiceAsync heatPropertiesService)
        {
            _HeatPropertiesService = heatPropertiesService;
        }

        /// <summary>
        /// Each action binds the whole request from the body; when the body is absent Web API binds
        /// null, and that null goes to the service with no check in this controller.
        /// </summary>
        [HttpPost, Route("FetchProductionDetailsByBatchID")]
        public async Task<HttpResponseMessage> FetchProductionDetailsByBatchID([FromBody()] HeatPropertiesRequestContext obj)
        {
            try
            {
               
                // ConfigureAwait(false) lets the continuation run off the request's
                // synchronization context, so code placed after the await in these actions should
                // not depend on that context. The awaited result is then serialized with the
                // inherited helper.
                var response = await _HeatPropertiesService.FetchProductionDetailsByBatchID(obj).ConfigureAwait(continueOnCapturedContext: false); string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // DeserializeObject without a type argument yields a Newtonsoft JSON token
                // (object, array or value) rather than the service's type, so the client receives
                // whatever shape the helper's JSON had; this path always reports OK.
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // Any exception from the service call, serialization or parsing leaves the action
                // through this rethrow; no error response is built in this controller, so the
                // failure status is decided further up the pipeline.
                throw ex;
            }
        }

        [HttpPost, Route("FetchHeatRecord")]
        public async Task<HttpResponseMessage> FetchHeatRecord([FromBody()] HeatPropertiesRequestContext obj)
        {
            try
            {
                
                // Same await, serialize and reparse sequence as FetchProductionDetailsByBatchID;
                // only the service method differs.
                var response = await _HeatPropertiesService.FetchHeatRecord(obj).ConfigureAwait(continueOnCapturedContext: false); string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("GetHeatCodeHeatPropertiesEntryRegister")]
        public async Task<HttpResponseMessage> GetHeatCodeHeatPropertiesEntryRegister([FromBody()] HeatPropertiesRequestContext obj)
        {
            try
            {
                
                var response = await _HeatPropertiesService.GetHeatCodeHeatPropertiesEntryRegister(obj).ConfigureAwait(continueOnCapturedContext: false); string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchCastingCodeBatchNo")]
        public async Task<HttpResponseMessage> FetchCastingCodeBatchNo([FromBody()] HeatPropertiesRequestContext obj)
        {
            try
            {
               
                var response = await _HeatPropertiesService.FetchCastingCodeBatchNo(obj).ConfigureAwait(continueOnCapturedContext: false); string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchAvgHeatTime")]
        public async Task<HttpResponseMessage> FetchAvgHeatTime([FromBody()] HeatPropertiesRequestContext obj)
        {
            try
            {
               
                // Follows the same round trip, so a service returning null is serialized by the
                // helper and parsed back before being sent with OK.
                var response = await _HeatPropertiesService.FetchAvgHeatTime(obj).ConfigureAwait(continueOnCapturedContext: false); string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchGradeFromBatchID")]
        public async Task<HttpResponseMessage> FetchGradeFromBatchID([FromBody()] HeatPropertiesRequestContext obj)
        {
            try
            {
                
                var response = await _HeatPropertiesService.FetchGradeFromBatchID(obj).ConfigureAwait(continueOnCapturedContext: false); string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchChargeEquationWithEquation")]
        public async Task<HttpResponseMessage> FetchChargeEquationWithEquation([FromBody()] HeatPropertiesRequestContext obj)
        {
            try
            {
                
                var response = await _HeatPropertiesService.FetchChargeEquationWithEquation(obj).ConfigureAwait(continueOnCapturedContext: false); string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("UpdateProductionDetailsByBatchID")]
        public async Task<HttpResponseMessage> UpdateProductionDetailsByBatchID([FromBody()] HeatPropertiesRequestContext obj)
        {
            try
            {
                // Unlike the fetch actions, the update result skips the JSON round trip and goes
                // to GetHttpResponse<object> unchanged, leaving its serialization to the response
                // helper and formatter.
                var response = await _HeatPropertiesService.UpdateProductionDetailsByBatchID(obj).ConfigureAwait(false);               
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.OK,  response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This action and the ones after it repeat the serialize-and-reparse pattern, differing
        /// only in route and service call, until FetchChemicalAnalysisFormatted.
        /// </summary>
        [HttpPost, Route("FetchMicroStructureElementDetails")]
        public async Task<HttpResponseMessage> FetchMicroStructureElementDetails([FromBody()] HeatPropertiesRequestContext obj)
        {
            try
            {
                var response = await _HeatPropertiesService.FetchMicroStructureElementDetails(obj).ConfigureAwait(continueOnCapturedContext: false); string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Clients reach this action through the route GetMinMaxpropertyOfMicrostructure; with
        /// attribute routing the C# method name plays no part in the URL, so renaming the method
        /// changes no endpoint.
        /// </summary>
        [HttpPost, Route("GetMinMaxpropertyOfMicrostructure")]
        public async Task<HttpResponseMessage> FetchMicroStructGetMinMaxpropertyOfMicrostructureureElementDetails([FromBody()] HeatPropertiesRequestContext obj)
        {
            try
            {
                var response = await _HeatPropertiesService.GetMinMaxpropertyOfMicrostructure(obj).ConfigureAwait(continueOnCapturedContext: false); string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost, Route("FetchSpectroMechanicalDetails")]
        public async Task<HttpResponseMessage> FetchSpectroMechanicalDetails([FromBody()] HeatPropertiesRequestContext obj)
        {
            try
            {
                var response = await _HeatPropertiesService.FetchSpectroMechanicalDetails(obj).ConfigureAwait(continueOnCapturedContext: false); string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchSpectroDetails")]
        public async Task<HttpResponseMessage> FetchSpectroDetails([FromBody()] HeatPropertiesRequestContext obj)
        {
            try
            {
                var response = await _HeatPropertiesService.FetchSpectroDetails(obj).ConfigureAwait(continueOnCapturedContext: false); string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchSpectroDetailsFormatted")]
        public async Task<HttpResponseMessage> FetchSpectroDetailsFormatted([FromBody()] HeatPropertiesRequestContext obj)
        {
            try
            {
                // The Formatted variants call their own service methods but are handled here
                // exactly like the unformatted ones, including the JSON round trip.
                var response = await _HeatPropertiesService.FetchSpectroDetailsFormatted(obj).ConfigureAwait(continueOnCapturedContext: false); string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchSpectroMechanicalDetailsFormatted")]
        public async Task<HttpResponseMessage> FetchSpectroMechanicalDetailsFormatted([FromBody()] HeatPropertiesRequestContext obj)
        {
            try
            {
                var response = await _HeatPropertiesService.FetchSpectroMechanicalDetailsFormatted(obj).ConfigureAwait(continueOnCapturedContext: false); string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost, Route("FetchChemicalAnalysisFormatted")]
        public async Task<HttpResponseMessage> FetchChemicalAnalysisFormatted([FromBody()] HeatPropertiesRequestContext obj)
        {
            try
            {
                // Like the update action, this result skips the serialize-and-reparse step, so its
                // JSON comes from the response helper rather than from
                // SerializeToJsonDefaultHeaderName.
                var response = await _HeatPropertiesService.FetchChemicalAnalysisFormatted(obj).ConfigureAwait(false);
                // Called without an explicit type argument, whereas the update action names
                // GetHttpResponse<object>; the typed result is passed through as the response
                // content.
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

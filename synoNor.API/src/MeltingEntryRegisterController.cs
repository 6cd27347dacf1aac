/*
 * Exposes the melting-entry register operations as HTTP endpoints. Each action passes its
 * MeltingRegisterRequestContext body to the injected service and wraps the awaited result in a
 * success response. The service reference set in the constructor is the only state, and every
 * action shares it. The file uses two error policies. The five actions that run the JSON round
 * trip through SerializeToJsonDefaultHeaderName and JsonConvert.DeserializeObject catch exceptions
 * and return an error response with the exception message. The seven that pass the service result
 * straight through rethrow instead. Depending on the endpoint, a caller sees a failure either as
 * an error-status payload or as an unhandled exception.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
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
    /// This uses the same {namespace} placeholder as the heat-treatment controller. Route names
    /// such as GetTotalRecords appear in both controllers but stay distinct because the prefixes
    /// differ. The authorization filter covers every action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/MeltingEntry")]
    [CustomAuthorizationFilter]
    public class MeltingEntryRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned once through constructor injection and then only read by the actions.
        /// </summary>
        private IMeltingEntryRegisterServiceAsync _IMeltingEntryRegisterServiceAsync;
        public MeltingEntryRegisterController(IMeltingEntryRegisterServiceAsync MeltingEntryRegisterServiceAsync)
        {
            _IMeltingEntryRegisterServiceAsync = MeltingEntryRegisterServiceAsync;
        }

        /// <summary>
        /// Every action in this controller is a POST that binds the same request model from the
        /// body, so one model carries the inputs for all operations.
        /// </summary>
        [HttpPost, Route("GetDataForRegisterMelting")]
        public async Task<HttpResponseMessage> GetDataForRegisterMelting([FromBody] MeltingRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run without the captured request
                // context, which the remaining lines do not need.
                var response = await _IMeltingEntryRegisterServiceAsync.GetDataForRegisterMelting(obj).ConfigureAwait(false);
                // Serializing and then deserializing without a target type yields a Newtonsoft
                // token tree, so the response keeps the property names produced by
                // SerializeToJsonDefaultHeaderName.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // The error response carries only ex.Message with a null payload. The explicit
                // <object> type argument is needed because a bare null gives the compiler no type
                // to infer for the generic parameter. The exception itself goes no further.
                return GetHttpResponse<object>(ResponseStatus.Error, null, ex.Message);
            }
        }
        /// <summary>
        /// This action does no JSON round trip and builds no error response: the count goes out as
        /// returned, and a failure is rethrown.
        /// </summary>
        [HttpPost, Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody] MeltingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMeltingEntryRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                // Rethrowing leaves this failure to whatever handles exceptions above the
                // controller.
                throw ex;
            }
        }

        /// <summary>
        /// It uses the same round trip and caught-error response as GetDataForRegisterMelting.
        /// </summary>
        [HttpPost, Route("GetImageByIntId")]
        public async Task<HttpResponseMessage> GetImageByIntId([FromBody] MeltingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMeltingEntryRegisterServiceAsync.GetImageByIntId(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                return GetHttpResponse<object>(ResponseStatus.Error, null, ex.Message);
            }
        }

        /// <summary>
        /// Download data goes through the same round trip, and a failure yields an error response
        /// rather than an exception.
        /// </summary>
        [HttpPost, Route("MeltingDetailDownload")]
        public async Task<HttpResponseMessage> MeltingDetailDownload([FromBody] MeltingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMeltingEntryRegisterServiceAsync.MeltingDetailDownload(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                return GetHttpResponse<object>(ResponseStatus.Error, null, ex.Message);
            }

        }
        /// <summary>
        /// The service result is returned directly, and any failure is rethrown; the fetch, check
        /// and delete actions below follow this same pattern.
        /// </summary>
        [HttpPost, Route("FetchConsumptionDataProductionMeltingForPouring")]
        public async Task<HttpResponseMessage> FetchConsumptionDataProductionMeltingForPouring([FromBody] MeltingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMeltingEntryRegisterServiceAsync.FetchConsumptionDataProductionMeltingForPouring(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost, Route("FetchPatternCodeAsync")]
        public async Task<HttpResponseMessage> FetchPatternCodeAsync([FromBody] MeltingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMeltingEntryRegisterServiceAsync.FetchPatternCodeAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This goes back to the round-trip pattern, so a failure here becomes an error response
        /// carrying the exception message.
        /// </summary>
        [HttpPost, Route("GetProductionDetailsSandExcelAsync")]
        public async Task<HttpResponseMessage> GetProductionDetailsSandExcelAsync([FromBody] MeltingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMeltingEntryRegisterServiceAsync.GetProductionDetailsSandExcelAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                return GetHttpResponse<object>(ResponseStatus.Error, null, ex.Message);
            }
        }

        /// <summary>
        /// It uses the same round trip and caught-error response as the other list-style actions
        /// above.
        /// </summary>
        [HttpPost, Route("GeteditlogMeltingEntryAsync")]
        public async Task<HttpResponseMessage> GeteditlogMeltingEntryAsync([FromBody] MeltingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMeltingEntryRegisterServiceAsync.GeteditlogMeltingEntryAsync(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                return GetHttpResponse<object>(ResponseStatus.Error, null, ex.Message);
            }
        }

        /// <summary>
        /// The check result is returned as the service produced it, without reshaping, and an
        /// exception propagates.
        /// </summary>
        [HttpPost, Route("CheckPhysicalStockUpdateAsync")]
        public async Task<HttpResponseMessage> CheckPhysicalStockUpdateAsync([FromBody] MeltingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMeltingEntryRegisterServiceAsync.CheckPhysicalStockUpdateAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The delete is sent as a POST with the shared request model, and its result is returned
        /// unchanged. Unlike the round-trip actions, an exception here is rethrown rather than
        /// turned into an error response.
        /// </summary>
        [HttpPost, Route("DeleteProductionSandAsync")]
        public async Task<HttpResponseMessage> DeleteProductionSandAsync([FromBody] MeltingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMeltingEntryRegisterServiceAsync.DeleteProductionSandAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same direct-return pattern: the service result is the payload, and any exception is
        /// rethrown.
        /// </summary>
        [HttpPost, Route("CheckStockAsync")]
        public async Task<HttpResponseMessage> CheckStockAsync([FromBody] MeltingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMeltingEntryRegisterServiceAsync.CheckStockAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This is the last check action; it follows the direct-return, rethrow pattern of the ones
        /// above it.
        /// </summary>
        [HttpPost, Route("CheckMakePouringForMeltingAsync")]
        public async Task<HttpResponseMessage> CheckMakePouringForMeltingAsync([FromBody] MeltingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMeltingEntryRegisterServiceAsync.CheckMakePouringForMeltingAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

/*
 * Exposes the molding rejection register as Web API endpoints guarded by the custom authorization
 * filter. Each action forwards a MoldingRegisterRegisterRequestContext to
 * IMoldingRejectionRegisterServiceAsync and returns the result with an Ok status. Thirteen of the
 * fourteen actions are POST with the request in the body; GetSandType is a GET that takes no
 * input. Lookup and detail results pass through a serialize-then-parse step, and the counts and
 * the delete result are returned as plain integers. InsertAssemblyDetail hands its result straight
 * to GetHttpResponse. The injected service is the only shared state, and no action depends on
 * another having run first.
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
    /// {namespace} is a route placeholder that accepts any value and is not bound by any action.
    /// The filter attribute runs for every action in the class.
    /// </summary>
    [RoutePrefix("api/{namespace}/MoldingRejection")]
    [CustomAuthorizationFilter]
    public class MoldingRejectionRegisterController : ControllerBase

    {
        /// <summary>
        /// Service behind every action; it is set once in the constructor and never checked for
        /// null.
        /// </summary>
        private IMoldingRejectionRegisterServiceAsync _moldingRejectionRegisterServiceAsync;
        /// <summary>
        /// The dependency resolver must supply an implementation, since this is the only
        /// constructor.
        /// </summary>
        public MoldingRejectionRegisterController(IMoldingRejectionRegisterServiceAsync moldingRejectionRegisterServiceAsync)
        {
            _moldingRejectionRegisterServiceAsync = moldingRejectionRegisterServiceAsync;
        }
        /// <summary>
        /// Casting-name lookup for the molding register. A missing body binds obj as null, which is
        /// passed on without validation.
        /// </summary>
        [HttpPost]
        [Route("GetCastingName")]
        public async Task<HttpResponseMessage> GetCastingName([FromBody] MoldingRegisterRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) means the continuation does not resume on the request
                // context, and the steps that follow use only the result and base helpers.
                // SerializeToJsonDefaultHeaderName produces a JSON string, and
                // DeserializeObject<object> parses it into a Newtonsoft token tree. As a result,
                // the response body reflects that helper's output shape rather than the service's
                // own type.
                var response = await _moldingRejectionRegisterServiceAsync.GetCastingName(obj).ConfigureAwait(false); { }

                //return dynamic type with specified json header and status code

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                //returns json response with status code

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrowing hands the exception to the Web API pipeline; this controller builds
                // no error response itself.
                throw ex;
            }
        }
        /// <summary>
        /// Casting-code lookup with the same request and response flow as GetCastingName.
        /// </summary>
        [HttpPost]
        [Route("GetCastingCode")]
        public async Task<HttpResponseMessage> GetCastingCode([FromBody] MoldingRegisterRegisterRequestContext obj)
        {
            try
            {
                var response = await _moldingRejectionRegisterServiceAsync.GetCastingCode(obj).ConfigureAwait(false); { }

                //return dynamic type with specified json header and status code

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                //returns json response with status code

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Pattern-code lookup, round-tripped through JSON like the other lookups.
        /// </summary>
        [HttpPost]
        [Route("GetPatternCode")]
        public async Task<HttpResponseMessage> GetPatternCode([FromBody] MoldingRegisterRegisterRequestContext obj)
        {
            try
            {
                var response = await _moldingRejectionRegisterServiceAsync.GetPatternCode(obj).ConfigureAwait(false); { }

                //return dynamic type with specified json header and status code

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                //returns json response with status code

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This is the only GET here. It binds nothing from the request, so the service call
        /// carries no request object.
        /// </summary>
        [HttpGet]
        [Route("GetSandType")]
        public async Task<HttpResponseMessage> GetSandType()
        {
            try
            {
                // The result gets the same serialize-and-parse treatment as the POST lookups, so
                // callers see the same response shape.
                var response = await _moldingRejectionRegisterServiceAsync.GetSandType().ConfigureAwait(false); { }

                //return dynamic type with specified json header and status code

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                //returns json response with status code

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Main detail query for the register, filtered by the request body.
        /// </summary>
        [HttpPost]
        [Route("GetMoldingRejectionDetails")]
        public async Task<HttpResponseMessage> GetMoldingRejectionDetails([FromBody] MoldingRegisterRegisterRequestContext obj)
        {
            try
            {
                var response = await _moldingRejectionRegisterServiceAsync.GetMoldingRejectionDetails(obj).ConfigureAwait(false); { }

                //return dynamic type with specified json header and status code

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                //returns json response with status code

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Accepts the same request type as GetMoldingRejectionDetails, so one filter serves both
        /// the rows and their total.
        /// </summary>
        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody] MoldingRegisterRegisterRequestContext obj)
        {
            try
            {
                // The count skips the round trip and is boxed into object for GetHttpResponse.
                int response = await _moldingRejectionRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);

                //returns json response with status code

                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns rejection details keyed by heat code. The flow is identical to the other detail
        /// queries; only the service method differs.
        /// </summary>
        [HttpPost]
        [Route("GetHeatCodeRejectionDetails")]
        public async Task<HttpResponseMessage> GetHeatCodeRejectionDetails([FromBody] MoldingRegisterRegisterRequestContext obj)
        {
            try
            {
                var response = await _moldingRejectionRegisterServiceAsync.GetHeatCodeRejectionDetails(obj).ConfigureAwait(false); { }

                //return dynamic type with specified json header and status code

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                //returns json response with status code

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Assembly detail query for the grid view, using the round-trip response path.
        /// </summary>
        [HttpPost]
        [Route("GetAssemblyDetail")]
        public async Task<HttpResponseMessage> GetAssemblyDetail([FromBody] MoldingRegisterRegisterRequestContext obj)
        {
            try
            {
                var response = await _moldingRejectionRegisterServiceAsync.GetAssemblyDetail(obj).ConfigureAwait(false); { }

                //return dynamic type with specified json header and status code

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                //returns json response with status code

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A separate assembly query exposed for a popup view. Request and response handling match
        /// GetAssemblyDetail, so any difference in the data comes from the service.
        /// </summary>
        [HttpPost]
        [Route("GetAssemblyDetailforPopup")]
        public async Task<HttpResponseMessage> GetAssemblyDetailforPopup([FromBody] MoldingRegisterRegisterRequestContext obj)
        {
            try
            {
                var response = await _moldingRejectionRegisterServiceAsync.GetAssemblyDetailforPopup(obj).ConfigureAwait(false); { }
                //return dynamic type with specified json header and status code


                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                //returns json response with status code

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This is the write path for assembly details. Its result is passed straight to
        /// GetHttpResponse without the JSON round trip.
        /// </summary>
        [HttpPost]
        [Route("InsertAssemblyDetail")]
        public async Task<HttpResponseMessage> InsertAssemblyDetail([FromBody] MoldingRegisterRegisterRequestContext obj)
        {
            try
            {
                // GetHttpResponse infers its type argument from the service's return type here,
                // unlike the integer endpoints, which pass object explicitly.
                var response = await _moldingRejectionRegisterServiceAsync.InsertAssemblyDetail(obj).ConfigureAwait(false); { }

                //returns json response with status code

                return GetHttpResponse(ResponseStatus.Ok, response);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Cavity detail rows for the filter in the body.
        /// </summary>
        [HttpPost]
        [Route("GetCavityDetails")]
        public async Task<HttpResponseMessage> GetCavityDetails([FromBody] MoldingRegisterRegisterRequestContext obj)
        {
            try
            {
                var response = await _moldingRejectionRegisterServiceAsync.GetCavityDetails(obj).ConfigureAwait(false); { }
                //return dynamic type with specified json header and status code


                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                //returns json response with status code

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Total for the same request type that GetCavityDetails takes.
        /// </summary>
        [HttpPost]
        [Route("GetTotalCavityDetails")]
        public async Task<HttpResponseMessage> GetTotalCavityDetails([FromBody] MoldingRegisterRegisterRequestContext obj)
        {
            try
            {
                // The count is returned directly as a boxed int; the controller does not interpret
                // it.
                int response = await _moldingRejectionRegisterServiceAsync.GetTotalCavityDetails(obj).ConfigureAwait(false);

                //returns json response with status code

                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The delete result comes back as an int from the service. The controller does not turn a
        /// zero into a not-found or error status, so callers must check the number themselves.
        /// </summary>
        [HttpPost]
        [Route("DeleteCavityDetails")]
        public async Task<HttpResponseMessage> DeleteCavityDetails([FromBody] MoldingRegisterRegisterRequestContext obj)
        {
            try
            {
                int response = await _moldingRejectionRegisterServiceAsync.DeleteCavityDetails(obj).ConfigureAwait(false);

                //returns json response with status code

                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Uses POST like GetCavityDetails and returns the same round-tripped JSON. This action
        /// builds no file or download headers.
        /// </summary>
        [HttpPost]
        [Route("GetCavityDetailsDownLoad")]
        public async Task<HttpResponseMessage> GetCavityDetailsDownLoad([FromBody] MoldingRegisterRegisterRequestContext obj)
        {
            try
            {
                var response = await _moldingRejectionRegisterServiceAsync.GetCavityDetailsDownLoad(obj).ConfigureAwait(false); { }
                //return dynamic type with specified json header and status code


                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                //returns json response with status code

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Any failure, including one while building the download data, is rethrown to the
                // pipeline like the other actions.
                throw ex;
            }
        }
    }
}

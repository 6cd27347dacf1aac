/*
 * Exposes the casting on-hold register as Web API endpoints guarded by the custom authorization
 * filter. Each of the eight POST actions forwards the request object to
 * ICastingOnHoldRegisterServiceAsync and wraps the result in an Ok response. Lookup and data
 * results go through a serialize-then-parse step before being returned, while count and update
 * results are returned as plain integers. The injected service is the only state the actions
 * share, and no action relies on another having run first. Exceptions from the service are
 * rethrown so the Web API pipeline handles them.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.Common.Models.Response;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route placeholder, so any value in that position matches; no
    /// action here takes it as a parameter. The filter attribute applies to every action in the
    /// class.
    /// </summary>
    [RoutePrefix("api/{namespace}/CastingOnHold")]
    [CustomAuthorizationFilter]
    public class CastingOnHoldRegisterController : ControllerBase

    {
        /// <summary>
        /// Service used by every action; it is assigned only in the constructor and never checked
        /// for null.
        /// </summary>
        private ICastingOnHoldRegisterServiceAsync _ICastingOnHoldRegisterServiceAsync;
        public CastingOnHoldRegisterController(ICastingOnHoldRegisterServiceAsync castingOnHoldRegisterServiceAsync)
        {
            _ICastingOnHoldRegisterServiceAsync = castingOnHoldRegisterServiceAsync;
        }
        /// <summary>
        /// Fetches rejection rows for the filter in the body. A missing body binds obj as null, and
        /// the controller passes it to the service without validation.
        /// </summary>
        [HttpPost]
        [Route("GetRejectionData")]
        public async Task<HttpResponseMessage> GetRejectionData([FromBody] CastingOnHoldRegisterRequestContext obj)
        {
            try
            {
                // After ConfigureAwait(false), the rest of the method continues without the
                // captured request context and uses only the result and base-class helpers. The
                // result is written to a JSON string by SerializeToJsonDefaultHeaderName and
                // parsed back with DeserializeObject<object>, so GetHttpResponse receives the
                // token tree that helper produced rather than the service's own type.
                var response = await _ICastingOnHoldRegisterServiceAsync.GetRejectionData(obj).ConfigureAwait(false); { }
                //return dynamic type with specified json header and status code


                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                //returns json response with status code

                return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrowing passes the failure on to the Web API pipeline; this controller builds
                // no error body of its own.
                throw ex;
            }
        }    
        /// <summary>
        /// Takes the same request type as GetRejectionData, so a client can send one filter to get
        /// both the rows and their count.
        /// </summary>
        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody] CastingOnHoldRegisterRequestContext obj)
        {
            try
            {
                // The int skips the JSON round trip and is boxed into object for GetHttpResponse.
                int response = await _ICastingOnHoldRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);

                //returns json response with status code

                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Casting-name lookup, driven by the same request object and using the same round trip.
        /// </summary>
        [HttpPost]
        [Route("GetCastingName")]
        public async Task<HttpResponseMessage> GetCastingName([FromBody] CastingOnHoldRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingOnHoldRegisterServiceAsync.GetCastingName(obj).ConfigureAwait(false); { }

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
        /// Casting-code lookup with the same request and response handling as GetCastingName.
        /// </summary>
        [HttpPost]
        [Route("GetCastingCode")]
        public async Task<HttpResponseMessage> GetCastingCode([FromBody] CastingOnHoldRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingOnHoldRegisterServiceAsync.GetCastingCode(obj).ConfigureAwait(false); { }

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
        /// Heat-number lookup for rejections; only the service method differs from the other
        /// lookups.
        /// </summary>
        [HttpPost]
        [Route("GetRejectionHeatNo")]
        public async Task<HttpResponseMessage> GetRejectionHeatNo([FromBody] CastingOnHoldRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingOnHoldRegisterServiceAsync.GetRejectionHeatNo(obj).ConfigureAwait(false); { }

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
        [HttpPost]
        [Route("GetHeatCode")]
        public async Task<HttpResponseMessage> GetHeatCode([FromBody] CastingOnHoldRegisterRequestContext obj)
        {
            try
            {
                // Here the braces after the await wrap the serialization and return. That block
                // always runs, so the flow is the same as in the other lookups.
                var response = await _ICastingOnHoldRegisterServiceAsync.GetHeatCode(obj).ConfigureAwait(false);
                {
                    var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                    //returns json response with status code

                    return GetHttpResponse(ResponseStatus.Ok, JsonConvert.DeserializeObject<object>(jsonResponse));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }       
        /// <summary>
        /// Job-out number and date lookup, handled like the other round-tripped results.
        /// </summary>
        [HttpPost]
        [Route("GetJobOutNumberDate")]
        public async Task<HttpResponseMessage> GetJobOutNumberDate([FromBody] CastingOnHoldRegisterRequestContext obj)
        {
            try
            {
                var response = await _ICastingOnHoldRegisterServiceAsync.GetJobOutNumberDate(obj).ConfigureAwait(false); { }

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
        /// The body is bound to the request object by the configured media-type formatters; this
        /// action does not read any multipart stream.
        /// </summary>
        [HttpPost]
        [Route("UpdateCastingRejFileUpload")]
        public async Task<HttpResponseMessage> UpdateCastingRejFileUpload([FromBody] CastingOnHoldRegisterRequestContext obj)
        {
            try
            {
                // The service's integer result is returned unchanged. A value of zero is not
                // turned into an error status, so the caller must interpret the number.
                int response = await _ICastingOnHoldRegisterServiceAsync.UpdateCastingRejFileUpload(obj).ConfigureAwait(false);

                //returns json response with status code

                return GetHttpResponse<object>(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

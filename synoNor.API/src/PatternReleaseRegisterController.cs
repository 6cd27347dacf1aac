/*
 * Exposes pattern release and issue register lookups over HTTP, passing each request context to
 * IPatternReleaseRegisterServiceAsync. Each result is returned through the base class's
 * GetHttpResponse with ResponseStatus.Success. Most results are serialized with
 * SerializeToJsonDefaultHeaderName and parsed back into a Newtonsoft token tree, so the response
 * keeps that helper's property naming. GetTotalPatternReleaseDeails passes its result unchanged.
 * GetIssueTo is the only GET action and takes no input; the actions share only the service
 * reference set in the constructor.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} route placeholder is part of every action's path, and the authorization
    /// filter here covers all actions in the class.
    /// </summary>
    [RoutePrefix("api/{namespace}/PatternReleaseRegister")]
    [CustomAuthorizationFilter]
    public class PatternReleaseRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned only in the constructor and shared by all actions; there is no null check, so a
        /// missing service fails at the first call.
        /// </summary>
        private synoNor.Servicie.Interface.IPatternReleaseRegisterServiceAsync _IPatternReleaseRegisterServiceAsync;

        public PatternReleaseRegisterController(synoNor.Servicie.Interface.IPatternReleaseRegisterServiceAsync patternReleaseRegisterServiceAsync)
        {
            _IPatternReleaseRegisterServiceAsync = patternReleaseRegisterServiceAsync;
        }

        /// <summary>
        /// it is used to Get PatternReleaseReegister
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetPatternCodeInRegister")]
        public async Task<HttpResponseMessage> GetPatternCodeInRegister([FromBody] PatternReleaseRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) means the remainder may run without the ASP.NET request
                // context. obj comes from the body via [FromBody] and is forwarded without any
                // check, including when the body is empty.
                var response = await _IPatternReleaseRegisterServiceAsync.GetPatternCodeInRegister(obj).ConfigureAwait(false);
                // Serializing with the helper fixes the property naming used in the response
                // before it is parsed back.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Parsing to object yields a JObject, JArray or JValue, so GetHttpResponse
                // receives the helper's JSON shape rather than the service's CLR type.
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Nothing is caught for handling. Service or serialization failures leave through
                // this rethrow to the Web API pipeline.
                throw ex;
            }
        }

        /// <summary>
        /// it is used to Get Pattern Issue Code
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]  
        [Route("GetPatternIssueCode")]
        public async Task<HttpResponseMessage> GetPatternIssueCode([FromBody] PatternReleaseRegisterRequestContext obj)
        {
            try
            {
                // Same flow as GetPatternCodeInRegister: forward the context, reshape through the
                // helper, wrap as success.
                var response = await _IPatternReleaseRegisterServiceAsync.GetPatternIssueCode(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// it is used to Get Issue To
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("GetIssueTo")]
        public async Task<HttpResponseMessage> GetIssueTo()
        {
            try
            {
                // No request data reaches the service here, so the result depends on nothing sent
                // by the caller.
                var response = await _IPatternReleaseRegisterServiceAsync.GetIssueTo().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// it is used to Get Pattern Release Deails
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetPatternReleaseDeails")]
        public async Task<HttpResponseMessage> GetPatternReleaseDeails([FromBody] PatternReleaseRegisterRequestContext obj)
        {
            try
            {
                // The detail rows go through the JSON round trip, while the matching total in
                // GetTotalPatternReleaseDeails does not.
                var response = await _IPatternReleaseRegisterServiceAsync.GetPatternReleaseDeails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// it is used to Get Total Pattern Release Deails
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetTotalPatternReleaseDeails")]
        public async Task<HttpResponseMessage> GetTotalPatternReleaseDeails([FromBody] PatternReleaseRegisterRequestContext obj)
        {
            try
            {
                // The total is handed to GetHttpResponse exactly as returned, skipping the
                // serialize-and-parse step. Its output therefore follows GetHttpResponse alone
                // rather than the helper's naming.
                var response = await _IPatternReleaseRegisterServiceAsync.GetTotalPatternReleaseDeails(obj).ConfigureAwait(false);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// it is used to Get Pattern Issue Details
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetPatternIssueDetails")]
        public async Task<HttpResponseMessage> GetPatternIssueDetails([FromBody] PatternReleaseRegisterRequestContext obj)
        {
            try
            {
                // Same call, round trip and success wrapping as the other issue lookups.
                var response = await _IPatternReleaseRegisterServiceAsync.GetPatternIssueDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// it is used to Get Core Box Issue Details
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetCoreBoxIssueDetails")]
        public async Task<HttpResponseMessage> GetCoreBoxIssueDetails([FromBody] PatternReleaseRegisterRequestContext obj)
        {
            try
            {
                // Core box issue details use the same request context type and the same reshaping
                // as pattern issue details.
                var response = await _IPatternReleaseRegisterServiceAsync.GetCoreBoxIssueDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// it is used to Get Pattern Issue Reports
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetPatternIssueReports")]
        public async Task<HttpResponseMessage> GetPatternIssueReports([FromBody] PatternReleaseRegisterRequestContext obj)
        {
            try
            {
                // Report data is returned as a JSON body through the success wrapper, not as a
                // file.
                var response = await _IPatternReleaseRegisterServiceAsync.GetPatternIssueReports(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetPatternIssueDataForDownload
        /// Param name = "PatternReleaseRegisterRequestContext"
        /// ThrowException = yes
        /// Created Date = 26/01/2019
        /// </summary>
        /// <returns>httpResponseMessage</returns>
        [HttpPost]
        [Route("GetPatternIssueDataForDownload")]
        public async Task<HttpResponseMessage> GetPatternIssueDataForDownload([FromBody] PatternReleaseRegisterRequestContext obj)
        {
            try
            {
                // The download data is reshaped to the helper's JSON naming and returned in the
                // body; no file response is built.
                var response = await _IPatternReleaseRegisterServiceAsync.GetPatternIssueDataForDownload(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrown without building a response, like every other action in this
                // controller.
                throw ex;
            }
        }

       
    }
}

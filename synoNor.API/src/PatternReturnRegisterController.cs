/*
 * Exposes the pattern return register as six POST endpoints. Each takes a
 * PatternReturnRegisterRequestContext from the body and forwards it to the matching method of the
 * injected pattern return service. Five of them return rows: the dynamic result is serialized with
 * the base class helper, parsed back into a Newtonsoft token, and wrapped in an OK response.
 * GetTotalPatternReturnData instead returns the service's integer unchanged. GetPatternReturnData,
 * GetTotalPatternReturnData and GetPatternReturnDataDownload share one request type, so a single
 * request object can drive the list, its count and its download.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Repository;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Collections.Generic;
using System.Web.Http;
using DAL.Models.Request;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// For example, GetPatternCode answers at api/{namespace}/PatternReturnRegister/GetPatternCode,
    /// with the {namespace} segment taken as a route value.
    /// </summary>
    [RoutePrefix("api/{namespace}/PatternReturnRegister")]
    [CustomAuthorizationFilter]
    public class PatternReturnRegisterController : ControllerBase
    {
        IPatternReturnRegisterServiceAsync _IPatternReturnRegisterServiceAsync;
        /// <summary>
        /// There is no parameterless constructor, so Web API can build this controller only through
        /// a dependency resolver that supplies IPatternReturnRegisterServiceAsync.
        /// </summary>
        public PatternReturnRegisterController(IPatternReturnRegisterServiceAsync patternReturnRegisterServiceAsync)
        {
            _IPatternReturnRegisterServiceAsync = patternReturnRegisterServiceAsync;
        }

        #region PatternReturnRegister

        [HttpPost]
        [Route("GetAllReturnCode")]
        public async Task<HttpResponseMessage> GetAllReturnCode([FromBody] PatternReturnRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<dynamic> response = await _IPatternReturnRegisterServiceAsync.GetAllReturnCode(obj).ConfigureAwait(false);

                // An empty result from the service still reaches this step and yields an OK
                // response whose body is whatever the helper writes for no rows.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetPatternCode")]
        public async Task<HttpResponseMessage> GetPatternCode([FromBody] PatternReturnRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<dynamic> response = await _IPatternReturnRegisterServiceAsync.GetPatternCode(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetIssueCode")]
        public async Task<HttpResponseMessage> GetIssueCode([FromBody] PatternReturnRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<dynamic> response = await _IPatternReturnRegisterServiceAsync.GetIssueCode(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetPatternReturnData")]
        public async Task<HttpResponseMessage> GetPatternReturnData([FromBody] PatternReturnRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<dynamic> response = await _IPatternReturnRegisterServiceAsync.GetPatternReturnData(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetTotalPatternReturnData")]
        public async Task<HttpResponseMessage> GetTotalPatternReturnData([FromBody] PatternReturnRegisterRequestContext obj)
        {
            try
            {
                // The count is sent as a plain integer, with no serialize-and-parse step, so
                // clients read a number rather than an array.
                int response = await _IPatternReturnRegisterServiceAsync.GetTotalPatternReturnData(obj).ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetPatternReturnDataDownload")]
        public async Task<HttpResponseMessage> GetPatternReturnDataDownload([FromBody] PatternReturnRegisterRequestContext obj)
        {
            try
            {
                // This uses the same round trip as GetPatternReturnData. Nothing in this action
                // builds a file, so the download comes back as JSON rows like the other actions.
                IEnumerable<dynamic> response = await _IPatternReturnRegisterServiceAsync.GetPatternReturnDataDownload(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // Exceptions are not turned into an error response here; they leave the action and
                // are handled further up the Web API pipeline.
                throw ex;
            }
        }

        #endregion
    }
}

/*
 * Exposes inspection register queries as POST endpoints that forward the request context to the
 * injected inspection service and wrap its result in a success response. Apart from
 * GetTotalPatternInspection, each action passes the result through the base serialization helper
 * and back through Json.NET into a dynamic tree before responding. The total is returned exactly
 * as the service produced it. No state is kept besides the service, and service exceptions leave
 * the actions unhandled.
 */
using synoNor.API.Controllers;
using synoNor.API.CustomAuthorization;
using System.Net.Http;
using System.Threading.Tasks;

using System.Web.Http;
using System;
using DAL.Models.Request;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Response;
using Newtonsoft.Json;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The route placeholder after api must be supplied in every URL. The filter attribute on the
    /// class runs for each action in it.
    /// </summary>
    [RoutePrefix("api/{namespace}/PatternInspectionRegister")]
    [CustomAuthorizationFilter]
    public class PatternInspectionRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned once by the constructor and used by every action. A null service fails only
        /// when an action is called.
        /// </summary>
        IPatternInspectionRegisterServiceAsync _IPatternInspectionRegisterServiceAsync;

        public PatternInspectionRegisterController(IPatternInspectionRegisterServiceAsync patternInspectionRegisterServiceAsync)
        {
            _IPatternInspectionRegisterServiceAsync = patternInspectionRegisterServiceAsync;
        }
        #region Controller Methods
        /// <summary>
        /// The route uses the spelling GetInwadNo. The request context binds from the body, because
        /// Web API reads complex types from the body by default.
        /// </summary>
        [HttpPost]
        [Route("GetInwadNo")]
        public async Task<HttpResponseMessage> GetInwadNo(PatternInspectionRegisterRequestContext obj)
        {
           
            try
            {
                // ConfigureAwait(false) means the code after the await does not resume on the
                // request's synchronization context.
                var o = await _IPatternInspectionRegisterServiceAsync.GetInwadNo(obj).ConfigureAwait(false);

                var response = o;
                // Serializing and reparsing turns the typed result into a Json.NET token tree, for
                // example a JArray for a list. GetHttpResponse then receives that tree instead of
                // the original object.
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                // Rethrows, so failures propagate to whatever handles exceptions outside the
                // controller.
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetPatternInspectionMasterDetail")]
        public async Task<HttpResponseMessage> GetPatternInspectionMasterDetail(PatternInspectionRegisterRequestContext obj)
        {

            try
            {
                var o = await _IPatternInspectionRegisterServiceAsync.GetPatternInspectionMasterDetail(obj).ConfigureAwait(false);

                var response = o;
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// The explicit [FromBody] matches the default binding for this complex parameter.
        /// </summary>
        [HttpPost]
        [Route("GetTotalPatternInspection")]
        public async Task<HttpResponseMessage> GetTotalPatternInspection([FromBody] PatternInspectionRegisterRequestContext obj)
        {
            try
            {
                var o = await _IPatternInspectionRegisterServiceAsync.GetTotalPatternInspection(obj).ConfigureAwait(false);

                var response = o;

                // Skips the JSON round trip used by the other actions, so the count or object
                // returned by the service is written directly by the response formatter.
                return GetHttpResponse(
                            ResponseStatus.Success
                            , response
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetPatternInspectionTransactionData")]
        public async Task<HttpResponseMessage> GetPatternInspectionTransactionData(PatternInspectionRegisterRequestContext obj)
        {

            try
            {
                var o = await _IPatternInspectionRegisterServiceAsync.GetPatternInspectionTransactionData(obj).ConfigureAwait(false);

                var response = o;
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The download variant calls its own service method. Any file-specific formatting belongs
        /// to the service, since this action treats the result like every other one.
        /// </summary>
        [HttpPost]
        [Route("GetPatternInspectionMasterDetailDownload")]
        public async Task<HttpResponseMessage> GetPatternInspectionMasterDetailDownload(PatternInspectionRegisterRequestContext obj)
        {

            try
            {
                var o = await _IPatternInspectionRegisterServiceAsync.GetPatternInspectionMasterDetailDownload(obj).ConfigureAwait(false);

                var response = o;
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The report detail follows the same pass-through. The response status is Success whenever
        /// the service returns without throwing, whatever the result holds.
        /// </summary>
        [HttpPost]
        [Route("GetPatternInspectionReportDetail")]
        public async Task<HttpResponseMessage> GetPatternInspectionReportDetail(PatternInspectionRegisterRequestContext obj)
        {
            try
            {
                var o = await _IPatternInspectionRegisterServiceAsync.GetPatternInspectionReportDetail(obj).ConfigureAwait(false);

                var response = o;
                string JSONResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(
                            ResponseStatus.Success
                            , JsonConvert.DeserializeObject<dynamic>(JSONResponse)
                        );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}

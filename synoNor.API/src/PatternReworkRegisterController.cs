/*
 * Serves the pattern rework register through seven POST endpoints. Each forwards a
 * PatternReworkRegisterRequestContext from the body to the matching method of the injected rework
 * service. Six endpoints return rows: each awaits the dynamic result, serializes it with the base
 * class helper, parses the JSON back into a Newtonsoft token, and wraps it in an OK response.
 * GetTotalPatternReworkMasterDetail returns the service's integer directly. Every action stands
 * alone, and the only shared state is the service reference assigned in the constructor, so calls
 * may come in any order.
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
    /// For example, the report action answers at
    /// api/{namespace}/PatternReworkRegister/GetPatternReworkReportDetail, whatever value fills the
    /// {namespace} segment.
    /// </summary>
    [RoutePrefix("api/{namespace}/PatternReworkRegister")]
    [CustomAuthorizationFilter]
    public class PatternReworkRegisterController : ControllerBase
    {
        IPatternReworkRegisterServiceAsync _IPatternReworkRegisterServiceAsync;
        /// <summary>
        /// Web API can create this controller only through a dependency resolver that supplies
        /// IPatternReworkRegisterServiceAsync, because this is the only constructor.
        /// </summary>
        public PatternReworkRegisterController(IPatternReworkRegisterServiceAsync patternReworkRegisterServiceAsync)
        {
            _IPatternReworkRegisterServiceAsync = patternReworkRegisterServiceAsync;
        }

        #region PatternReworkRegister

        /// <summary>
        /// Even the employee lookup takes the full rework request context, so clients post the same
        /// body type here as to the master detail endpoints.
        /// </summary>
        [HttpPost]
        [Route("GetALLInActiveEmployeeDetail")]
        public async Task<HttpResponseMessage> GetALLInActiveEmployeeDetail([FromBody] PatternReworkRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) means the serialize and respond steps may continue on a
                // thread pool thread rather than the request's captured context.
                IEnumerable<dynamic> response = await _IPatternReworkRegisterServiceAsync.GetALLInActiveEmployeeDetail(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetPatternReworkMasterDetail")]
        public async Task<HttpResponseMessage> GetPatternReworkMasterDetail([FromBody] PatternReworkRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<dynamic> response = await _IPatternReworkRegisterServiceAsync.GetPatternReworkMasterDetail(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// This is the only action here that skips the JSON round trip; the service's integer is
        /// handed straight to GetHttpResponse with an OK status.
        /// </summary>
        [HttpPost]
        [Route("GetTotalPatternReworkMasterDetail")]
        public async Task<HttpResponseMessage> GetTotalPatternReworkMasterDetail([FromBody] PatternReworkRegisterRequestContext obj)
        {
            try
            {
                int response = await _IPatternReworkRegisterServiceAsync.GetTotalPatternReworkMasterDetail(obj).ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        [HttpPost]
        [Route("GetCoreRecordByPatternId")]
        public async Task<HttpResponseMessage> GetCoreRecordByPatternId([FromBody] PatternReworkRegisterRequestContext obj)
        {
            try
            {
                // The request context is passed through untouched, so which of its fields select
                // the pattern is decided entirely by the service.
                IEnumerable<dynamic> response = await _IPatternReworkRegisterServiceAsync.GetCoreRecordByPatternId(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetPatternReworkTransactionData")]
        public async Task<HttpResponseMessage> GetPatternReworkTransactionData([FromBody] PatternReworkRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<dynamic> response = await _IPatternReworkRegisterServiceAsync.GetPatternReworkTransactionData(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetPatternReworkMasterDetailDownload")]
        public async Task<HttpResponseMessage> GetPatternReworkMasterDetailDownload([FromBody] PatternReworkRegisterRequestContext obj)
        {
            try
            {
                // This returns the same JSON shape as the other row actions but comes from its own
                // service call, so its rows can differ from GetPatternReworkMasterDetail for the
                // same request.
                IEnumerable<dynamic> response = await _IPatternReworkRegisterServiceAsync.GetPatternReworkMasterDetailDownload(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetPatternReworkReportDetail")]
        public async Task<HttpResponseMessage> GetPatternReworkReportDetail([FromBody] PatternReworkRegisterRequestContext obj)
        {
            try
            {
                // Like every row action here, an empty result is not treated as an error and still
                // returns an OK status.
                IEnumerable<dynamic> response = await _IPatternReworkRegisterServiceAsync.GetPatternReworkReportDetail(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // Exceptions from the service or from serialization leave the action and are
                // handled further up the Web API pipeline.
                throw ex;
            }
        }

        #endregion
    }
}

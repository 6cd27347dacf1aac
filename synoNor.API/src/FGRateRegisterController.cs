/*
 * Exposes three POST endpoints under the FGRateRegister route prefix. Each one passes a
 * GetCastingDetail request to the matching method of the injected rate-register service and
 * returns the rows it gives back. Every action awaits the service, turns the dynamic rows into a
 * JSON string with the base class helper, parses that string back into a Newtonsoft token, and
 * hands it to GetHttpResponse with an OK status. The only state is the service reference set in
 * the constructor, so the actions can be called in any order.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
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
    /// The {namespace} segment is a route parameter, so the first action is reached at
    /// api/{namespace}/FGRateRegister/GetCastingRateHistory with any value in that segment.
    /// </summary>
    [RoutePrefix("api/{namespace}/FGRateRegister")]
    [CustomAuthorizationFilter]
    public class FGRateRegisterController : ControllerBase
    {
        IFGRateRegisterServiceAsync _IFGRateRegisterServiceAsync;
        public FGRateRegisterController(IFGRateRegisterServiceAsync IFGRateRegisterServiceAsync)
        {
            _IFGRateRegisterServiceAsync = IFGRateRegisterServiceAsync;
        }

        #region FGRateRegister
        /// <summary>
        /// There is no [FromBody] here, but Web API binds a complex parameter such as
        /// GetCastingDetail from the request body by default.
        /// </summary>
        [HttpPost]
        [Route("GetCastingRateHistory")]
        public async Task<HttpResponseMessage> GetCastingRateHistory(GetCastingDetail obj)
        {
            try
            {
                IEnumerable<dynamic> response = await _IFGRateRegisterServiceAsync.GetCastingRateHistory(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                // Parsing without a target type yields a JToken, so the body that is sent back
                // follows the JSON the helper produced, not the service's runtime types.
                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetCastingRateHistorySub")]
        public async Task<HttpResponseMessage> GetCastingRateHistorySub(GetCastingDetail obj)
        {
            try
            {
                IEnumerable<dynamic> response = await _IFGRateRegisterServiceAsync.GetCastingRateHistorySub(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetCastingRateHistoryViewReport")]
        public async Task<HttpResponseMessage> GetCastingRateHistoryViewReport(GetCastingDetail obj)
        {
            try
            {
                IEnumerable<dynamic> response = await _IFGRateRegisterServiceAsync.GetCastingRateHistoryViewReport(obj).ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, (dynamic)JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}

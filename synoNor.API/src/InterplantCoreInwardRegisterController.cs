/*
 * Exposes five POST endpoints under the InterplantCoreInwardRegister route. Each one forwards the
 * same request-context type to one method of the injected service and returns that method's result
 * with ResponseStatus.Success. Every result is serialized by the base helper and parsed back into
 * a JSON token tree before wrapping, so the reply carries the helper's output rather than the
 * typed object. The actions share only the constructor-set service reference and can be called in
 * any order.
 */
using synoNor.Common.Models.Response;
using DAL.Models.Request;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Web.Http;
using System.Net.Http;
using System.Threading.Tasks;
using synoNor.API.CustomAuthorization;
using DAL.Models;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Actions resolve under this prefix, for example a POST to
    /// api/{namespace}/InterplantCoreInwardRegister/GetAllCore. The {namespace} segment is matched
    /// but no action reads it.
    /// </summary>
    [RoutePrefix("api/{namespace}/InterplantCoreInwardRegister")]
    [CustomAuthorizationFilter]
    public class InterplantCoreInwardRegisterController : ControllerBase
    {
        /// <summary>
        /// Set once in the constructor and used by all five actions.
        /// </summary>
        private IInterplantCoreInwardRegisterServiceAsync _InterplantCoreInwardRegisterServiceAsync;
        public InterplantCoreInwardRegisterController(IInterplantCoreInwardRegisterServiceAsync interplantCoreInwardRegisterServiceAsync)
        {
            _InterplantCoreInwardRegisterServiceAsync = interplantCoreInwardRegisterServiceAsync;
        }
        [HttpPost]
        [Route("GetCoreInwardGrid")]
        public async Task<HttpResponseMessage> GetCoreInwardGrid([FromBody] InterplantCoreInwardRegisterRequestContext obj)
        {
            try
            {
                // obj is passed through without a check, so a missing body reaches the service as
                // null. After ConfigureAwait(false), the following lines may run off the request's
                // synchronization context.
                var response = await _InterplantCoreInwardRegisterServiceAsync.GetCoreInwardGrid(obj).ConfigureAwait(false);
                // The round trip through text and JsonConvert.DeserializeObject gives
                // GetHttpResponse a generic JSON object in the form the helper produced.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                // The catch adds no handling and builds no failure response, so the exception
                // leaves the action as it would without the try.
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetAllCore")]
        public async Task<HttpResponseMessage> GetAllCore([FromBody] InterplantCoreInwardRegisterRequestContext obj)
        {
            try
            {
                var response = await _InterplantCoreInwardRegisterServiceAsync.GetAllCore(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCoreInwwardInwardNo")]
        public async Task<HttpResponseMessage> GetCoreInwwardInwardNo([FromBody] InterplantCoreInwardRegisterRequestContext obj)
        {
            try
            {
                // Clients must post to the exact Route string GetCoreInwwardInwardNo; renaming the
                // method would not change the URL, because the attribute sets it.
                var response = await _InterplantCoreInwardRegisterServiceAsync.GetCoreInwwardInwardNo(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCoreInwardGRNSlip")]
       
        public async Task<HttpResponseMessage> GetCoreInwardGRNSlip([FromBody] InterplantCoreInwardRegisterRequestContext obj)
        {
            try
            {
                // This is the same forward-and-wrap sequence as the other actions; the slip data
                // is returned as JSON, not as a file stream.
                var response = await _InterplantCoreInwardRegisterServiceAsync.GetCoreInwardGRNSlip(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("GetCoreInwardReport")]
        public async Task<HttpResponseMessage> GetCoreInwardReport([FromBody] InterplantCoreInwardRegisterRequestContext obj)
        {
            try
            {
                // No branch separates an empty report from a filled one; the service result is
                // wrapped as Success either way.
                var response = await _InterplantCoreInwardRegisterServiceAsync.GetCoreInwardReport(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}

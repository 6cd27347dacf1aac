/*
 * Provides seven POST endpoints over one injected service. Each binds the JSON body to a
 * PurchaseIndentRegisterRequestContext, awaits the service method of the same name and answers
 * with SUCCESS. Six of them pass the result through SerializeToJsonDefaultHeaderName and parse it
 * back into a Newtonsoft object first. GetTotalRecords wraps its result directly. The controller
 * keeps no state between calls beyond the service reference.
 */
using DAL.Models.Request;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// All routes share this prefix with a {namespace} route parameter, for example
    /// api/{namespace}/PurchaseIndentRegister/GetIndentByIndentId. The class-level filter attribute
    /// covers all seven actions.
    /// </summary>
    [RoutePrefix("api/{namespace}/PurchaseIndentRegister")]
    [CustomAuthorization.CustomAuthorizationFilter]
    public class PurchaseIndentRegisterController : ControllerBase
    {
        /// <summary>
        /// The only field. It is set from the constructor's injected argument and read by every
        /// action.
        /// </summary>
        private IPurchaseIndentRegisterServiceAsync _IPurchaseIndentRegisterServiceAsync;
        public PurchaseIndentRegisterController(IPurchaseIndentRegisterServiceAsync purchaseIndentRegisterServiceAsync)
        {
            _IPurchaseIndentRegisterServiceAsync = purchaseIndentRegisterServiceAsync;
        }

        [HttpPost]
        [Route("IndentRegisterComboFill")]
        public async Task<HttpResponseMessage> IndentRegisterComboFill([FromBody] PurchaseIndentRegisterRequestContext obj)
        {
            try
            {
                // Because of ConfigureAwait(false), the serialize and wrap steps after the await
                // may run without the request's synchronization context.
                var response = await _IPurchaseIndentRegisterServiceAsync.IndentRegisterComboFill(obj).
                    ConfigureAwait(continueOnCapturedContext: false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Deserializing to object produces a Newtonsoft token tree rather than a typed
                // model, so the body mirrors the JSON text produced one line above.
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.SUCCESS,
                        JsonConvert.DeserializeObject<object>(jsonResponse)); 
            }
            catch (Exception ex)
            {
                // Exceptions are not handled here. They leave the action, and no SUCCESS response
                // is created.
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetIndentData")]
        public async Task<HttpResponseMessage> GetIndentData([FromBody] PurchaseIndentRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPurchaseIndentRegisterServiceAsync.GetIndentData(obj).
                    ConfigureAwait(continueOnCapturedContext: false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.SUCCESS,
                        JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody] PurchaseIndentRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPurchaseIndentRegisterServiceAsync.GetTotalRecords(obj).
                    ConfigureAwait(continueOnCapturedContext: false);
                 // The count skips the JSON round trip that the other six actions use and is
                 // wrapped as a plain object.
                 return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.SUCCESS,response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetIndentDataForDownload")]
        public async Task<HttpResponseMessage> GetIndentDataForDownload([FromBody] PurchaseIndentRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPurchaseIndentRegisterServiceAsync.GetIndentDataForDownload(obj).
                    ConfigureAwait(continueOnCapturedContext: false);
                // The download result is serialized and reparsed in the same way as
                // GetIndentData's result.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.SUCCESS,
                        JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetIndentByIndentId")]
        public async Task<HttpResponseMessage> GetIndentByIndentId([FromBody] PurchaseIndentRegisterRequestContext obj)
        {
            try
            {
                // The whole bound request goes to the service, and which of its fields selects the
                // record is decided there.
                var response = await _IPurchaseIndentRegisterServiceAsync.GetIndentByIndentId(obj).
                    ConfigureAwait(continueOnCapturedContext: false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.SUCCESS,
                        JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetIndentTransByIndentId")]
        public async Task<HttpResponseMessage> GetIndentTransByIndentId([FromBody] PurchaseIndentRegisterRequestContext obj)
        {
            try
            {
                // Same shape as GetIndentByIndentId: the service receives the full request, and
                // its result is serialized and reparsed.
                var response = await _IPurchaseIndentRegisterServiceAsync.GetIndentTransByIndentId(obj).
                    ConfigureAwait(continueOnCapturedContext: false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.SUCCESS,
                        JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetIndentDataById")]
        public async Task<HttpResponseMessage> GetIndentDataById([FromBody] PurchaseIndentRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPurchaseIndentRegisterServiceAsync.GetIndentDataById(obj).
                    ConfigureAwait(continueOnCapturedContext: false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Wrapped with SUCCESS whenever the service call and the serialization complete,
                // whatever the result holds.
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.SUCCESS,
                        JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // The last action follows the same rule as the rest: any exception is rethrown and
                // not reported as a status.
                throw ex;
            }
        }
    }
}

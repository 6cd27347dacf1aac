/*
 * Serves five POST endpoints over one injected service. Each binds the JSON body to a
 * MaterialReturnRegisterRequestContext and forwards it unchanged to the service method of the same
 * name. Four of them serialize the result with SerializeToJsonDefaultHeaderName and parse it back
 * into a Newtonsoft object before answering with SUCCESS. GetTotalRecords answers with the raw
 * result. Calls are independent and share only the service reference fixed at construction.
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
    /// {namespace} is a route parameter, so an action resolves at a path such as
    /// api/{namespace}/MaterialReturnRegister/GetItemData. The class-level filter attribute applies
    /// to every action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/MaterialReturnRegister")]
    [CustomAuthorization.CustomAuthorizationFilter]
    public class MaterialReturnRegisterController : ControllerBase {

        /// <summary>
        /// Assigned once from the constructor argument and never replaced by any action, so every
        /// request handled by this instance reaches the same service.
        /// </summary>
        private IMaterialReturnRegisterServiceAsync _IMaterialReturnRegisterServiceAsync;
        public MaterialReturnRegisterController(IMaterialReturnRegisterServiceAsync materialReturnRegisterServiceAsync)
        {
            _IMaterialReturnRegisterServiceAsync = materialReturnRegisterServiceAsync;
        }

        [HttpPost]
        [Route("GetItemData")]
        public async Task<HttpResponseMessage> GetItemData([FromBody] MaterialReturnRegisterRequestContext obj)
        {
            try
            {
                // The bound request is passed through without any checks here. With Web API body
                // binding, it is null when the body is empty or cannot be bound.
                var response = await _IMaterialReturnRegisterServiceAsync.GetItemData(obj).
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
        [Route("StoreReturnGetIssueNo")]
        public async Task<HttpResponseMessage> StoreReturnGetIssueNo([FromBody] MaterialReturnRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMaterialReturnRegisterServiceAsync.StoreReturnGetIssueNo(obj).
                    ConfigureAwait(continueOnCapturedContext: false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.SUCCESS,
                        JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // As in every action here, a failure is rethrown to the Web API pipeline rather
                // than turned into a response by this method.
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetStoreReturnDetails")]
        public async Task<HttpResponseMessage> GetStoreReturnDetails([FromBody] MaterialReturnRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMaterialReturnRegisterServiceAsync.GetStoreReturnDetails(obj).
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
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody] MaterialReturnRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMaterialReturnRegisterServiceAsync.GetTotalRecords(obj).
                    ConfigureAwait(continueOnCapturedContext: false);
                // Unlike the other four actions, the total is not serialized and parsed again.
                // GetHttpResponse<object> receives it exactly as the service returned it.
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.SUCCESS, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetStoreReturnDataForDownload")]
        public async Task<HttpResponseMessage> GetStoreReturnDataForDownload([FromBody] MaterialReturnRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMaterialReturnRegisterServiceAsync.GetStoreReturnDataForDownload(obj).
                    ConfigureAwait(continueOnCapturedContext: false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // The download data takes the same serialize-then-parse path as GetItemData and
                // GetStoreReturnDetails, so its body shape also comes from
                // SerializeToJsonDefaultHeaderName.
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.SUCCESS,
                        JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

/*
 * Exposes the de-assemble operations as HTTP POST actions; each passes its
 * DeAssembleRequestContext to the injected service, awaits the result and wraps it with the base
 * controller's GetHttpResponse under a Success status. Most query actions first run the service
 * result through SerializeToJsonDefaultHeaderName and parse that text back with Newtonsoft's
 * untyped DeserializeObject, so the response carries a JSON token tree with whatever names that
 * helper writes. InsertDeAssemble, UpdateDeAssemble, DeleteDeAssemble and
 * GetDeAssembleRegisterTotalRecords pass the service result straight through. The only state is
 * the service reference set in the constructor, and any exception from the service leaves the
 * action.
 */
using System;
using System.Web.Http;
using System.Threading.Tasks;
using System.Net.Http;

using Newtonsoft.Json;

using AutoMapper;

using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;

using DAL.Models;
using DAL.Models.Request;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Every route here includes the {namespace} segment, but no action takes it as a parameter.
    /// The class-level authorization filter applies to every action below, so a new action added to
    /// this class is covered without its own attribute.
    /// </summary>
    [RoutePrefix("api/{namespace}/DeAssemble")]
    [CustomAuthorizationFilter]
    public class DeAssembleController : ControllerBase
    {
        #region Variable Declaration

        /// <summary>
        /// Set once by the constructor and shared by every action, so each request's outcome
        /// depends only on its body and this service.
        /// </summary>
        private IDeAssembleServiceAsync _IDeAssembleServiceAsync;

        #endregion

        #region Constructor

        /// <summary>
        /// Whatever builds this controller must supply an IDeAssembleServiceAsync, because the
        /// controller has no other constructor.
        /// </summary>
        public DeAssembleController(IDeAssembleServiceAsync DeAssembleServiceAsync)
        {
            _IDeAssembleServiceAsync = DeAssembleServiceAsync;
        }

        #endregion

        #region Public Method

        [HttpPost]
        [Route("GetRejectionDataForDeAssemble")]
        public async Task<HttpResponseMessage> GetRejectionDataForDeAssemble([FromBody] DeAssembleRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume off the request's
                // synchronization context, so code placed after the await should not rely on
                // per-request context such as HttpContext.Current.
                var response = await _IDeAssembleServiceAsync.GetRejectionDataForDeAssemble(obj).ConfigureAwait(false);
                // The service object becomes JSON text through the base helper, then
                // DeserializeObject with no target type turns it into a JToken (object or array)
                // that GetHttpResponse embeds. Changing that helper's naming changes the field
                // names of every query action that uses this pattern.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // The caught exception is thrown again, so callers get the service's failure
                // rather than a Success response. Every action below ends with the same pattern.
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetItemDataForDeAssemble")]
        public async Task<HttpResponseMessage> GetItemDataForDeAssemble([FromBody] DeAssembleRequestContext obj)
        {
            try
            {
                var response = await _IDeAssembleServiceAsync.GetItemDataForDeAssemble(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("InsertDeAssemble")]
        public async Task<HttpResponseMessage> InsertDeAssemble(DeAssembleRequestContext obj)
        {
            try
            {
                var response = await _IDeAssembleServiceAsync.InsertDeAssemble(obj).ConfigureAwait(false);
                // The result skips the JSON round trip, so its shape on the wire depends on how
                // GetHttpResponse serializes it.
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetItemRate")]
        public async Task<HttpResponseMessage> GetItemRate([FromBody] DeAssembleRequestContext obj)
        {
            try
            {
                var response = await _IDeAssembleServiceAsync.GetItemRate(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        [HttpPost]
        [Route("GetDeAssembleNo")]
        public async Task<HttpResponseMessage> GetDeAssembleNo([FromBody] DeAssembleRequestContext obj)
        {
            try
            {
                var response = await _IDeAssembleServiceAsync.GetDeAssembleNo(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetDeAssembleRegisterData")]
        public async Task<HttpResponseMessage> GetDeAssembleRegisterData([FromBody] DeAssembleRequestContext obj)
        {
            try
            {
                var response = await _IDeAssembleServiceAsync.GetDeAssembleRegisterData(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        [HttpPost]
        [Route("GetDeAssembleDownload")]
        public async Task<HttpResponseMessage> GetDeAssembleDownload([FromBody] DeAssembleRequestContext obj)
        {
            try
            {
                var response = await _IDeAssembleServiceAsync.GetDeAssembleDownload(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetDeAssembleRegisterTotalRecords")]
        public async Task<HttpResponseMessage> GetDeAssembleRegisterTotalRecords([FromBody] DeAssembleRequestContext obj)
        {
            try
            {
                var response = await _IDeAssembleServiceAsync.GetDeAssembleRegisterTotalRecords(obj).ConfigureAwait(false);
                // The explicit object type argument makes GetHttpResponse treat the count as
                // object instead of inferring the service's return type, and the value is not
                // re-parsed.
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetDeAssembleItemInfo")]
        public async Task<HttpResponseMessage> GetDeAssembleItemInfo([FromBody] DeAssembleRequestContext obj)
        {
            try
            {
                var response = await _IDeAssembleServiceAsync.GetDeAssembleItemInfo(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetDeAssembleDataForEdit")]
        public async Task<HttpResponseMessage> GetDeAssembleDataForEdit([FromBody] DeAssembleRequestContext obj)
        {
            try
            {
                var response = await _IDeAssembleServiceAsync.GetDeAssembleDataForEdit(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("UpdateDeAssemble")]
        public async Task<HttpResponseMessage> UpdateDeAssemble(DeAssembleRequestContext obj)
        {
            try
            {
                var response = await _IDeAssembleServiceAsync.UpdateDeAssemble(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("DeleteDeAssemble")]
        public async Task<HttpResponseMessage> DeleteDeAssemble(DeAssembleRequestContext obj)
        {
            try
            {
                var response = await _IDeAssembleServiceAsync.DeleteDeAssemble(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }


        [HttpPost]
        [Route("EditLogDeAssemble")]
        public async Task<HttpResponseMessage> EditLogDeAssemble([FromBody] DeAssembleRequestContext obj)
        {
            try
            {
                var response = await _IDeAssembleServiceAsync.EditLogDeAssemble(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetItemStockForBatchwiseOff")]
        public async Task<HttpResponseMessage> GetItemStockForBatchwiseOff([FromBody] DeAssembleRequestContext obj)
        {
            try
            {
                var response = await _IDeAssembleServiceAsync.GetItemStockForBatchwiseOff(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // The last action follows the query pattern: serialize the stock result, reparse
                // it into a JToken, then wrap it with Success. Any failure is rethrown from the
                // catch below.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}

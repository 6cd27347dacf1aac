/*
 * Serves core-register lookups as POST endpoints under api/{namespace}/CoreRegister. Each action
 * hands the posted CoreRegisterRequestContext to the injected ICoreRegisterServiceAsync and wraps
 * the result with GetHttpResponse marked ResponseStatus.Success. The list actions pass the service
 * rows through SerializeToJsonDefaultHeaderName and then parse that JSON back into an object graph
 * before wrapping it. The count action returns its integer as is. The only state is the service
 * reference set in the constructor, so actions can be called in any order.
 */
using synoNor.Common.Models.Response;
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Newtonsoft.Json;
using synoNor.Servicie;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The filter attribute on the class applies to every action below, and the {namespace} segment
    /// is taken from the request URL.
    /// </summary>
    [RoutePrefix("api/{namespace}/CoreRegister")]
    [CustomAuthorizationFilter]
    public class CoreRegisterController : ControllerBase
    {

        #region Get Services

        /// <summary>
        /// Assigned once by the constructor and only read afterwards, so every action relies on the
        /// injected service being present.
        /// </summary>
        private ICoreRegisterServiceAsync _ICoreRegisterServiceAsync;

        #endregion

        #region Public Methods

        public CoreRegisterController(ICoreRegisterServiceAsync ICoreRegisterServiceAsync)
        {
            _ICoreRegisterServiceAsync = ICoreRegisterServiceAsync;
        }
        #endregion

        [HttpPost]
        [Route("GetCoreDetails")]
        public async Task<HttpResponseMessage> GetCoreDetails(CoreRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume without the captured
                // synchronization context.
                IEnumerable<Object> response = await _ICoreRegisterServiceAsync.GetCoreDetails(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Deserializing to Object makes Json.NET return a JToken tree (a JArray for a
                // list), so the payload is the JSON that SerializeToJsonDefaultHeaderName
                // produced, not the original row objects.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                // Nothing is handled here: the caught exception is thrown again and left to the
                // Web API pipeline.
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetTotalCoreDetails")]
        public async Task<HttpResponseMessage> GetTotalCoreDetails([FromBody]CoreRegisterRequestContext obj)
        {
            try
            {
                // Unlike the list actions, the count goes to GetHttpResponse directly, with no
                // JSON round trip.
                int response = await _ICoreRegisterServiceAsync.GetTotalCoreDetails(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Despite the route name, no file is built here; the rows come back as the same wrapped
        /// JSON as GetCoreDetails.
        /// </summary>
        [HttpPost]
        [Route("GetCoreDetailForDownload")]
        public async Task<HttpResponseMessage> GetCoreDetailForDownload(CoreRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<Object> response = await _ICoreRegisterServiceAsync.GetCoreDetailForDownload(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same flow as GetCoreDetails: whatever the service returns for the posted context is sent
        /// back as parsed JSON.
        /// </summary>
        [HttpPost]
        [Route("GetImage")]
        public async Task<HttpResponseMessage> GetImage(CoreRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<Object> response = await _ICoreRegisterServiceAsync.GetImage(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCoreBoxName")]
        public async Task<HttpResponseMessage> GetCoreBoxName(CoreRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<Object> response = await _ICoreRegisterServiceAsync.GetCoreBoxName(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCoreName")]
        public async Task<HttpResponseMessage> GetCoreName(CoreRegisterRequestContext obj)
        {
            try
            {
                IEnumerable<Object> response = await _ICoreRegisterServiceAsync.GetCoreName(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<Object>(jsonResponse));
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

/*
 * Serves heat property lookups under api/{namespace}/HeatProperties behind the class-level
 * CustomAuthorizationFilter. Each of the three POST actions binds a
 * HeatPropertiesRegisterRequestContext from the body and awaits the matching service call. It then
 * runs the result through the base-class JSON serializer and parses that text back into a loose
 * JSON object for the success response. Exceptions from the service leave the action after being
 * caught and thrown again.
 */
using AutoMapper;
using DAL.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Route segments match the action names exactly as spelled, including
    /// GetProductionHeatProperies and GetIamgeByBatchID, so clients must call those exact segments.
    /// </summary>
    [RoutePrefix("api/{namespace}/HeatProperties")]
    [CustomAuthorizationFilter]
    public class HeatPropertiesRegisterController : ControllerBase

    {
        #region DLL Ref

        private IHeatPropertiesRegisterServiceAsync _IHeatPropertiesRegisterServiceAsync;
        #endregion
        public HeatPropertiesRegisterController(IHeatPropertiesRegisterServiceAsync
            heatPropertiesRegisterServiceAsync) : base()
        {
            _IHeatPropertiesRegisterServiceAsync = heatPropertiesRegisterServiceAsync;

        }
        [HttpPost]
        [Route("GetProductionHeatProperies")]
        public async Task<HttpResponseMessage> GetProductionHeatProperies([FromBody]HeatPropertiesRegisterRequestContext obj)
        {
            try
            {
                var response = await _IHeatPropertiesRegisterServiceAsync.GetProductionHeatProperies(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<Object>(ResponseStatus.Success,
                    JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This action uses the same request context as the property query. Whatever the service
        /// returns takes the same serialize-and-parse path, so it reaches the client in the JSON
        /// form the base serializer produces.
        /// </summary>
        [HttpPost]
        [Route("GetIamgeByBatchID")]
        public async Task<HttpResponseMessage> GetIamgeByBatchID([FromBody]HeatPropertiesRegisterRequestContext obj)
        {
            try
            {
                var response = await _IHeatPropertiesRegisterServiceAsync.GetIamgeByBatchID(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<Object>(ResponseStatus.Success,
                    JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetHeatNo")]
        public async Task<HttpResponseMessage> GetHeatNo([FromBody]HeatPropertiesRegisterRequestContext obj)
        {
            try
            {
                var response = await _IHeatPropertiesRegisterServiceAsync.GetHeatNo(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<Object>(ResponseStatus.Success,
                    JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

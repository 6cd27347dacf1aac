/*
 * Exposes core-material consumption queries as POST endpoints, each handing the posted request
 * object to the injected register service and wrapping the result in a success response from the
 * base class. Four actions run the result through SerializeToJsonDefaultHeaderName and parse that
 * JSON text back into a dynamic Newtonsoft token before wrapping it. GetTotalRecords passes its
 * result to GetHttpResponse unchanged. The only state is the service reference set in the
 * constructor.
 */
using Newtonsoft.Json;
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route parameter, so each URL takes the form
    /// api/&lt;value&gt;/CoreMaterialConsumption/&lt;route&gt;. The class-level authorization
    /// filter applies to every action in the class.
    /// </summary>
    [RoutePrefix("api/{namespace}/CoreMaterialConsumption")]
    [CustomAuthorizationFilter]
    public class CoreMaterialConsumptionRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned only by the constructor from the injected implementation, then read by every
        /// action.
        /// </summary>
        private ICoreMaterialConsumptionRegisterServiceAsync _ICoreMaterialConsumptionRegisterServiceAsync;

        public CoreMaterialConsumptionRegisterController(ICoreMaterialConsumptionRegisterServiceAsync coreMaterialConsumptionRegisterServiceAsync)
        {
            this._ICoreMaterialConsumptionRegisterServiceAsync = coreMaterialConsumptionRegisterServiceAsync;
        }


        [HttpPost]
        [Route("GetItemNameItemCode")]

        public async Task<System.Net.Http.HttpResponseMessage> GetItemNameItemCode([FromBody]CoreMaterialConsumptionRequestContext obj)
        {
            try
            {

                // ConfigureAwait(false) lets the rest of the method resume off the ASP.NET request
                // context, so code after this await should not rely on HttpContext.Current.
                var response = await _ICoreMaterialConsumptionRegisterServiceAsync.GetItemNameItemCode(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Parsing to dynamic yields a JObject or JArray, so the body is built from the
                // JSON text produced above rather than from the service's own object.
                return GetHttpResponse(ResponseStatus.SUCCESS, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                // A failure in the service call or in serialization is rethrown, and no response
                // is built here.
                throw ex;
            }
        }


        [HttpPost]
        [Route("GethPatternCode")]

        public async Task<System.Net.Http.HttpResponseMessage> GethPatternCode([FromBody]CoreMaterialConsumptionRequestContext obj)
        {
            try
            {
                var response = await _ICoreMaterialConsumptionRegisterServiceAsync.GethPatternCode(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.SUCCESS, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCoreConsumptionData")]

        public async Task<System.Net.Http.HttpResponseMessage> GetCoreConsumptionData([FromBody]CoreMaterialConsumptionRequestContext obj)
        {
            try
            {
                var response = await _ICoreMaterialConsumptionRegisterServiceAsync.GetCoreConsumptionData(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.SUCCESS, JsonConvert.DeserializeObject<dynamic>(jsonResponse));

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        [HttpPost]
        [Route("GetTotalRecords")]

        public async Task<System.Net.Http.HttpResponseMessage> GetTotalRecords([FromBody]CoreMaterialConsumptionRequestContext obj)
        {
            try
            {
                var response = await _ICoreMaterialConsumptionRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                // Unlike the other actions, the count skips the JSON round trip and goes to
                // GetHttpResponse exactly as the service returned it.
                return GetHttpResponse(ResponseStatus.SUCCESS, response);

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCoreConsumptionDownloadData")]

        public async Task<System.Net.Http.HttpResponseMessage> GetCoreConsumptionDownloadData([FromBody]CoreMaterialConsumptionRequestContext obj)
        {
            try
            {
                var response = await _ICoreMaterialConsumptionRegisterServiceAsync.GetCoreConsumptionDownloadData(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.SUCCESS, JsonConvert.DeserializeObject<dynamic>(jsonResponse));

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

    }
}

/*
 * Exposes raw material rejection register lookups and listings as POST actions under
 * api/{namespace}/RawMaterialRejectionRegister, all behind CustomAuthorizationFilter. Each action
 * binds a RawMaterialRejectionRequestContext body, awaits the matching method on the injected
 * service, and wraps the result with a Success status. GetTotalRecords passes its result through
 * directly. The other actions first serialize the result with SerializeToJsonDefaultHeaderName and
 * parse it back into a Newtonsoft object tree. Service exceptions are rethrown out of the action.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Servicie.Interface;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
 
namespace synoNor.API.Controllers.v1
{    
    [RoutePrefix("api/{namespace}/RawMaterialRejectionRegister")]
    [CustomAuthorizationFilter]
    public class RawMaterialRejectionRegisterController : ControllerBase
    {     
        /// <summary>
        /// Set once by the constructor and read by every action. The route prefix differs from the
        /// issue register controller's, so the shared action names GetAllRecord and GetTotalRecords
        /// do not clash.
        /// </summary>
        private IRawMaterialRejectionRegisterServiceAsync _IRawMaterialRejectionRegisterServiceAsync;
        public RawMaterialRejectionRegisterController(IRawMaterialRejectionRegisterServiceAsync rawMaterialRejectionRegisterServiceAsync)
        {
            _IRawMaterialRejectionRegisterServiceAsync = rawMaterialRejectionRegisterServiceAsync;
        } 
        /// <summary>
        /// Forwards the posted rejection request to the service's GetAllRejectionCode. An empty
        /// body binds obj as null, and that null is passed on unchanged.
        /// </summary>
        [HttpPost]
        [Route("GetAllRejectionCode")]
        public async Task<HttpResponseMessage> GetAllRejectionCode([FromBody]RawMaterialRejectionRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) means the serialization and response building below may
                // run without the request's synchronization context.
                var data = await _IRawMaterialRejectionRegisterServiceAsync.GetAllRejectionCode(obj).ConfigureAwait(false);
                var response = data;
                // Serializing and then parsing back produces a JToken-based tree, so the client
                // sees the names and shape that SerializeToJsonDefaultHeaderName writes.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Exceptions are not converted to an error status here; they propagate to the Web
                // API pipeline.
                throw ex;
            }
        }
        /// <summary>
        /// Follows the same flow and forwards the rejection request to the service's GetItemName.
        /// </summary>
        [HttpPost]
        [Route("GetItemName")]
        public async Task<HttpResponseMessage> GetItemName([FromBody]RawMaterialRejectionRequestContext obj)
        {
            try
            {
                var data = await _IRawMaterialRejectionRegisterServiceAsync.GetItemName(obj).ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Follows the same flow. It shares its request type with GetTotalRecords, so a single
        /// filter body serves both routes.
        /// </summary>
        [HttpPost]
        [Route("GetAllRecord")]
        public async Task<HttpResponseMessage> GetAllRecord([FromBody]RawMaterialRejectionRequestContext obj)
        {
            try
            {
                var data = await _IRawMaterialRejectionRegisterServiceAsync.GetAllRecord(obj).ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody]RawMaterialRejectionRequestContext obj)
        {
            try
            {
                // The service result is wrapped directly, without the JSON round trip used by the
                // other actions.
                var response = await _IRawMaterialRejectionRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Follows the same flow and forwards to the service's GetAllReportRecord.
        /// </summary>
        [HttpPost]
        [Route("GetAllReportRecord")]
        public async Task<HttpResponseMessage> GetAllReportRecord([FromBody]RawMaterialRejectionRequestContext obj)
        {
            try
            {
                var data = await _IRawMaterialRejectionRegisterServiceAsync.GetAllReportRecord(obj).ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Follows the same flow and forwards the rejection request to the service's GetCoatDetail.
        /// </summary>
        [HttpPost]
        [Route("GetCoatDetail")]
        public async Task<HttpResponseMessage> GetCoatDetail([FromBody]RawMaterialRejectionRequestContext obj)
        {
            try
            {
                var data = await _IRawMaterialRejectionRegisterServiceAsync.GetCoatDetail(obj).ConfigureAwait(false);
                var response = data;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<object>(synoNor.Common.Models.Response.ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

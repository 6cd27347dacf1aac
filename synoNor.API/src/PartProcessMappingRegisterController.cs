/*
 * Exposes part-process mapping queries as POST endpoints. Each one forwards a
 * PartProcessMappingRegisterRequestContext body to the injected mapping service and wraps the
 * result in a Success response. Detail, download and lookup actions pass the service result
 * through the base-class JSON helper and back into untyped Newtonsoft tokens. The record-count
 * action hands its result over unchanged. Exceptions from the service propagate to the Web API
 * pipeline instead of producing an error response here.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} route parameter is matched but taken by no action, and the authorization
    /// attribute covers every action in the class.
    /// </summary>
    [RoutePrefix("api/{namespace}/PartProcessMappingRegister")]
    [CustomAuthorizationFilter]
    public class PartProcessMappingRegisterController : ControllerBase
    {
        /// <summary>
        /// Set once through constructor injection and shared by all actions. The controller keeps
        /// no other state between requests.
        /// </summary>
        private readonly IPartProcessMappingRegisterServiceAsync _IPartProcessMappingRegisterServiceAsync;
        public PartProcessMappingRegisterController(IPartProcessMappingRegisterServiceAsync IPartProcessMappingRegisterServiceAsync)
        {
            _IPartProcessMappingRegisterServiceAsync = IPartProcessMappingRegisterServiceAsync;
        }

        /// <summary>
        /// Serializes the process-master details to a JSON string and parses it back into JSON
        /// tokens before wrapping, so clients see the helper's property naming.
        /// </summary>
        [HttpPost]
        [Route("GetCastingProcessMasterDetail")]
        public async Task<HttpResponseMessage> GetCastingProcessMasterDetail([FromBody] PartProcessMappingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPartProcessMappingRegisterServiceAsync.GetCastingProcessMasterDetail(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                // DeserializeObject without a type gives a JObject, JArray or JValue, so
                // GetHttpResponse never sees the typed service object.
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrowing means the Success wrapper is built only when the service call and
                // both JSON steps finish.
                throw ex;
            }
        }

        /// <summary>
        /// The parameter has no [FromBody], but as a complex type it is still read from the request
        /// body. The count skips the JSON round trip and is wrapped as returned.
        /// </summary>
        [HttpPost]
        [Route("GetTotalCastingProcessMappingRecords")]
        public async Task<HttpResponseMessage> GetTotalCastingProcessMappingRecords(PartProcessMappingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPartProcessMappingRegisterServiceAsync.GetTotalCastingProcessMappingRecords(obj).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Transaction details follow the same serialize-then-parse path as the master details.
        /// </summary>
        [HttpPost]
        [Route("GetCastingProcessTransactionDetail")]
        public async Task<HttpResponseMessage> GetCastingProcessTransactionDetail([FromBody] PartProcessMappingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPartProcessMappingRegisterServiceAsync.GetCastingProcessTransactionDetail(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Download data comes back as JSON tokens in the response body. No file stream or
        /// content-disposition header is set here.
        /// </summary>
        [HttpPost]
        [Route("GetCastingProcessDetailForDownload")]
        public async Task<HttpResponseMessage> GetCastingProcessDetailForDownload([FromBody] PartProcessMappingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPartProcessMappingRegisterServiceAsync.GetCastingProcessDetailForDownload(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Looks up casting details by the code carried in the request context and leaves any
        /// validation of it to the service.
        /// </summary>
        [HttpPost]
        [Route("GetCastingNameAllDetailsByCode")]
        public async Task<HttpResponseMessage> GetCastingNameAllDetailsByCode([FromBody] PartProcessMappingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPartProcessMappingRegisterServiceAsync.GetCastingNameAllDetailsByCode(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Reads castings from the casting master through the mapping service rather than the
        /// casting register controller, using this controller's own request type.
        /// </summary>
        [HttpPost]
        [Route("GetCastingFromCastingMaster")]
        public async Task<HttpResponseMessage> GetCastingFromCastingMaster([FromBody] PartProcessMappingRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPartProcessMappingRegisterServiceAsync.GetCastingFromCastingMaster(obj).ConfigureAwait(false);
                var jsonResponse = this.SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // As in every action here, the exception leaves the method, so no failure status
                // is produced by this controller.
                throw ex;
            }
        }
    }
}

/*
 * Exposes four POST endpoints under the InterplantCoreTransferRegister route that pass the body to
 * the injected service and wrap its result as a success response. All four bind
 * InterplantCoreInwardRegisterRequestContext, the same type the core inward endpoints use, so a
 * change to that type's fields reaches both controllers. Each result is serialized by the base
 * helper and parsed back into a JSON token tree before wrapping.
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
    /// Clients call, for example,
    /// api/{namespace}/InterplantCoreTransferRegister/GetCoreTransferGrid; the class-level filter
    /// guards all four actions.
    /// </summary>
    [RoutePrefix("api/{namespace}/InterplantCoreTransferRegister")]
    [CustomAuthorizationFilter]
    public class InterplantCoreTransferRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned only in the constructor and shared by every action.
        /// </summary>
        private IInterplantCoreTransferRegisterServiceAsync _InterplantCoreTransferRegisterServiceAsync;
        public InterplantCoreTransferRegisterController(IInterplantCoreTransferRegisterServiceAsync interplantCoreTransferRegisterServiceAsync)
        {
            _InterplantCoreTransferRegisterServiceAsync = interplantCoreTransferRegisterServiceAsync;
        }

        [HttpPost]
        [Route("GetCoreTransferChallanNo")]
      
        public async Task<HttpResponseMessage> GetCoreTransferChallanNo([FromBody] InterplantCoreInwardRegisterRequestContext obj)
        {
            try
            {
                // The inward request type is forwarded unchanged, and a missing body arrives as
                // null. ConfigureAwait(false) means the following lines need not resume on the
                // request context.
                var response = await _InterplantCoreTransferRegisterServiceAsync.GetCoreTransferChallanNo(obj).ConfigureAwait(false);
                // Parsing the helper's JSON text back with DeserializeObject hands GetHttpResponse
                // an untyped token tree shaped by that helper.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                // Nothing is logged or converted here; the exception propagates out of the action.
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetCoreTransferGrid")]
      
        public async Task<HttpResponseMessage> GetCoreTransferGrid([FromBody] InterplantCoreInwardRegisterRequestContext obj)
        {
            try
            {
                // This uses the same sequence as GetCoreTransferChallanNo; only the service method
                // that is called differs.
                var response = await _InterplantCoreTransferRegisterServiceAsync.GetCoreTransferGrid(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("GetCoreTransferSlip")]
        public async Task<HttpResponseMessage> GetCoreTransferSlip([FromBody] InterplantCoreInwardRegisterRequestContext obj)
        {
            try
            {
                var response = await _InterplantCoreTransferRegisterServiceAsync.GetCoreTransferSlip(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        [HttpPost]
        [Route("GetCoreTransferReport")]
        public async Task<HttpResponseMessage> GetCoreTransferReport([FromBody] InterplantCoreInwardRegisterRequestContext obj)
        {
            try
            {
                // The report result is treated exactly like the grid data, with no separate empty
                // or error branch.
                var response = await _InterplantCoreTransferRegisterServiceAsync.GetCoreTransferReport(obj).ConfigureAwait(false);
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

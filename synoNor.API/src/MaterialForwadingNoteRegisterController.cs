/*
 * Exposes three POST endpoints under the MaterialForwadingNoteRegister route that forward the body
 * to the injected service and wrap the result with ResponseStatus.Success. The two data endpoints
 * serialize the result with the base helper and parse it back before wrapping, while
 * GetTotalRecords passes its value through untouched. The only state the actions share is the
 * service reference set in the constructor.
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

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// For example, a POST to api/{namespace}/MaterialForwadingNoteRegister/GetAllDataMaterialIssue
    /// reaches the second action below.
    /// </summary>
    [RoutePrefix("api/{namespace}/MaterialForwadingNoteRegister")]
    [CustomAuthorizationFilter]
    public class MaterialForwadingNoteRegisterController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor and read by all three actions.
        /// </summary>
        private IMaterialForwadingNoteRegisterServiceAsync _IMaterialForwadingNoteRegisterServiceAsync;
        public MaterialForwadingNoteRegisterController(IMaterialForwadingNoteRegisterServiceAsync materialForwadingNoteRegisterServiceAsync)
        {
            _IMaterialForwadingNoteRegisterServiceAsync = materialForwadingNoteRegisterServiceAsync;
        }
        [HttpPost]
        [Route("GetItemCodeItemNameMaterialIssue")]
        public async Task<HttpResponseMessage> GetItemCodeItemNameMaterialIssue([FromBody] MaterialForwadingNoteRegisterRequestContext obj)
        {
            try
            {
                // obj goes to the service without a check, so an empty body is forwarded as null.
                var response = await _IMaterialForwadingNoteRegisterServiceAsync.GetItemCodeItemNameMaterialIssue(obj).ConfigureAwait(false);
                // The serialize-then-parse step means the client gets the helper's JSON shape as a
                // generic token tree, not the typed result.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        [HttpPost]
        [Route("GetAllDataMaterialIssue")]
        public async Task<HttpResponseMessage> GetAllDataMaterialIssue([FromBody] MaterialForwadingNoteRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMaterialForwadingNoteRegisterServiceAsync.GetAllDataMaterialIssue(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));

            }
            catch (Exception ex)
            {
                // The catch builds no failure response; the exception leaves the action.
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody] MaterialForwadingNoteRegisterRequestContext obj)
        {
            try
            {
                // The count is not run through the JSON round trip and is wrapped exactly as
                // returned.
                var response = await _IMaterialForwadingNoteRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}

/*
 * Exposes the bill-of-materials and BOQ register as HTTP POST endpoints under
 * api/{namespace}/BOMRegister. Each endpoint passes its request body, or fields of it, to the
 * injected IBOMRegisterServiceAsync and wraps the result as a Success response. Most lookups turn
 * the service result into a JSON string and parse it back with Newtonsoft before wrapping it. The
 * record count, the delete check and the delete hand their result over as it is, and the export
 * endpoint gets a file path from the service and returns it through ExportFile. An exception from
 * a service call is rethrown rather than turned into a response.
 */
using DAL.Models;
using DAL.Models.Request;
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
    /// {namespace} is a route parameter inside the prefix, so every action URL carries that segment
    /// before BOMRegister. The authorization filter on the class applies to every action below.
    /// </summary>
    [RoutePrefix(prefix: "api/{namespace}/BOMRegister")]
    [API.CustomAuthorization.CustomAuthorizationFilter]
    public class BOMRegisterController : ControllerBase
    {
        /// <summary>
        /// Set once by dependency injection in the constructor and never reassigned; every action
        /// depends on it.
        /// </summary>
        private IBOMRegisterServiceAsync _IBOMRegisterServiceAsync;
        public BOMRegisterController(IBOMRegisterServiceAsync IBOMRegisterServiceAsync)
        {
            _IBOMRegisterServiceAsync = IBOMRegisterServiceAsync;
        }

        /// <summary>
        /// Takes a CastingRequestContext body, while most other actions here take
        /// BOMRegisterRequestContest.
        /// </summary>
        [HttpPost]
        [Route("GetCastingWiseGradeProperty")]
        public async Task<HttpResponseMessage> GetCastingWiseGradeProperty([FromBody] CastingRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method run without the captured
                // request context, so the code after the await must not depend on that context.
                var response = await _IBOMRegisterServiceAsync.GetCastingWiseGradeProperty(obj).ConfigureAwait(false);
                // The result is written to a JSON string and parsed back into an untyped
                // Newtonsoft object, so the body sent to the client follows that JSON text rather
                // than the service's own type.
                var jsonResponse = response.SerializeToJsonDefaultHeaderName();
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // Rethrowing leaves error handling to the Web API pipeline, so no Success response
                // is built when the service fails.
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetBOMName")]
        public async Task<HttpResponseMessage> GetBOMName([FromBody] BOMRegisterRequestContest obj)
        {
            try
            {
                var response = await _IBOMRegisterServiceAsync.GetBOMName(obj).ConfigureAwait(false);
                var jsonResponse = response.SerializeToJsonDefaultHeaderName();
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        [HttpPost]
        [Route("GetBomCode")]
        public async Task<HttpResponseMessage> GetBomCode([FromBody] BOMRegisterRequestContest obj)
        {
            try
            {
                var response = await _IBOMRegisterServiceAsync.GetBomCode(obj).ConfigureAwait(false);
                var jsonResponse = response.SerializeToJsonDefaultHeaderName();
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Unlike its neighbours, this action takes a PODetailsRequestContext body.
        /// </summary>
        [HttpPost]
        [Route("GetAllBOQItems")]
        public async Task<HttpResponseMessage> GetAllBOQItems([FromBody] PODetailsRequestContext obj)
        {
            try
            {
                var response = await _IBOMRegisterServiceAsync.GetAllBOQItems(obj).ConfigureAwait(false);
                var jsonResponse = response.SerializeToJsonDefaultHeaderName();
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        [HttpPost]
        [Route("GetPurchaseItemForBOQ")]
        public async Task<HttpResponseMessage> GetPurchaseItemForBOQ([FromBody] BOMRegisterRequestContest obj)
        {
            try
            {
                var response = await _IBOMRegisterServiceAsync.GetPurchaseItemForBOQ(obj).ConfigureAwait(false);
                var jsonResponse = response.SerializeToJsonDefaultHeaderName();
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        [HttpPost]
        [Route("GetBOQDetails")]
        public async Task<HttpResponseMessage> GetBOQDetails([FromBody] BOMRegisterRequestContest obj)
        {
            try
            {
                var response = await _IBOMRegisterServiceAsync.GetBOQDetails(obj).ConfigureAwait(false);
                var jsonResponse = response.SerializeToJsonDefaultHeaderName();
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetBOQDetailsTotalRecords")]
        public async Task<HttpResponseMessage> GetBOQDetailsTotalRecords([FromBody] BOMRegisterRequestContest obj)
        {
            try
            {
                // The count is passed straight to GetHttpResponse, without the JSON round trip
                // used by the lookups above.
                var response = await _IBOMRegisterServiceAsync.GetBOQDetailsTotalRecords(obj).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        [HttpPost]
        [Route("GetItemGrid")]
        public async Task<HttpResponseMessage> GetItemGrid([FromBody] BOMRegisterRequestContest obj)
        {
            try
            {
                var response = await _IBOMRegisterServiceAsync.GetItemGrid(obj).ConfigureAwait(false);
                var jsonResponse = response.SerializeToJsonDefaultHeaderName();
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns the download rows as JSON through the same round trip, whereas BOQDetailsExport
        /// below returns a file.
        /// </summary>
        [HttpPost]
        [Route("GetBOQDetailsDownload")]
        public async Task<HttpResponseMessage> GetBOQDetailsDownload([FromBody] BOMRegisterRequestContest obj)
        {
            try
            {
                var response = await _IBOMRegisterServiceAsync.GetBOQDetailsDownload(obj).ConfigureAwait(false);
                var jsonResponse = response.SerializeToJsonDefaultHeaderName();
                return this.GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region BOQDetailsExport
        [CustomAuthorization.CustomAuthorizationFilter]
        [HttpPost]
        [Route("BOQDetailsExport")]
        public async Task<HttpResponseMessage> BOQDetailsExport([FromBody] BOMRegisterRequestContest obj)
        {
            try
            {
                // The service writes the export and returns its path; EntityId is passed as its
                // own argument as well as inside obj. ExportFile turns that path into the
                // HttpResponseMessage.
                var filePath = await _IBOMRegisterServiceAsync.BOQDetailsExport(obj, obj.EntityId).ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        [HttpPost]
        [Route("IsDeleteBOM")]
        public async Task<HttpResponseMessage> IsDeleteBOM([FromBody] BOMRegisterRequestContest obj)
        {
            try
            {
                // Only BOQId from the body reaches the service, and its answer is handed to
                // GetHttpResponse as object without the JSON round trip.
                var response = await _IBOMRegisterServiceAsync.IsDeleteBOM(obj.BOQId).ConfigureAwait(false);

                return this.GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception)
            {
                throw;
            }
        }

        [HttpPost]
        [Route("DeleteBOM")]
        public async Task<HttpResponseMessage> DeleteBOM([FromBody] BOMRegisterRequestContest obj)
        {
            try
            {
                // BOQId, IsDeleted, DeletedBy and IsAssembly go to the service as separate
                // arguments, so no other field of the body affects the delete.
                var response = await _IBOMRegisterServiceAsync.DeleteBOM(obj.BOQId, obj.IsDeleted, obj.DeletedBy,obj.IsAssembly).ConfigureAwait(false);

                return this.GetHttpResponse<object>(ResponseStatus.Success, response);
            }catch (Exception)
            {
                throw;
            }
        }

    }
}

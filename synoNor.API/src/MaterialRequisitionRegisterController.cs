/*
 * Exposes the material requisition register through authorized POST endpoints that pass a
 * MaterialRequisitionRegisterRequestContext body to one injected service. Most actions serialize
 * the service result with SerializeToJsonDefaultHeaderName and parse it back into a JSON tree
 * before calling GetHttpResponse. GetTotalRecords and ShortCloseIndent skip that step and hand the
 * service result to GetHttpResponse unchanged.
 */
using DAL.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;


namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The route has the form api/{namespace}/MaterialRequisitionRegister/{action route}, and the
    /// authorization filter covers every action here.
    /// </summary>
    [RoutePrefix("api/{namespace}/MaterialRequisitionRegister")]
    [CustomAuthorization.CustomAuthorizationFilter]
    public class MaterialRequisitionRegisterController : ControllerBase
    {
        /// <summary>
        /// Set once in the constructor and shared by all actions.
        /// </summary>
        IMaterialRequisitionRegisterServiceAsync _IMaterialRequisitionRegisterServiceAsync;
        public MaterialRequisitionRegisterController(IMaterialRequisitionRegisterServiceAsync materialRequisitionRegisterServiceAsync)
        {
            this._IMaterialRequisitionRegisterServiceAsync = materialRequisitionRegisterServiceAsync;
        }

        [HttpPost]
        [Route("GetIndentData")]
        public async Task<HttpResponseMessage> GetIndentData([FromBody] MaterialRequisitionRegisterRequestContext obj)
        {
            try
            {
                // A missing request body binds obj to null, and the null is passed to the service
                // without a check.
                var response = await _IMaterialRequisitionRegisterServiceAsync.GetIndentData(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody] MaterialRequisitionRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMaterialRequisitionRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                // The service result is passed directly, without the serialize-and-reparse step,
                // so its serialization depends only on GetHttpResponse.
                return this.GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the same kind of indent data, but for download, through the JSON round trip.
        /// </summary>
        [HttpPost]
        [Route("GetIndentDataForDownload")]
        public async Task<HttpResponseMessage> GetIndentDataForDownload([FromBody] MaterialRequisitionRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMaterialRequisitionRegisterServiceAsync.GetIndentDataForDownload(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Indent code lookup. The serialized shape is what the client receives.
        /// </summary>
        [HttpPost]
        [Route("GetIndentCode")]
        public async Task<HttpResponseMessage> GetIndentCode([FromBody] MaterialRequisitionRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMaterialRequisitionRegisterServiceAsync.GetIndentCode(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Required-by lookup, using the same serialize, reparse and respond steps.
        /// </summary>
        [HttpPost]
        [Route("GetRequiredBy")]
        public async Task<HttpResponseMessage> GetRequiredBy([FromBody] MaterialRequisitionRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMaterialRequisitionRegisterServiceAsync.GetRequiredBy(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// A state-changing operation that is still exposed as POST on the same request context
        /// type.
        /// </summary>
        [HttpPost]
        [Route("ShortCloseIndent")]
        public async Task<HttpResponseMessage> ShortCloseIndent([FromBody] MaterialRequisitionRegisterRequestContext obj)
        {
            try
            {
                var response = await _IMaterialRequisitionRegisterServiceAsync.ShortCloseIndent(obj).ConfigureAwait(false);
                // Like GetTotalRecords, the raw service result goes straight into the response.
                return this.GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                // The exception propagates to the Web API pipeline instead of becoming a response
                // here.
                throw ex;
            }
        }

    }
}

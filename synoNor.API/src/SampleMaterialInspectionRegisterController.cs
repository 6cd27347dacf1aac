/*
 * Serves read-only lookups for the sample material inspection register as authorized POST
 * endpoints. Each action awaits one method on the injected service with the request body. It
 * serializes the result through SerializeToJsonDefaultHeaderName, parses the JSON back into an
 * untyped token tree, and returns it with status OK.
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
    /// Routes take the form api/{namespace}/SampleMaterialInspectionRegister/{action route}, and
    /// every action passes through the custom authorization filter.
    /// </summary>
    [RoutePrefix("api/{namespace}/SampleMaterialInspectionRegister")]
    [CustomAuthorization.CustomAuthorizationFilter]
    public class SampleMaterialInspectionRegisterController : ControllerBase
    {
        /// <summary>
        /// The single dependency, set in the constructor and used by all four actions.
        /// </summary>
        ISampleMaterialInspectionRegisterServiceAsync _ISampleMaterialInspectionRegisterServiceAsync;
        public SampleMaterialInspectionRegisterController(ISampleMaterialInspectionRegisterServiceAsync sampleMaterialInspectionRegisterServiceAsync)
        {
            this._ISampleMaterialInspectionRegisterServiceAsync = sampleMaterialInspectionRegisterServiceAsync;
        }

        /// <summary>
        /// Item name and code lookup, restricted to sample items by the service.
        /// </summary>
        [HttpPost]
        [Route("GetOnlySampleItemNameCode")]
        public async Task<HttpResponseMessage> GetOnlySampleItemNameCode([FromBody] SampleMaterialInspectionRegisterRequestContext obj)
        {
            try
            {
                var response = await _ISampleMaterialInspectionRegisterServiceAsync.GetOnlySampleItemNameCode(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GRN number lookup, returned through the same JSON round trip.
        /// </summary>
        [HttpPost]
        [Route("GetGRNNo")]
        public async Task<HttpResponseMessage> GetGRNNo([FromBody] SampleMaterialInspectionRegisterRequestContext obj)
        {
            try
            {
                var response = await _ISampleMaterialInspectionRegisterServiceAsync.GetGRNNo(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inspection detail for a sample. The filter values come from the request context.
        /// </summary>
        [HttpPost]
        [Route("GetMaterialSampleInspectionDetail")]
        public async Task<HttpResponseMessage> GetMaterialSampleInspectionDetail([FromBody] SampleMaterialInspectionRegisterRequestContext obj)
        {
            try
            {
                var response = await _ISampleMaterialInspectionRegisterServiceAsync.GetMaterialSampleInspectionDetail(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The image comes back inside the parsed JSON tree like any other data. It is not sent as
        /// a binary response, so it carries whatever JSON form the service object serializes to.
        /// </summary>
        [HttpPost]
        [Route("GetImage")]
        public async Task<HttpResponseMessage> GetImage([FromBody] SampleMaterialInspectionRegisterRequestContext obj)
        {
            try
            {
                var response = await _ISampleMaterialInspectionRegisterServiceAsync.GetImage(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // Exceptions from any of these actions reach the Web API pipeline unchanged in
                // type.
                throw ex;
            }
        }
    }
}

/*
 * Exposes the interplant mold inward and mold transfer operations as authorized POST endpoints.
 * Each action has the same three steps: it awaits one method on the injected service, turns the
 * result into a JSON string with SerializeToJsonDefaultHeaderName, and parses that string back
 * into an untyped JSON tree for GetHttpResponse to send with status OK. All actions share the
 * single service field set in the constructor and read no other controller state. Every action
 * takes the same InterplantMoldInwardRequestContext body, so which fields matter for each call is
 * decided by the service.
 */
using DAL.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Dynamic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;


namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is a route template value that no action binds to, so any value
    /// matches; a full route looks like
    /// api/{namespace}/InterplantMoldInwardRegister/GetMoldTransferSlip. The filter below runs
    /// before every action in this class.
    /// </summary>
    [RoutePrefix("api/{namespace}/InterplantMoldInwardRegister")]
    [CustomAuthorization.CustomAuthorizationFilter]
    public class InterplantMoldInwardRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned only in the constructor, so every action uses the instance supplied when the
        /// controller is created.
        /// </summary>
        IInterplantMoldInwardRegisterServiceAsync _interplantMoldInwardRegisterServiceAsync;
        /// <summary>
        /// The service is passed in from outside the controller, so the controller depends only on
        /// the interface.
        /// </summary>
        public InterplantMoldInwardRegisterController(IInterplantMoldInwardRegisterServiceAsync interplantMoldInwardRegisterServiceAsync)
        {
            this._interplantMoldInwardRegisterServiceAsync = interplantMoldInwardRegisterServiceAsync;
        }

        /// <summary>
        /// Lookups are exposed as POST so the filter object can travel in the body. If the body is
        /// missing or cannot be bound, Web API gives null for obj, and the null is passed to the
        /// service unchanged.
        /// </summary>
        [HttpPost]
        [Route("GetMoldInwardInwardNo")]
        public async Task<HttpResponseMessage> GetMoldInwardInwardNo([FromBody] InterplantMoldInwardRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method run without the captured
                // request context. Code after this line should therefore not rely on
                // HttpContext.Current.
                var response = await _interplantMoldInwardRegisterServiceAsync.GetMoldInwardInwardNo(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // JsonConvert.DeserializeObject with no target type returns a JToken tree for
                // objects and arrays. The client receives the structure that
                // SerializeToJsonDefaultHeaderName produced, not a fresh serialization of the
                // service's own object.
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // Nothing is caught into an error response here, so the exception goes to the Web
                // API pipeline and its exception handling.
                throw ex;
            }
        }

        /// <summary>
        /// Same service, serialize, reparse, respond sequence as above, calling PatternCodeGetData.
        /// </summary>
        [HttpPost]
        [Route("PatternCodeGetData")]
        public async Task<HttpResponseMessage> PatternCodeGetData([FromBody] InterplantMoldInwardRequestContext obj)
        {
            try
            {
                var response = await _interplantMoldInwardRegisterServiceAsync.PatternCodeGetData(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Sand type list, returned through the same round trip.
        /// </summary>
        [HttpPost]
        [Route("GetSandTypeList")]
        public async Task<HttpResponseMessage> GetSandTypeList([FromBody] InterplantMoldInwardRequestContext obj)
        {
            try
            {
                var response = await _interplantMoldInwardRegisterServiceAsync.GetSandTypeList(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Grid data for inward entries; the JSON shape comes from the serialization helper.
        /// </summary>
        [HttpPost]
        [Route("GetMoldInwardGrid")]
        public async Task<HttpResponseMessage> GetMoldInwardGrid([FromBody] InterplantMoldInwardRequestContext obj)
        {
            try
            {
                var response = await _interplantMoldInwardRegisterServiceAsync.GetMoldInwardGrid(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Slip data for one inward entry, chosen by whatever the request context carries.
        /// </summary>
        [HttpPost]
        [Route("GetMoldInwardGRNSlip")]
        public async Task<HttpResponseMessage> GetMoldInwardGRNSlip([FromBody] InterplantMoldInwardRequestContext obj)
        {
            try
            {
                var response = await _interplantMoldInwardRegisterServiceAsync.GetMoldInwardGRNSlip(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Report data for inward entries, serialized and reparsed like the others.
        /// </summary>
        [HttpPost]
        [Route("GetMoldInwardReport")]
        public async Task<HttpResponseMessage> GetMoldInwardReport([FromBody] InterplantMoldInwardRequestContext obj)
        {
            try
            {
                var response = await _interplantMoldInwardRegisterServiceAsync.GetMoldInwardReport(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This action and the ones after it handle transfers, yet they still take the inward
        /// request context type.
        /// </summary>
        [HttpPost]
        [Route("GetMoldTransferGrid")]
        public async Task<HttpResponseMessage> GetMoldTransferGrid([FromBody] InterplantMoldInwardRequestContext obj)
        {
            try
            {
                var response = await _interplantMoldInwardRegisterServiceAsync.GetMoldTransferGrid(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the challan number from the service, passed through the same JSON round trip.
        /// </summary>
        [HttpPost]
        [Route("GetMoldTransferChallanNo")]
        public async Task<HttpResponseMessage> GetMoldTransferChallanNo([FromBody] InterplantMoldInwardRequestContext obj)
        {
            try
            {
                var response = await _interplantMoldInwardRegisterServiceAsync.GetMoldTransferChallanNo(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Slip data for a transfer, returned as a parsed JSON tree.
        /// </summary>
        [HttpPost]
        [Route("GetMoldTransferSlip")]
        public async Task<HttpResponseMessage> GetMoldTransferSlip([FromBody] InterplantMoldInwardRequestContext obj)
        {
            try
            {
                var response = await _interplantMoldInwardRegisterServiceAsync.GetMoldTransferSlip(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Report data for transfers, with the same error propagation as every other action.
        /// </summary>
        [HttpPost]
        [Route("GetMoldTransferReport")]
        public async Task<HttpResponseMessage> GetMoldTransferReport([FromBody] InterplantMoldInwardRequestContext obj)
        {
            try
            {
                var response = await _interplantMoldInwardRegisterServiceAsync.GetMoldTransferReport(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sand consumption data. It follows the same pattern and is the last endpoint in this
        /// controller.
        /// </summary>
        [HttpPost]
        [Route("FetchSandConsumption")]
        public async Task<HttpResponseMessage> FetchSandConsumption([FromBody] InterplantMoldInwardRequestContext obj)
        {
            try
            {
                var response = await _interplantMoldInwardRegisterServiceAsync.FetchSandConsumption(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return this.GetHttpResponse(ResponseStatus.OK, Newtonsoft.Json.JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}

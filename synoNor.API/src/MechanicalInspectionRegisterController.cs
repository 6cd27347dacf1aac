/*
 * Provides HTTP POST endpoints for the mechanical inspection register. Each endpoint reads a
 * MechanicalInspectionRequestContext from the body and delegates to the injected inspection
 * register service. Endpoints that return records or lookup values pass the service result through
 * SerializeToJsonDefaultHeaderName and back into an untyped JSON object. The count and existence
 * endpoints return the service's int boxed as object. Each endpoint reports Success once the
 * service call completes, and an exception from the service leaves the action through its catch
 * block.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The prefix is MechanicalInspection rather than the class name, so routes look like
    /// api/{namespace}/MechanicalInspection/GetDataForRegister.
    /// </summary>
    [RoutePrefix("api/{namespace}/MechanicalInspection")]
    [CustomAuthorizationFilter]
    public class MechanicalInspectionRegisterController : ControllerBase
    {
        /// <summary>
        /// Assigned once from the constructor parameter and used by every action; none of the
        /// actions null-check it.
        /// </summary>
        private readonly IMechanicalInspectionRegisterServiceAsync _MechanicalInspectionRegisterServiceAsync;

        public MechanicalInspectionRegisterController(IMechanicalInspectionRegisterServiceAsync IMechanicalInspectionRegisterServiceAsync)
        {
            _MechanicalInspectionRegisterServiceAsync = IMechanicalInspectionRegisterServiceAsync;
        }

        [HttpPost]
        [Route("GetDataForRegister")]
        public async Task<HttpResponseMessage> GetDataForRegister([FromBody] MechanicalInspectionRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run off the captured request
                // context, so code after the await should not depend on that context.
                var response = await _MechanicalInspectionRegisterServiceAsync.GetDataForRegister(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Re-parsing the helper's JSON into object hands GetHttpResponse a Json.NET token
                // tree shaped by the helper's output, not the service's typed result.
                return GetHttpResponse(ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody] MechanicalInspectionRequestContext obj)
        {
            try
            {
                int response = await _MechanicalInspectionRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                // The count skips the JSON round trip; the object type argument boxes the int
                // before it is wrapped.
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetHeatCode")]
        public async Task<HttpResponseMessage> GetHeatCode([FromBody] MechanicalInspectionRequestContext obj)
        {
            try
            {
                var response = await _MechanicalInspectionRegisterServiceAsync.GetHeatCode(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetHeatNo")]
        public async Task<HttpResponseMessage> GetHeatNo([FromBody] MechanicalInspectionRequestContext obj)
        {
            try
            {
                // GetHeatNo differs from GetHeatCode only in the service method called; both send
                // the whole context and use the same serialize-then-parse path.
                var response = await _MechanicalInspectionRegisterServiceAsync.GetHeatNo(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetCastingDetail")]
        public async Task<HttpResponseMessage> GetCastingDetail([FromBody] MechanicalInspectionRequestContext obj)
        {
            try
            {
                var response = await _MechanicalInspectionRegisterServiceAsync.GetCastingDetail(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, Newtonsoft.Json.JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("CheckPouringExists")]
        public async Task<HttpResponseMessage> CheckPouringExists([FromBody] MechanicalInspectionRequestContext obj)
        {
            try
            {
                // The service's int is returned as the payload unchanged; this action does not
                // turn it into true or false, so callers read the number itself.
                int response = await _MechanicalInspectionRegisterServiceAsync.CheckPouringExists(obj).ConfigureAwait(false);
                return GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

/*
 * Routes interplant casting inward register operations to
 * IInterplantCastingInwardRegisterServiceAsync, with one POST action per service method and
 * matching route and method names. Each action receives an
 * InterplantCastingInwardRegisterRequestContext from the body and awaits the service call without
 * resuming on the request context. It then converts the result to JSON with the base-class helper
 * and parses that into a dynamic object for GetHttpResponse. Unlike the other register controllers
 * shown, this one has no integer count action, so every response goes through the JSON round trip.
 */
using synoNor.API.CustomAuthorization;
using DAL.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The prefix and authorization filter cover all six actions.
    /// </summary>
    [RoutePrefix("api/{namespace}/InterplantCastingInwardRegister")]
    [CustomAuthorizationFilter]
    public class InterplantCastingInwardRegisterController : ControllerBase
    {
        /// <summary>
        /// Unlike the fields in the other controllers, this name starts with an uppercase letter.
        /// The constructor writes it and every action reads it.
        /// </summary>
        private IInterplantCastingInwardRegisterServiceAsync _InterplantCastingInwardRegisterServiceAsync;
        public InterplantCastingInwardRegisterController(IInterplantCastingInwardRegisterServiceAsync interplantCastingInwardRegisterServiceAsync)
        {
            _InterplantCastingInwardRegisterServiceAsync = interplantCastingInwardRegisterServiceAsync;
        }

        [HttpPost]
        [Route("RegisterInwardData")]
        public async Task<HttpResponseMessage> RegisterInwardData([FromBody] InterplantCastingInwardRegisterRequestContext obj)
        {
            try
            {
                // Whatever the service returns is wrapped with ResponseStatus.Success; only a
                // thrown exception leaves this method without that status.
                var response = await _InterplantCastingInwardRegisterServiceAsync.RegisterInwardData(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// This action shares its request type with every other action here, so which fields are
        /// used depends on the service method, not on binding.
        /// </summary>
        [HttpPost]
        [Route("CheckstockInwardData")]
        public async Task<HttpResponseMessage> CheckstockInwardData([FromBody] InterplantCastingInwardRegisterRequestContext obj)
        {
            try
            {
                var response = await _InterplantCastingInwardRegisterServiceAsync.CheckstockInwardData(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }


        [HttpPost]
        [Route("RegisterInwardDownloadData")]
        public async Task<HttpResponseMessage> RegisterInwardDownloadData([FromBody] InterplantCastingInwardRegisterRequestContext obj)
        {
            try
            {
                // The download variant passes its result through the same serialize-then-parse
                // path as the other actions.
                var response = await _InterplantCastingInwardRegisterServiceAsync.RegisterInwardDownloadData(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }
        [HttpPost]
        [Route("GetInwardData")]
        public async Task<HttpResponseMessage> GetInwardData([FromBody] InterplantCastingInwardRegisterRequestContext obj)
        {
            try
            {
                var response = await _InterplantCastingInwardRegisterServiceAsync.GetInwardData(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        [HttpPost]
        [Route("GetCastingInwardDetailById")]
        public async Task<HttpResponseMessage> GetCastingInwardDetailById([FromBody] InterplantCastingInwardRegisterRequestContext obj)
        {
            try
            {
                // The controller does no validation of the request context, so a missing or
                // unknown identifier is left for the service to handle.
                var response = await _InterplantCastingInwardRegisterServiceAsync.GetCastingInwardDetailById(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// The route string keeps the underscores of the method name, so the URL ends in
        /// InterPlant_HeatNo_HeatCode.
        /// </summary>
        [HttpPost]
        [Route("InterPlant_HeatNo_HeatCode")]
        public async Task<HttpResponseMessage> InterPlant_HeatNo_HeatCode([FromBody] InterplantCastingInwardRegisterRequestContext obj)
        {
            try
            {
                var response = await _InterplantCastingInwardRegisterServiceAsync.InterPlant_HeatNo_HeatCode(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

    }
}

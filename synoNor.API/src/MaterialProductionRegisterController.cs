/*
 * Serves one POST endpoint that passes a MaterialProductionRegisterRequestContext body to the
 * injected register service and returns the consumption report through the base class's JSON
 * wrapping, marked ResponseStatus.Success whenever no exception occurs.
 */
using DAL.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/MaterialProduction")]
    [CustomAuthorizationFilter]
    public class MaterialProductionRegisterController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor and never reassigned; a null service fails only when the
        /// report is requested.
        /// </summary>
        private IMaterialProductionRegisterServiceAsync _materialProductionRegisterServiceAsync;
        public MaterialProductionRegisterController(IMaterialProductionRegisterServiceAsync materialProductionRegisterServiceAsync)
        {
            _materialProductionRegisterServiceAsync = materialProductionRegisterServiceAsync;
        }

        [Route("GetMaterialProductionConsumptionReport")]
        [HttpPost]
        public async Task<HttpResponseMessage> GetMaterialProductionConsumptionReport([FromBody] MaterialProductionRegisterRequestContext obj)
        {
            try
            {
                var response = await _materialProductionRegisterServiceAsync.GetMaterialProductionConsumptionReport(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // The result is serialized and then parsed back into a Json.NET token tree, so the
                // payload keeps the names written by SerializeToJsonDefaultHeaderName.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Errors are not converted here; they leave the action as exceptions.
                throw ex;
            }
        }
    }
}

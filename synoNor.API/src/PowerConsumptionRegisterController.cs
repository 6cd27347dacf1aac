/*
 * Serves a single meter reading query under api/{namespace}/PowerConsumption, with the class-level
 * CustomAuthorizationFilter in front of it. The action binds a
 * PowerConsumptionRegisterRequestContext from the body and awaits the injected service. It returns
 * the result, re-parsed from the base-class JSON serialization, inside a success response.
 */
using AutoMapper;
using DAL.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/PowerConsumption")]
    [CustomAuthorizationFilter]
    public class PowerConsumptionRegisterController : ControllerBase

    {
        #region DLL Ref

        private IPowerConsumptionRegisterServiceAsync _IPowerConsumptionRegisterServiceAsync;
        #endregion
        /// <summary>
        /// Without a parameterless constructor, Web API needs a dependency resolver that supplies
        /// this service.
        /// </summary>
        public PowerConsumptionRegisterController(IPowerConsumptionRegisterServiceAsync
            powerConsumptionRegisterServiceAsync) : base()
        {
            _IPowerConsumptionRegisterServiceAsync = powerConsumptionRegisterServiceAsync;

        }
        [HttpPost]
        [Route("GetMeterReading")]
        public async Task<HttpResponseMessage> GetMeterReading([FromBody]PowerConsumptionRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPowerConsumptionRegisterServiceAsync.GetMeterReading(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse<Object>(ResponseStatus.Success,
                    JsonConvert.DeserializeObject<Object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

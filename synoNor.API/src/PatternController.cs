/*
 * Serves pattern and die-code lookups, each action delegating to the injected
 * IPatternServiceAsync. GetPatternCode returns the service result directly, while the other three
 * pass it through SerializeToJsonDefaultHeaderName and parse the JSON text back into a generic
 * token with JsonConvert before wrapping it in an OK response. Every action rethrows what it
 * catches, so none turns a failure into a status code itself.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Repository;
using synoNor.Servicie;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Unlike the machine-shop rejection controller, authorization is attached to each action
    /// rather than to the class, so the filter covers only the actions that carry it.
    /// </summary>
    [RoutePrefix("api/{namespace}/Pattern")]
    
    public class PatternController : ControllerBase
    {

        IPatternServiceAsync _PatternService;

        public PatternController(IPatternServiceAsync PatternService)
        {
            _PatternService = PatternService;
        }
        [CustomAuthorizationFilter]
        [Route("GetPatternCode")]
        [HttpPost]
        public async Task<System.Net.Http.HttpResponseMessage> GetPatternCode([FromBody] Common.Models.Request.GetPatternCode getPatternCode)
        {
            try
            {
                // The service result is passed on as is, so its type decides the response shape
                // directly.
                var result = await _PatternService.GetPatternCode(getPatternCode).ConfigureAwait(continueOnCapturedContext: false);
                var response = result;
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorizationFilter]
        [Route("GetPatternListWithPlantMapping")]
        [HttpPost]
        public async Task<System.Net.Http.HttpResponseMessage> GetPatternListWithPlantMapping([FromBody] clsPattern pattern)
        {
            try
            {
                var response = await (_PatternService.GetPatternListWithPlantMapping(pattern)).ConfigureAwait(continueOnCapturedContext: false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);


                // DeserializeObject<object> turns the helper's JSON string into a Newtonsoft token
                // tree, so the returned body follows that string's property names.
                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorizationFilter]
        [Route("Get_DieCode")]
        [HttpGet]
        public async Task<System.Net.Http.HttpResponseMessage> Get_DieCode()
        {
            try
            {
                // A GET with no input: the service call takes no arguments, so there is no
                // filtering by caller data here.
                var response = await (_PatternService.Get_DieCode()).ConfigureAwait(continueOnCapturedContext: false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);


                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorizationFilter]
        [Route("GetPatternDieCode")]
        [HttpPost]
        public async Task<System.Net.Http.HttpResponseMessage> GetPatternDieCode(DAL.Models.Request.CoreRegisterRequestContext obj)
        {
            try
            {
                var response = await (_PatternService.GetPatternDieCode(obj)).ConfigureAwait(continueOnCapturedContext: false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);


                return GetHttpResponse(Common.Models.Response.ResponseStatus.OK, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

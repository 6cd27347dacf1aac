/*
 * Serves spectro configuration through three actions. Two GET actions read element lists from the
 * injected service and return them as parsed JSON. One POST action passes a
 * SpectroConfigRequestContext to UpdateSpectroConfigAsync and returns its result unchanged. Every
 * action answers with a Success status from GetHttpResponse and rethrows any exception.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using Newtonsoft.Json;
using synoNor.API.CustomAuthorization;
using DAL.Models.Request;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Request;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/SpectroConfig")]
    [CustomAuthorizationFilter]
    public class SpectroConfigController : ControllerBase
   {
        /// <summary>
        /// All three actions share this injected service; it is assigned only in the constructor.
        /// </summary>
        ISpectroConfigServiceAsync ISpectroConfigServiceAsync;

        public SpectroConfigController(ISpectroConfigServiceAsync _ISpectroConfigServiceAsync)
        {
            this.ISpectroConfigServiceAsync = _ISpectroConfigServiceAsync;
        }
        /// <summary>
        ///  get synoNor spectro config elements
        /// </summary>
        [HttpGet]
        [Route("FetchElements")]
        public async Task<HttpResponseMessage> FetchElements()
        {
            try
            {
                // No input is taken, so the service decides which elements come back, and an empty
                // result is still wrapped as Success.
                var response = await this.ISpectroConfigServiceAsync.FetchElements().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        ///  get synoNor PhysicalElements
        /// </summary>
        [HttpGet]
        [Route("FetchPhysicalElements")]
        public async Task<HttpResponseMessage> FetchPhysicalElements()
        {
            try
            {
                // This follows the same serialize-then-parse path as FetchElements, so the list
                // reaches the client in the shape SerializeToJsonDefaultHeaderName emits.
                var response = await this.ISpectroConfigServiceAsync.FetchPhysicalElements().ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// save spectro config
        /// </summary>
        /// <param name="request">spectro config request</param>
        [HttpPost]
        [Route("UpdateSpectroConfig")]
        public async Task<HttpResponseMessage> UpdateSpectroConfig([FromBody]SpectroConfigRequestContext request)
        {
            try
            {
                    // The update result skips the JSON round trip and goes to GetHttpResponse as
                    // returned, whatever value the service uses to report the outcome.
                    var result = await ISpectroConfigServiceAsync.UpdateSpectroConfigAsync(request).ConfigureAwait(false);
                    return GetHttpResponse(synoNor.Common.Models.Response.ResponseStatus.Success, result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

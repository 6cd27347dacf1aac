/*
 * Serves configuration data through the injected configuration service: the GetPermitir result,
 * page configuration for an entity, process and menu, and the server configurations. Each action
 * awaits one service call and wraps the result with GetHttpResponse. Server configurations are
 * first round-tripped through SerializeToJsonDefaultHeaderName and Json.NET. Exceptions are
 * rethrown.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

using synoNor.Common;
using synoNor.Common.Models;
using synoNor.Servicie.Interface;
using System.Security.Cryptography;
using Newtonsoft.Json;
using synoNor.Common.Models.Request;
using System.Configuration;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;


namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The class carries no authorization attribute, so among these actions only
    /// GetServerConfigurations, which has its own CustomAuthorizationFilter, gets that filter.
    /// </summary>
    [RoutePrefix("api/{namespace}/Configuration")]
    public class ConfigurationController : ControllerBase
    {
        private IConfigurationServiceAsync _ConfigurationService;


        /// <summary>
        /// The service arrives through constructor injection and needs a configured dependency
        /// resolver, because there is no parameterless constructor.
        /// </summary>
        public ConfigurationController(IConfigurationServiceAsync ConfigurationService)
        {
            _ConfigurationService = ConfigurationService;

        }

        /// <summary>
        /// Get Permitir
        /// </summary>
        [HttpGet, Route("GetPermitir")]
        public async Task<HttpResponseMessage> GetPermitir()
        {
            try
            {
                var response = await _ConfigurationService.GetPermitir().ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Get Page Configuration
        /// </summary>
        [HttpPost, Route("GetPageConfig")]
        public async Task<HttpResponseMessage> GetPageConfig([FromBody] GetPageConfig getPageConfig)
        {
            try
            {
                // EntityId, processId and MenuId are read from the body. A missing body leaves
                // getPageConfig null, and this line then throws.
                var response = await _ConfigurationService.GetPageConfig(getPageConfig.EntityId, getPageConfig.processId, getPageConfig.MenuId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Server Configurations
        /// </summary>
        [HttpGet, Route("GetServerConfigurations")]
        [CustomAuthorizationFilter]
        public async Task<HttpResponseMessage> GetServerConfigurations()
        {
            try
            {
                var response = await _ConfigurationService.GetServerConfigurations().ConfigureAwait(false);
                // The configurations are serialized by the base helper and parsed back into a
                // Json.NET object tree, so the client receives that helper's JSON.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

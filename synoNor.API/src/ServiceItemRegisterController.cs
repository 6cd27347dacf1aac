/*
 * Provides authorized POST endpoints under api/{namespace}/ServiceItemRegister that run
 * service-item register queries through the injected IServiceItemRegisterServiceAsync. Every
 * action takes a DAL.ServiceItemRegisterRequestContext and passes it unchanged to the service
 * method of the same name. The type is written with its full DAL prefix because this file imports
 * no DAL namespace. Only GetTotalRecords returns the service result as is. The other actions pass
 * it through the ControllerBase serializer and Json.NET parsing before GetHttpResponse labels it
 * Success, and exceptions propagate unchanged.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is matched by routing only, and CustomAuthorizationFilter guards all
    /// actions declared below.
    /// </summary>
    [RoutePrefix("api/{namespace}/ServiceItemRegister")]
    [CustomAuthorizationFilter]
    public class ServiceItemRegisterController : ControllerBase
    {
        /// <summary>
        /// Holds the only dependency; it is assigned in the constructor and used by every action.
        /// </summary>
        private IServiceItemRegisterServiceAsync _IServiceItemRegisterServiceAsync;

        /// <summary>
        /// Web API can create this controller only through a dependency resolver that supplies the
        /// service, because there is no parameterless constructor.
        /// </summary>
        public ServiceItemRegisterController(IServiceItemRegisterServiceAsync IServiceItemRegisterServiceAsync)
        {
            _IServiceItemRegisterServiceAsync = IServiceItemRegisterServiceAsync;
        }

        /// <summary>
        /// The parameter has no [FromBody] attribute, yet as a complex type it is still bound from
        /// the request body, just as in GetTotalRecords where the attribute is explicit.
        /// </summary>
        [HttpPost]
        [Route("GetServiceItemMasterDetails")]
        public async Task<HttpResponseMessage> GetServiceItemMasterDetails(DAL.ServiceItemRegisterRequestContext obj)
        {
            try
            {
                var response = await _IServiceItemRegisterServiceAsync.GetServiceItemMasterDetails(obj).ConfigureAwait(false);
                // The result is turned into JSON by the base-class helper and parsed back into an
                // untyped token, so the helper decides the names the client sees.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetTotalRecords")]
        public async Task<HttpResponseMessage> GetTotalRecords([FromBody] DAL.ServiceItemRegisterRequestContext obj)
        {
            try
            {
                // The total count is sent without the serialize-and-parse step the other actions
                // use.
                var response = await _IServiceItemRegisterServiceAsync.GetTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetServiceItemName")]
        public async Task<HttpResponseMessage> GetServiceItemName(DAL.ServiceItemRegisterRequestContext obj)
        {
            try
            {
                var response = await _IServiceItemRegisterServiceAsync.GetServiceItemName(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetServiceCode")]
        public async Task<HttpResponseMessage> GetServiceCode(DAL.ServiceItemRegisterRequestContext obj)
        {
            try
            {
                // The request context is forwarded unchanged; this controller reads none of its
                // fields.
                var response = await _IServiceItemRegisterServiceAsync.GetServiceCode(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetItemTypeForServiceItem")]
        public async Task<HttpResponseMessage> GetItemTypeForServiceItem(DAL.ServiceItemRegisterRequestContext obj)
        {
            try
            {
                var response = await _IServiceItemRegisterServiceAsync.GetItemTypeForServiceItem(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        

        /// <summary>
        /// Follows the same pattern as GetServiceItemMasterDetails with the same request type, so
        /// which fields act as the lookup key is decided entirely by the service.
        /// </summary>
        [HttpPost]
        [Route("GetServiceItemMasterDetailsById")]
        public async Task<HttpResponseMessage> GetServiceItemMasterDetailsById(DAL.ServiceItemRegisterRequestContext obj)
        {
            try
            {
                var response = await _IServiceItemRegisterServiceAsync.GetServiceItemMasterDetailsById(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

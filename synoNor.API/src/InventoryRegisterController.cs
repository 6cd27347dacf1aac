/*
 * Exposes core and molding inventory queries as POST endpoints, forwarding each
 * InventoryRegisterRequestContext body to IInventoryRegisterServiceAsync. All four actions
 * serialize the service result with the base-class helper, parse it back into a dynamic Json.NET
 * object, and return it through GetHttpResponse with a success status. The only state is the
 * injected service reference.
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
    /// Because of the class-level prefix and filter, the four routes are
    /// api/{namespace}/InventoryRegister/GetCoreInventoryData, GetCoreInventoryByPlantId,
    /// GetMoldingInventoryData and GetMoldInventoryByPlantId.
    /// </summary>
    [RoutePrefix("api/{namespace}/InventoryRegister")]
    [CustomAuthorizationFilter]
    public class InventoryRegisterController : ControllerBase
    {
        /// <summary>
        /// Injected once; the controller keeps no other state between requests.
        /// </summary>
        private IInventoryRegisterServiceAsync _inventoryRegisterServiceAsync;
        public InventoryRegisterController(IInventoryRegisterServiceAsync inventoryRegisterServiceAsync)
        {
            _inventoryRegisterServiceAsync = inventoryRegisterServiceAsync;
        }

        [HttpPost]
        [Route("GetCoreInventoryData")]
        public async Task<HttpResponseMessage> GetCoreInventoryData([FromBody] InventoryRegisterRequestContext obj)
        {
            try
            {
                var response = await _inventoryRegisterServiceAsync.GetCoreInventoryData(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        [HttpPost]
        [Route("GetCoreInventoryByPlantId")]
        public async Task<HttpResponseMessage> GetCoreInventoryByPlantId([FromBody] InventoryRegisterRequestContext obj)
        {
            try
            {
                // The route has no id segment, so any value this action needs arrives in the
                // request body.
                var response = await _inventoryRegisterServiceAsync.GetCoreInventoryByPlantId(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        [HttpPost]
        [Route("GetMoldingInventoryData")]
        public async Task<HttpResponseMessage> GetMoldingInventoryData([FromBody] InventoryRegisterRequestContext obj)
        {
            try
            {
                var response = await _inventoryRegisterServiceAsync.GetMoldingInventoryData(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// This route and its service method say Mold, while the matching data action says Molding,
        /// so clients must use the names exactly as written.
        /// </summary>
        [HttpPost]
        [Route("GetMoldInventoryByPlantId")]
        public async Task<HttpResponseMessage> GetMoldInventoryByPlantId([FromBody] InventoryRegisterRequestContext obj)
        {
            try
            {
                var response = await _inventoryRegisterServiceAsync.GetMoldInventoryByPlantId(obj).ConfigureAwait(false);
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // An exception from the service is rethrown to Web API rather than turned into an
                // error response here.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }
    }
}

/*
 * Serves purchase-item register lookups, a stock fetch and a delete as authorized POST endpoints
 * under api/{namespace}/PurchaseItemRegister. Each action forwards its
 * PurchaseItemRegisterRequestContext to the matching method of the injected
 * IPurchaseItemRegisterServiceAsync, which is the controller's only state. The total-count and
 * delete results reach GetHttpResponse as returned. The others are first serialized by the
 * ControllerBase helper and parsed back into untyped JSON. Service exceptions are rethrown instead
 * of being mapped to an error status.
 */
using DAL.Models.Request;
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
    [RoutePrefix("api/{namespace}/PurchaseItemRegister")]
    [CustomAuthorizationFilter]
    public class PurchaseItemRegisterController : ControllerBase
    {
        /// <summary>
        /// Set once in the constructor and shared by all actions of this controller instance.
        /// </summary>
        private IPurchaseItemRegisterServiceAsync _IPurchaseItemRegisterServiceAsync;

        public PurchaseItemRegisterController(IPurchaseItemRegisterServiceAsync IPurchaseItemRegisterServiceAsync)
        {
            _IPurchaseItemRegisterServiceAsync = IPurchaseItemRegisterServiceAsync;
        }

        /// <summary>
        /// No [FromBody] attribute appears here, but Web API binds a complex parameter type from
        /// the request body by default, so the context is still read from the posted JSON.
        /// </summary>
        [HttpPost]
        [Route("GetPurchaseItemMasterDetails")]
        public async Task<HttpResponseMessage> GetPurchaseItemMasterDetails(PurchaseItemRegisterRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run without the request context; the
                // lines after it do not need that context.
                var response = await _IPurchaseItemRegisterServiceAsync.GetPurchaseItemMasterDetails(obj).ConfigureAwait(false);
                // The round trip through the helper's JSON and JsonConvert.DeserializeObject means
                // GetHttpResponse receives a JToken shaped by that helper, not the typed service
                // result.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetTotalPurchaseItemMasterDetails")]
        public async Task<HttpResponseMessage> GetTotalPurchaseItemMasterDetails(PurchaseItemRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPurchaseItemRegisterServiceAsync.GetTotalPurchaseItemMasterDetails(obj).ConfigureAwait(false);
                // The total is passed directly, with no serialization step.
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetDetailsFromPurchaseItemMaster")]
        public async Task<HttpResponseMessage> GetDetailsFromPurchaseItemMaster(PurchaseItemRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPurchaseItemRegisterServiceAsync.GetDetailsFromPurchaseItemMaster(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetCustomersFromCustomerPurchaseitemMappping")]
        public async Task<HttpResponseMessage> GetCustomersFromCustomerPurchaseitemMappping(PurchaseItemRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPurchaseItemRegisterServiceAsync.GetCustomersFromCustomerPurchaseitemMappping(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetPurchaseItemDetailsExcel")]
        public async Task<HttpResponseMessage> GetPurchaseItemDetailsExcel(PurchaseItemRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPurchaseItemRegisterServiceAsync.GetPurchaseItemDetailsExcel(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The URL comes from the Route attribute, so the path is FetchItemStock although the
        /// method is named Fetch_Item_Stock; renaming the method leaves the endpoint unchanged.
        /// </summary>
        [HttpPost]
        [Route("FetchItemStock")]
        public async Task<HttpResponseMessage> Fetch_Item_Stock(PurchaseItemRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPurchaseItemRegisterServiceAsync.Fetch_Item_Stock(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The delete is exposed as a POST with the context in the body, and its route again
        /// differs from the underscored method name.
        /// </summary>
        [HttpPost]
        [Route("DeleteFromPurchaseItemMaster")]
        public async Task<HttpResponseMessage> Delete_From_PurchaseItemMaster(PurchaseItemRegisterRequestContext obj)
        {
            try
            {
                var response = await _IPurchaseItemRegisterServiceAsync.Delete_From_PurchaseItemMaster(obj).ConfigureAwait(false);
                // Success is sent whenever the service call returns, whatever the returned value
                // reports about the delete; only an exception stops it.
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

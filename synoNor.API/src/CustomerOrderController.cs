/*
 * Exposes customer order operations as POST endpoints under api/{namespace}/CustomerOrder, all
 * guarded by the custom authorization filter. Every action passes its bound request object to the
 * injected order service, awaits the result and wraps it in an OK response through the base
 * class's GetHttpResponse. The four query actions (order data, entry number, order detail and item
 * detail) first round-trip the result through SerializeToJsonDefaultHeaderName and
 * JsonConvert.DeserializeObject. The insert, update, status and send actions return the service
 * result as is. Exceptions are not handled here; they are rethrown to the Web API pipeline.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using DAL.Models;
using synoNor.API.CustomAuthorization;
using synoNor.Servicie.Interface;
using synoNor.Common.Models;
using synoNor.Common.Models.Response;
using System.Threading.Tasks;
using Newtonsoft.Json;
using DAL.Models.Request;
using synoNor.Common.Models.Request;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/CustomerOrder")]
    [CustomAuthorizationFilter]
    public class CustomerOrderController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor from injection, and every action below calls through it, so
        /// it must be non-null before any request arrives.
        /// </summary>
        private ICustomerOrderServiceAsync _ICustomerOrderServiceAsync;
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="iCustomerOrderServiceAsync"></param>
        public CustomerOrderController(ICustomerOrderServiceAsync iCustomerOrderServiceAsync)
        {
            this._ICustomerOrderServiceAsync = iCustomerOrderServiceAsync;
        }

        /// <summary>
        /// GetCustomerOrderData
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("GetCustomerOrderData")]
        public async Task<HttpResponseMessage> GetCustomerOrderData(CustomerOrderRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the remainder of the method continue without resuming
                // on the captured request synchronization context.
                var response = await _ICustomerOrderServiceAsync.GetCustomerOrderData(obj).ConfigureAwait(false);
                // The typed result becomes a JSON string through the base helper and is parsed
                // back by the non-generic DeserializeObject into a JObject, JArray or JValue, so
                // the response body follows the JSON that helper writes rather than the typed
                // object.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                // The catch adds no handling: any service failure propagates out of the action
                // unchanged in type.
                throw ex;
            }
        }

        /// <summary>
        /// OrderTransferStatusUpdate
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("OrderTransferStatusUpdate")]
        public async Task<HttpResponseMessage> OrderTransferStatusUpdate([FromBody]CustomerOrderRequestContext obj)
        {
            try
            {
                // Unlike the query actions, the service result goes straight to GetHttpResponse
                // without the JSON round trip.
                var response = await _ICustomerOrderServiceAsync.OrderTransferStatusUpdate(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Forwards to InsertOrderMasterAsync, and shares the OrderMasterRequestContext body type
        /// with UpdateOrderMaster, CheckCastingDeleted, GetOrderDetail and GetOrderItemDetail, so a
        /// change to that type affects all five routes.
        /// </summary>
        [HttpPost]
        [Route("InsertOrderMaster")]
        public async Task<HttpResponseMessage> InsertOrderMaster([FromBody] OrderMasterRequestContext obj)
        {
            try
            {
                var response = await _ICustomerOrderServiceAsync.InsertOrderMasterAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// UpdateOrderMaster
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("UpdateOrderMaster")]
        public async Task<HttpResponseMessage> UpdateOrderMaster([FromBody] OrderMasterRequestContext obj)
        {
            try
            {
                var response = await _ICustomerOrderServiceAsync.UpdateOrderMasterAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetEntryNoAsync
        /// </summary>
        /// <param name="getmeltingentry"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetEntryNo")]
        public async Task<HttpResponseMessage> GetEntryNo([FromBody] MeltingEntryWeb getmeltingentry)
        {
            try
            {
                // The only action whose body binds to MeltingEntryWeb instead of an order context;
                // its result takes the same serialize-then-parse path as GetCustomerOrderData.
                var response = await _ICustomerOrderServiceAsync.GetEntryNo(getmeltingentry).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// CheckCastingDeletedAsync
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("CheckCastingDeleted")]
        public async Task<HttpResponseMessage> CheckCastingDeleted([FromBody] OrderMasterRequestContext obj)
        {
            try
            {
                var response = await _ICustomerOrderServiceAsync.CheckCastingDeletedAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetOrderDetail
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetOrderDetail")]
        public async Task<HttpResponseMessage> GetOrderDetail(OrderMasterRequestContext obj)
        {
            // There is no [FromBody] attribute here, but Web API binds a complex-type parameter
            // from the body by default, so this binds like the attributed actions.
            try
            {
                var response = await _ICustomerOrderServiceAsync.GetOrderDetail(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetOrderItemDetail
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetOrderItemDetail")]
        public async Task<HttpResponseMessage> GetOrderItemDetail(OrderMasterRequestContext obj)
        {
            try
            {
                var response = await _ICustomerOrderServiceAsync.GetOrderItemDetail(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// SendCustomerOrderDataToNodeze
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("SendToNodeze")]
        public async Task<HttpResponseMessage> SendToNodeze([FromBody]CustomerOrderRequestContext obj)
        {
            try
            {
                // Clients post to the SendToNodeze route segment, which maps onto the service's
                // SendCustomerOrderDataToNodeze.
                var response = await _ICustomerOrderServiceAsync.SendCustomerOrderDataToNodeze(obj).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}

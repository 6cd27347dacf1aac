/*
 * Exposes purchase-order operations as POST endpoints. Each action reads fields from a request
 * body and forwards them to the injected asynchronous purchase-order service. The listing and
 * lookup actions wrap whatever the service returns in a success response built by the base class.
 * Approve and disapprove turn the service's integer result into either a success or an error
 * response, and they take the acting user from the base class's SignedInUserId rather than from
 * the body. Exceptions from the service are rethrown out of each action.
 */
using DAL;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The {namespace} segment is matched as a route value, so these actions answer under any value
    /// in that position.
    /// </summary>
    [RoutePrefix("api/{namespace}/PurchaseOrder")]
    public class PurchaseOrderController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor and shared by every action on this controller instance.
        /// </summary>
        private IPurchaseOrderServiceAsync _PurchaseOrderService;
        public PurchaseOrderController(IPurchaseOrderServiceAsync PurchaseOrderService)
        {
            _PurchaseOrderService = PurchaseOrderService;
        }

        [HttpPost]
        [Route("GetPurchaseOrderRegisterList")]
        public async Task<HttpResponseMessage> GetPurchaseOrderRegisterList([FromBody] GetPurchaseOrderDetail purchaseorderlist)
        {
            try
            {
                // The service receives these nineteen body fields by position, so their order here
                // must follow the service method's parameter list. UserId comes from the body in
                // this action, unlike in approve and disapprove.
                var response = await _PurchaseOrderService.GetPurchaseOrderRegisterList(
                    purchaseorderlist.PurchaseItemId,
                    purchaseorderlist.CustomerId,
                    purchaseorderlist.CustomerOrderNo,
                    purchaseorderlist.PurchaseOrderId,
                    purchaseorderlist.ItemName,
                            purchaseorderlist.DateFrom,
                            purchaseorderlist.DateTo,
                            purchaseorderlist.SeriesID,
                     purchaseorderlist.PageNumber,
                     purchaseorderlist.PageSize,
                     purchaseorderlist.InitialLoad,
                     purchaseorderlist.ShowAll,
                     purchaseorderlist.OrderStatus,
                     purchaseorderlist.CancelStatus,
                     purchaseorderlist.UserId,
                     purchaseorderlist.EntityID,
                     purchaseorderlist.PlantId,
                     purchaseorderlist.APP,
                     purchaseorderlist.pageCon_ApproveLevel
                    ).ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                // Rethrowing hands the exception to the Web API pipeline; no error response is
                // built in this action.
                throw ex;
            }
        }
        /// <summary>
        /// api used to get purchase order item list
        /// </summary>
        /// <param name="purchaseorderlist"></param>
        /// <returns></returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPurchaseOrderItemList")]
        public async Task<HttpResponseMessage> GetPurchaseOrderItemList([FromBody] GetPurchaseOrderDetail purchaseorderlist)
        {
            try
            {
                // Only PurchaseOrderId is read from the shared request type, and every other field
                // in the body is ignored.
                var response = await _PurchaseOrderService.GetPurchaseOrderItemList(
                  purchaseorderlist.PurchaseOrderId
                    ).ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("ApprovePurchaseOrder")]
        public async Task<HttpResponseMessage> ApprovePurchaseOrder([FromBody] GetPurchaseOrderDetail purchaseorderlist)
        {
            try
            {
                // The approver is SignedInUserId from the base class, so a user id sent in the
                // body has no effect here. UserType and pageCon_ApproveLevel still come from the
                // body.
                var response = await _PurchaseOrderService.ApprovePurchaseOrder(
                    purchaseorderlist.PurchaseOrderId,
                        purchaseorderlist.UserType,
                        purchaseorderlist.pageCon_ApproveLevel,
                        SignedInUserId
                    ).ConfigureAwait(false);
                // A positive result counts as success: for example, 1 gives a success response
                // with no data. A result of 0 or any negative value returns the generic error
                // message instead of throwing.
                if (response > 0)
                    return GetHttpResponse(ResponseStatus.Success);
                else
                    return GetHttpResponse(ResponseStatus.Error, "The application has encountered an unknown error.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("DisapprovePurchaseOrder")]
        public async Task<HttpResponseMessage> DisapprovePurchaseOrder([FromBody] GetPurchaseOrderDetail purchaseorderlist)
        {
            try
            {
                // The argument order differs from ApprovePurchaseOrder. The signed-in user is
                // passed second and the reason third, matching the disapprove service call.
                var response = await _PurchaseOrderService.DisapprovePurchaseOrder(
                    purchaseorderlist.PurchaseOrderId,
                    SignedInUserId,
                    purchaseorderlist.Reason,
                    purchaseorderlist.pageCon_ApproveLevel
                    ).ConfigureAwait(false);
                if (response > 0)
                    return GetHttpResponse(ResponseStatus.Success);
                else
                    return GetHttpResponse(ResponseStatus.Error, "The application has encountered an unknown error.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Purchase Order Number List
        /// </summary>
        /// <param name="purchaseorderlist"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("GetAllPoNo")]
        public async Task<HttpResponseMessage> GetAllPoNo([FromBody] GetPurchaseOrderDetail purchaseorderlist)
        {
            try
            {
                // Purchase order numbers are filtered by entity, plant and the date range, all
                // taken from the body.
                var response = await _PurchaseOrderService.GetAllPoNo(
                    purchaseorderlist.EntityID,
                        purchaseorderlist.PlantId,
                        purchaseorderlist.DateFrom,
                        purchaseorderlist.DateTo
                    ).ConfigureAwait(false);

                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("PurchaseOrders")]
        public async Task<HttpResponseMessage> PurchaseOrders([FromBody] List<PurchaseOrderInsertRequest> purchaseOrders)
        {
            try
            {
                // The whole list is handed to the service in one call, exactly as received, with
                // no filtering or per-item checks in the controller.
                var response = await _PurchaseOrderService.BulkInsertPurchaseOrder(purchaseOrders).ConfigureAwait(false);
                // Whatever the bulk insert returns is sent back unchanged inside a success
                // response.
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

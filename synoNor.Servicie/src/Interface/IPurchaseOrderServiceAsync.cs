/*
 * Declares asynchronous purchase order operations: two list queries, an approve and disapprove
 * pair that each return an int, and a bulk insert that reports on the whole batch through one
 * ResponseVM.
 */
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IPurchaseOrderServiceAsync
    {
        /// <summary>
        /// All 19 arguments are positional, with dates passed as strings and PageNumber before
        /// PageSize, so a swapped pair of same-typed arguments still compiles.
        /// </summary>
        Task<IEnumerable<SetPurchaseOrderList>> GetPurchaseOrderRegisterList(Guid PurchaseItemId, Guid CustomerId, string CustomerOrderNo, Guid PurchaseOrderId, string ItemName, string DateFrom, string DateTo, long SeriesID, long PageNumber, long PageSize, int InitialLoad, bool ShowAll, bool OrderStatus, bool CancelStatus, long UserId, long EntityId, string PlantId, int APP, int pageCon_ApproveLevel);
        Task<IEnumerable<SetPurchaseOrderItemList>> GetPurchaseOrderItemList(Guid PurchaseOrderId);
        Task<int> ApprovePurchaseOrder(Guid PurchaseOrderId, string UserType, int pageCon_ApproveLevel, long UserId);
        /// <summary>
        /// Argument order differs from ApprovePurchaseOrder: UserId is second here and the approval
        /// level comes last.
        /// </summary>
        Task<int> DisapprovePurchaseOrder(Guid PurchaseOrderId, long UserId, string Reason, int pageCon_ApproveLevel);
        Task<IEnumerable<SetPurchaseOrderList>> GetAllPoNo(long EntityID, string PlantId, string DateFrom, string DateTo);
        Task<ResponseVM> BulkInsertPurchaseOrder(List<PurchaseOrderInsertRequest> purchaseOrders);
    }
}

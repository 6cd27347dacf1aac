/*
 * Filter and paging parameters for fetching sales invoice details by item, customer, dispatch,
 * date range, status, user and plant. DateFrom and DateTo arrive as text, so nothing parses them
 * at binding. isExport and isCancel start false when the caller leaves them unset.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetSalesInvoiceDetail
    {
        public Guid PurchaseItemId { get; set; }
        public Guid CustomerId { get; set; }
        public long DispatchId { get; set; }
        public string ItemName { get; set; }
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        public long SeriesID { get; set; }
        /// <summary>
        /// PageNumber and PageSize are long values, and no bounds are checked here.
        /// </summary>
        public long PageNumber { get; set; }
        public long PageSize { get; set; }
        public bool ShowAll { get; set; }
        public bool OrderStatus { get; set; }
        public bool CancelStatus { get; set; }
        public string UserType { get; set; }
        public long UserId { get; set; }
        public string Reason { get; set; }
        public long EntityID { get; set; }
        public string PlantId { get; set; }
        public int APP { get; set; }
        public int PrintCustomerCode { get; set; }
        public int pageCon_ApproveLevel { get; set; }
        public string ModuleName { get; set; }
        public Guid castingId { get; set; }
        public string challanNo { get; set; }
        public string castingName { get; set; }
        public bool isExport { get; set; } = false;
        public bool isCancel { get; set; } = false;
        public int condOfSupply { get; set; }
        public int isProforma { get; set; }
    }
}

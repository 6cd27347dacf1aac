/*
 * Carries the search, paging and status filters for a purchase order detail request as plain
 * properties with no validation.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Class : GetPurchaseOrderDetail

    /// <summary>
    /// Class to Get Purchase Order Detail.
    /// </summary>
    public class GetPurchaseOrderDetail
    {
        #region Public Properties

        public Guid PurchaseItemId { get; set; }
        public Guid CustomerId { get; set; }
        public string CustomerOrderNo { get; set; }
        public Guid PurchaseOrderId { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// DateFrom and DateTo are strings, so this type does not enforce any date format.
        /// </summary>
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        public long SeriesID { get; set; }
        /// <summary>
        /// PageNumber and PageSize are longs with no lower bound; both are 0 if not set.
        /// </summary>
        public long PageNumber { get; set; }
        public long PageSize { get; set; }
        public int InitialLoad { get; set; }
        public bool ShowAll { get; set; }
        public bool OrderStatus { get; set; }
        public bool CancelStatus { get; set; }
        public string UserType { get; set; }
        public long UserId { get; set; }
        public string Reason { get; set; }
        public long EntityID { get; set; }
        public string PlantId { get; set; }
        /// <summary>
        /// APP and pageCon_ApproveLevel are ints, 0 when omitted.
        /// </summary>
        public int APP { get; set; }
        public int pageCon_ApproveLevel { get; set; }

        #endregion
    }
    #endregion //Class : GetPurchaseOrderDetail
}

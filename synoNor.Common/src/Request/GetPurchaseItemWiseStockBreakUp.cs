/*
 * Bundles the date range, item hierarchy ids and display switches for a purchase item-wise stock
 * break-up request.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : PurchaseItemWiseStockBreakUp

    /// <summary>
    /// Get PurchaseItemWiseStockBreakUp List.
    /// </summary>
    public class GetPurchaseItemWiseStockBreakUp
    {
        #region Public Properties


        public bool isStockDeduct { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid itemId { get; set; }
        public Guid groupId { get; set; }
        public Guid subGroupId { get; set; }
        public Guid typeId { get; set; }
        public bool isIncludeZero { get; set; }
        public bool isFloorStockDisplay { get; set; }
        public int entityId { get; set; }
        /// <summary>
        /// Days is an int with no range check here; it is 0 when omitted.
        /// </summary>
        public int Days { get; set; }
        /// <summary>
        /// isDeadItemList, isIncludeZero, isFloorStockDisplay and isStockDeduct are separate bools,
        /// each false by default.
        /// </summary>
        public bool isDeadItemList { get; set; }
        #endregion //Public Properties
    }
    #endregion //Method : PurchaseItemWiseStockBreakUp
}

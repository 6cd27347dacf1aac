/*
 * Defines two plain data shapes for PO number work. GetPONo bundles the many filters a lookup or
 * report may use, and SetPONo pairs a purchase order id with its PO number text. Neither type has
 * logic; their members are only stored values.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : GetPONo

    /// <summary>
    /// Get PONo.
    /// </summary>
    public class GetPONo
    {
        #region Public Properties


        public int entityId { get; set; }
        public string plantId { get; set; }
        public string pONo { get; set; }
        public Guid inwardId { get; set; }
        public Guid purchaseOrderId { get; set; }
        /// <summary>
        /// dateFrom/dateTo sit beside startDate/endDate and orderDateFrom/orderDateTo as three
        /// separate date pairs; an unset DateTime holds DateTime.MinValue, not null.
        /// </summary>
        public DateTime dateFrom { get; set; }
        public DateTime dateTo { get; set; }
        public Guid supplierId { get; set; }
        public Guid purchaseItemId { get; set; }
        public Guid customerId { get; set; }
        public Guid purchaseItemGroupId { get; set; }
        public Guid purchaseItemSubGroupId { get; set; }
        public Guid purchaseItemTypeId { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        /// <summary>
        /// isPendingInward is false when the caller omits it.
        /// </summary>
        public bool isPendingInward { get; set; }
        /// <summary>
        /// storeSummary is an int rather than a bool, so it can carry more than two states.
        /// </summary>
        public int storeSummary { get; set; }
        public DateTime orderDateFrom { get; set; }
        public DateTime orderDateTo { get; set; }
        public Guid itemId { get; set; }
        public Guid castingId { get; set; }
        public string castingName { get; set; }
        public int seriesId { get; set; }
        public string itemName { get; set; }
        public string reportType { get; set; }
        #endregion //Public Properties
    }
    /// <summary>
    /// SetPONo carries just the id-and-number pair and has no link in code to GetPONo.
    /// </summary>
    public class SetPONo
    {
        #region Public Properties
        public Guid PurchaseOrderId { get; set; }
        public string PONo { get; set; }
        #endregion //Public Properties
    }



    #endregion //Method : GetPONo
}

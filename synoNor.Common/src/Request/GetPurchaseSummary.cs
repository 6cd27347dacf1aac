/*
 * Holds the filters for a purchase summary query: entity and plant, customer, item hierarchy,
 * order dates, a status, and casting and series.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : PurchaseSummary

    /// <summary>
    /// Get Purchase Summary.
    /// </summary>
    public class GetPurchaseSummary
    {
        #region Public Properties
        /// <summary>
        /// EntityId is a long, unlike the int used by several sibling requests.
        /// </summary>
        public long EntityId { get; set; }
        public string PlantId { get; set; }
        public Guid CustomerId { get; set; }
        public Guid PurchaseItemGroupId { get; set; }
        public Guid PurchaseItemSubGroupId { get; set; }
        public Guid PurchaseItemTypeId { get; set; }
        public Guid ItemId { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// The order dates are non-nullable, so unset ones hold DateTime.MinValue.
        /// </summary>
        public DateTime OrderFromDate { get; set; }
        public DateTime OrderToDate { get; set; }
        /// <summary>
        /// POStatus is text, so status values are not constrained here.
        /// </summary>
        public string POStatus { get; set; }
        public Guid purchaseOrderId { get; set; }
        public Guid castingId { get; set; }
        public string castingName { get; set; }
        public int seriesId { get; set; }

        #endregion //Public Properties
    }

    #endregion //Method : PurchaseSummary
}

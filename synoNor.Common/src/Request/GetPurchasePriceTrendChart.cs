/*
 * Holds the item, supplier, date range and time grouping for a purchase price trend chart request.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : GetPurchasePriceTrendChart

    /// <summary>
    /// Get Purchase Price Trend Chart.
    /// </summary>
    public class GetPurchasePriceTrendChart
    {
        #region Public Properties

        public Guid PurchaseItemId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        /// <summary>
        /// TimeType is an int, and this type does not name its values.
        /// </summary>
        public int TimeType { get; set; }
        public Guid supplierId { get; set; }
        public int entityId { get; set; }

        #endregion
    }

    #endregion //Method : GetPurchasePriceTrendChart
}

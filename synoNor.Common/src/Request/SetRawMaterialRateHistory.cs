/*
 * Defines a rate-history row keyed by item and customer. SetRawMaterialRateHistorySub holds one
 * historical rate entry with its UOM, creation time and id.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : SetRawMaterialRateHistory

    /// <summary>
    /// Get SetRawMaterialRateHistory.
    /// </summary>
    public class SetRawMaterialRateHistory
    {
        #region Public Properties

        public string CustomerName { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public Guid PurchaseItemId { get; set; }
        /// <summary>
        /// Rate and Discount are decimals, so values keep exact decimal precision.
        /// </summary>
        public decimal Rate { get; set; }
        public decimal Discount { get; set; }
        /// <summary>
        /// ApplyDate is a string here, while the sub row stores CreatedOn as a DateTime.
        /// </summary>
        public string ApplyDate { get; set; }
        public Guid CustomerId { get; set; }

        #endregion //Public Properties
    }
    public class SetRawMaterialRateHistorySub
    {
        #region Public Properties
        public decimal Rate { get; set; }
        public decimal Discount { get; set; }
        public string UOM { get; set; }
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// RMRateHistoryId is Guid.Empty when not set.
        /// </summary>
        public Guid RMRateHistoryId { get; set; }
        #endregion //Public Properties
    }
    #endregion //Method : SetRawMaterialRateHistory
}

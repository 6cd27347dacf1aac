/*
 * Holds the filters for a purchase item detail query as plain properties.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : GetPurchaseItemDetail

    /// <summary>
    /// Get Purchase Item Detail.
    /// </summary>
    public class GetPurchaseItemDetail
    {
         #region Public Properties

        public int EntityID { get; set; }
        public Guid itemGroupId { get; set; }
        public bool OnlyPurchaseItem { get; set; }
        public bool AllItem { get; set; }
        public Guid ItemSubGroupId { get; set; }
        public Guid ItemTypeId { get; set; }
        public Guid PurchaseItemId { get; set; }
        public Guid SysDepartmentId { get; set; }
        public bool OnlyIssueAsConsumed { get; set; }
        /// <summary>
        /// isPurchaseItem starts at 1 instead of the int default of 0, so a caller that never sets
        /// it still sends 1.
        /// </summary>
        public int isPurchaseItem { get; set; } = 1;
        public string PageType { get; set; }
        /// <summary>
        /// IsAllLoad also starts at 1; a caller must set it explicitly to send any other value.
        /// </summary>
        public int IsAllLoad { get; set; } = 1;
        public Guid CustomerId { get; set; }
        
        #endregion //Public Properties
    }
    #endregion //Method : GetPurchaseItemDetail
}

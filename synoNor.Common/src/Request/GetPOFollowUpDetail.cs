/*
 * Holds the filter fields for a PO follow-up detail query as auto-properties with no behaviour, so
 * whatever a caller sets is passed on unchanged.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : GetPOFollowUpDetail

    /// <summary>
    /// Get PO Follow Up Detail List.
    /// </summary>
    public class GetPOFollowUpDetail
    {
        #region Public Properties

        public Guid customerId { get; set; }
        public int entityId { get; set; }
        /// <summary>
        /// plantId is text while entityId is a number; an unset string stays null, not empty.
        /// </summary>
        public string plantId { get; set; }
        public Guid itemId { get; set; }
        public string itemName { get; set; }
        public string CreatedBy { get; set; }
        public string itemCode { get; set; }
        public string supplierName { get; set; }
        #endregion //Public Properties
    }

    #endregion //Method : GetPOFollowUpDetail
}

/*
 * Defines two row shapes. SetPOFollowUpDetail holds one PO follow-up line with its quantities, and
 * SetEmailIdContactNo pairs an email with a contact number.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : SetPOFollowUpDetail

    /// <summary>
    /// Set PO Follow Up Detail List.
    /// </summary>
    public class SetPOFollowUpDetail
    {
        #region Public Properties
        public long SrNo { get; set; }
        public Guid CustomerId { get; set; }
        public Guid PurchaseOrderId { get; set; }
        public string CustomerName { get; set; }
        public string PONo { get; set; }
        /// <summary>
        /// PODate and DeliveryDate are strings, so any date formatting is done before they are set.
        /// </summary>
        public string PODate { get; set; }
        public string DeliveryDate { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// Quantities are decimals, and this type enforces no relation between PendingQty, POQty
        /// and ReceivedQty.
        /// </summary>
        public decimal PendingQty { get; set; }
        public decimal POQty { get; set; }
        public decimal ReceivedQty { get; set; }
        public string UOM { get; set; }

        #endregion //Public Properties
    }
    /// <summary>
    /// SetEmailIdContactNo has no link in code to the follow-up row.
    /// </summary>
    public class SetEmailIdContactNo
    {
        public string Email { get; set; }
        public string ContactNo { get; set; }
    }



    #endregion //Method : SetPOFollowUpDetail
}

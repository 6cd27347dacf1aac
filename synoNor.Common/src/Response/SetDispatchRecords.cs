/*
 * A row describing one dispatch record: slip number, customer, totals, plant route and a set of
 * status flags for deletion, approval, disapproval, sync and e-invoice generation or cancellation.
 * When unset, the booleans default to false and the Guids to Guid.Empty, so an unset ImageMapId or
 * CustomerId cannot be told apart from an explicitly empty one.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetDispatchRecords
    {
        public string SerialNo { get; set; }
        public string EntryNo { get; set; }
        public Int64 DispatchID { get; set; }
        public string DispatchSlipNo { get; set; }
        public string DispatchDate { get; set; }
        public string CustomerName { get; set; }
        public decimal TotalWeight { get; set; }
        public decimal TotalAmountInclTax { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsApprove { get; set; }
        public bool IsApproveFinal { get; set; }
        /// <summary>
        /// Unlike the boolean flags around it, IsInvoice is a string, so its values are not limited
        /// to true or false.
        /// </summary>
        public string IsInvoice { get; set; }
        public string RefInvNo { get; set; }
        public string ApproveReason { get; set; }
        public bool IsDisapprove { get; set; }
        public Int64 DisapproveUserId { get; set; }
        public bool IsTallySync { get; set; }
        public bool EInvoiceGenerated { get; set; }
        public bool EInvoiceCancaled { get; set; }
        public Guid ImageMapId { get; set; }
        public string ToProcess { get; set; }
        public string ToProcessID { get; set; }
        /// <summary>
        /// Wt_PS_DispatchSlipNo is an Int64, while DispatchSlipNo is text.
        /// </summary>
        public Int64 Wt_PS_DispatchSlipNo { get; set; }
        public Guid CustomerId { get; set; }
        public Int64 TotalQuantity { get; set; }
        public string FromPlant { get; set; }
        public string ToPlant { get; set; }
    }
}

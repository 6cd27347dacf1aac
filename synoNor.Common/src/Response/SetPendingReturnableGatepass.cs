/*
 * Describes one pending returnable gatepass: challan, customer, issue-to party, purchase order
 * number and key, return date as text, the item, and decimal issued, inward and pending
 * quantities.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetPendingReturnableGatepass
    {
        public long SerialNo { get; set; }
        public string ChallanNo { get; set; }
        public string CustomerName { get; set; }
        public string IssueTo { get; set; }
        public string PONo { get; set; }
        public Guid PurchaseOrder_Id { get; set; }
        public string ReturnDate { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public decimal Qty { get; set; }
        public decimal InwardQty { get; set; }
        public decimal PendingQty { get; set; }

    }
}

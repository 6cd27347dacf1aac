/*
 * Keeps several quantities side by side as doubles, and none is derived from another here.
 * BatchDetails is one string, and CastingId is text, not a Guid.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>An item of a production's bill of quantities.</summary>
    public partial class BOQItem
    {
        public double Qty { get; set; }
        public double QtyPerCasting { get; set; }
        public bool Consumption { get; set; }
        public double ConsumedQty { get; set; }
        public string BatchDetails { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public Guid PurchaseItemID { get; set; }
        public double Stock { get; set; }
        public double ViewQty { get; set; }
        public string CastingId { get; set; }
    }
}

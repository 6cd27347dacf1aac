using System;

namespace DAL.Models.Request.Masters
{
    /// <summary>
    /// A foundry return (runner and riser) item: a purchase item of one metal, with its return type and colour.
    /// </summary>
    public partial class FoundryReturnRequestContext
    {
        public Guid PurchaseItemID { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public long MetalId { get; set; }
        public int RRType { get; set; }
        public string ColorCode { get; set; }
        public int EntityId { get; set; }
        public int UserId { get; set; }
    }
}

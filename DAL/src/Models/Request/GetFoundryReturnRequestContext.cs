using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Filters of the foundry return register and the item its lookups and delete act on.
    /// </summary>
    public partial class GetFoundryReturnRequestContext
    {
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public Guid PurchaseItemID { get; set; }
        public long MetalId { get; set; }
        public int EntityId { get; set; }
    }
}

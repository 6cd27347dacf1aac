using System;

namespace DAL.Models.Request
{
    public partial class PODetailsRequestContext
    {
        public Guid PurchaseOrderId { get; set; }
        public Guid CustomerId { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
    }
}

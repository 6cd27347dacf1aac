/*
 * Gives PODetailsRequestContext its entity, a text plant id, an order date range and a purchase
 * order Guid.
 */
using System;

namespace DAL.Models
{
    public partial class PODetailsRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime OrderDateFrom { get; set; }
        public DateTime OrderDateTo { get; set; }
        public Guid PurchaseOrderId { get; set; }
    }
}

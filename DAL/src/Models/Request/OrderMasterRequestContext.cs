/*
 * Carries a customer order header with its lines in OrderItems, and keys the order both by the
 * long CustomerOrderID and by the Guid OrderUniqueId.
 */
using System;
using System.Collections.Generic;

namespace DAL.Models.Request
{
    public partial class OrderMasterRequestContext
    {
        public long CustomerOrderID { get; set; }
        public Guid OrderUniqueId { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
        public int SeriesId { get; set; }
        public string OaSRNo { get; set; }
        public DateTime OrderDate { get; set; }
        public Guid CustomerId { get; set; }
        public string CustomerOrderNo { get; set; }
        public DateTime CustomerOrderDate { get; set; }
        public long QuotationId { get; set; }
        public int CondOfSupply { get; set; }
        public string Remarks { get; set; }
        public int UserId { get; set; }
        public Guid CastingId { get; set; }
        /// <summary>
        /// The list can be null or empty. Each OrderItemDetail holds its own CastingId besides the
        /// header's CastingId.
        /// </summary>
        public List<OrderItemDetail> OrderItems { get; set; }
    }
}

/*
 * One line of a customer order: the casting, its metal, quantity, rate, weight and delivery date.
 */
using System;

namespace DAL.Models.Request
{
    public partial class OrderItemDetail
    {
        public Guid CastingId { get; set; }
        public int MetalId { get; set; }
        public decimal Qty { get; set; }
        public decimal Rate { get; set; }
        public decimal Weight { get; set; }
        public DateTime DeliveryDate { get; set; }
    }
}

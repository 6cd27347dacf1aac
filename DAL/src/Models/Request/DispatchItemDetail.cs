/*
 * One dispatched line: the order, casting and heat it comes from, with a decimal quantity, weight
 * and rate.
 */
using System;

namespace DAL.Models.Request
{
    public partial class DispatchItemDetail
    {
        public long OrderID { get; set; }
        public Guid CastingId { get; set; }
        public string HeatNo { get; set; }
        public decimal Qty { get; set; }
        public decimal Weight { get; set; }
        public decimal Rate { get; set; }
    }
}

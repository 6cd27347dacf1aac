/*
 * Holds one row of an order status report: order and casting identity, priority, quantities,
 * weights, values and dispatch details.
 */
namespace synoNor.Common.Models.Response
{
    public class ResponseOrderStatus
    {
        public int SrNo { get; set; }
        public string CustomerOrderNo { get; set; }
        public string CustomerName { get; set; }
        /// <summary>
        /// PODATE and PODAte are two distinct properties, because C# names are case-sensitive, so
        /// each must be set separately.
        /// </summary>
        public string PODATE { get; set; }
        public string DeliveryDate { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string MetalName { get; set; }
        public string OrderPriority { get; set; }
        /// <summary>
        /// Weights and most values are float, while TotalOrderPendingValue, TotalDispatchValue and
        /// value are decimal, so mixing them needs explicit casts.
        /// </summary>
        public float PerPcWeight { get; set; }
        /// <summary>
        /// OrderQty, PendingQty and RequiredQty are long, but Dispatchqty and totaldispatchqty are
        /// int.
        /// </summary>
        public long OrderQty { get; set; }
        public int Dispatchqty { get; set; }
        public long PendingQty { get; set; }
        public float TotalWeight { get; set; }
        public float TotalDispatchWeight { get; set; }
        public float TotalPendingWeight { get; set; }
        public float TotalOrderValue { get; set; }
        public float TotalDispatchAmount { get; set; }
        public decimal TotalOrderPendingValue { get; set; }
        public string PODAte { get; set; }
        public string drawingNo { get; set; }
        public int dispatchslipno { get; set; }
        public string dispatchdate { get; set; }
        public int totaldispatchqty { get; set; }
        public float Weight { get; set; }
        public float TotalOrderWeight { get; set; }
        public decimal TotalDispatchValue { get; set; }
        public decimal value { get; set; }
        public string MetalGrade { get; set; }
        public long RequiredQty { get; set; }

    }
}

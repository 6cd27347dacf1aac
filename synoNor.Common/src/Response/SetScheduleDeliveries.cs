/*
 * Holds one scheduled delivery row. RequiredQty is long, while DispatchQty, Pendingqty, Stock and
 * the IsShortclose flag are int. Weights mix float and decimal, and dates are strings. Pendingqty
 * is stored rather than computed, so it need not equal RequiredQty minus DispatchQty.
 */
namespace synoNor.Common.Models.Response
{
    public class SetScheduleDeliveries
    {
        public long SrNo { get; set; }
        public string DeliveryDate { get; set; }
        public string CustomerName { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string CustomerOrderNo { get; set; }
        public string OrderDate { get; set; }
        public string Metal { get; set; }
        public long RequiredQty { get; set; }
        public int DispatchQty { get; set; }
        public int Pendingqty { get; set; }
        public int IsShortclose { get; set; }
        public int Stock { get; set; }
        public float ApproxWeight { get; set; }
        public float TotalNetWeight { get; set; }
        public decimal TotalGrossWeight { get; set; }
        public decimal TotalValue { get; set; }
        public string OASrNo { get; set; }
    }
}

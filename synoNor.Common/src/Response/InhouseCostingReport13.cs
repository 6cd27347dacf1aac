/*
 * Per-casting and per-metal sales row with the amount and per-kilogram and per-piece figures as
 * floats, quantities as longs, and a SaleType tag.
 */
namespace synoNor.Common.Models.Response
{
    public class InhouseCostingReport13
    {
        public System.Guid castingid { get; set; }
        public long MetalID { get; set; }
        public float TotalAmount { get; set; }
        public float PerKg { get; set; }
        public long Qty { get; set; }
        public float DispatchWeight { get; set; }
        public float PerPc { get; set; }
        public long Total { get; set; }
        public string SaleType { get; set; }
    }
}

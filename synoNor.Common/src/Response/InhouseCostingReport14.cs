/*
 * Process cost row per casting, metal and process in which costs are floats and quantities are
 * longs; InhouseCostingReport19 has the same members but swaps some numeric types.
 */
namespace synoNor.Common.Models.Response
{
    public class InhouseCostingReport14
    {
        public string ProcessName { get; set; }
        public float TotalCost { get; set; }
        public float PerKg { get; set; }
        public float PerPc { get; set; }
        public long TotalQty { get; set; }
        public System.Guid CastingID { get; set; }
        public long MetalId { get; set; }
        public System.Guid ProcessID { get; set; }
        public long TotalRejectQty { get; set; }
        public float RejectPerPc { get; set; }
    }
}

/*
 * Same members as InhouseCostingReport14, but TotalQty and TotalRejectQty are floats and
 * RejectPerPc is a long, so copying RejectPerPc from that type into this one needs an explicit
 * cast.
 */
namespace synoNor.Common.Models.Response
{
    public class InhouseCostingReport19
    {
        public string ProcessName { get; set; }
        public float TotalCost { get; set; }
        public float PerKg { get; set; }
        public float PerPc { get; set; }
        public float TotalQty { get; set; }
        public System.Guid CastingID { get; set; }
        public long MetalId { get; set; }
        public System.Guid ProcessID { get; set; }
        public float TotalRejectQty { get; set; }
        public long RejectPerPc { get; set; }
    }
}

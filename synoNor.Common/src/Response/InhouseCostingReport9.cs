/*
 * Cost category row with the old and current per-kilogram costs as floats, numbered by SrNo and
 * SubSrNo and linked by pattern, casting and metal.
 */
namespace synoNor.Common.Models.Response
{
    public class InhouseCostingReport9
    {
        public long SrNo { get; set; }
        public long SubSrNo { get; set; }
        public string CategoryName { get; set; }
        public float OldPerKgCost { get; set; }
        public float PerKgCost { get; set; }
        public System.Guid PatternId { get; set; }
        public System.Guid castingId { get; set; }
        public long MetalId { get; set; }
    }
}

/*
 * Pairs a planning metal request by entity with a record of metal id and name.
 */
namespace synoNor.Common.Models.Request
{
    public class GetPlanningMetal
    {
        public int entityId { get; set; }
    }

    public class SetPlanningMetal
    {
        public long MetalId { get; set; }
        public string MetalName { get; set; }
    }
}

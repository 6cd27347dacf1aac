/*
 * Row holding a casting's gross weight, net weight and production figure as floats, with its metal
 * and casting identifiers and display names.
 */
namespace synoNor.Common.Models.Response
{
    public class InhouseCostingReport11
    {
        public float GrossWeight { get; set; }
        public float CastingNetWeight { get; set; }
        public float Production { get; set; }
        public long metalid { get; set; }
        public string MetalName { get; set; }
        public string CastingCodepr { get; set; }
        public string CastingName { get; set; }
        public System.Guid CastingId { get; set; }
    }
}

/*
 * Hour figures per casting and metal; the hour values are strings, while PerHr is an int.
 */
namespace synoNor.Common.Models.Response
{
    public class InhouseCostingReport17
    {
        public string TotalHr { get; set; }
        public string CastingTotalHr { get; set; }
        public int PerHr { get; set; }
        public string ProcessHr { get; set; }
        public System.Guid CastingID { get; set; }
        public long MetalID { get; set; }
    }
}

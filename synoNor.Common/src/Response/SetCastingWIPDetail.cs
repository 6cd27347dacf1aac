/*
 * Holds per-process stock and weight, split between in-house and job-out, with all four figures as
 * double.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCastingWIPDetail
    {
        public string ProcessName { get; set; }
        public double InhouseStock { get; set; }
        public double JobOutStock { get; set; }
        public double InhouseTotalWeight { get; set; }
        public double JobOutTotalWeight { get; set; }
    }
}

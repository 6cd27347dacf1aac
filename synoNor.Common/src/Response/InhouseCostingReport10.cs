/*
 * Row shape for a production and rejection summary keyed by MonthId, YearId, CastingId and
 * MetalId; quantities are longs, while RejPer is a float that nothing here derives from
 * Rejectedqty and productionqty.
 */
namespace synoNor.Common.Models.Response
{
    public class InhouseCostingReport10
    {
        public string Months { get; set; }
        public long MonthId { get; set; }
        public long YearId { get; set; }
        public long ProdDays { get; set; }
        public long NoOfHeats { get; set; }
        public long productionqty { get; set; }
        public long ProductionKg { get; set; }
        public long Rejectedqty { get; set; }
        public long RejectedKg { get; set; }
        public float RejPer { get; set; }
        public System.Guid CastingId { get; set; }
        public long MetalId { get; set; }
        public string RejectionType { get; set; }
    }
}

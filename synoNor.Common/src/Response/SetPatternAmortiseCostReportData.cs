/*
 * Pattern amortisation row with produced casting counts, a decimal weight, an amortise cost, a
 * total cost and the casting text.
 */
namespace synoNor.Common.Models.Response
{
    public class SetPatternAmortiseCostReportData
    {
        public string PatternCode { get; set; }
        public long TotalCastingProduced { get; set; }
        public long ProductionQty { get; set; }
        public decimal Weight { get; set; }
        public decimal PatternAmortiseCost { get; set; }
        public decimal Totalcost { get; set; }
        public string Casting { get; set; }
    }
}

/*
 * Holds one pattern-list row for a planning date: a row number, the plan date as text, a pattern
 * code and a casting name.
 */
namespace synoNor.Common.Models.Response
{
    public class SetPlanningWisePatternListReportData
    {
        public long RowNo { get; set; }
        public string Plandate { get; set; }
        public string PatternCode { get; set; }
        public string CastingName { get; set; }
    }
}

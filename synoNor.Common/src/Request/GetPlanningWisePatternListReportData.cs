/*
 * Filter for the planning-wise pattern list: one pattern, a date range, an isMelting flag, and an
 * entity with a plant string.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetPlanningWisePatternListReportData
    {
        public Guid patternId { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public bool isMelting { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}

/*
 * Filter for the pattern age report. beforeDays is a plain int count held beside a separate start
 * and end date, and it is zero when unset.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetPatternAgeReport
    {
        public Guid patternId { get; set; }
        public Guid customerId { get; set; }
        public int beforeDays { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
    }
}

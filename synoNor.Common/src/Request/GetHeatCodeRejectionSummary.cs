/*
 * Request model for a heat code rejection summary over a date range. Its two switches are ints,
 * not bools.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetHeatCodeRejectionSummary
    {
        public int EntityID { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public int IsInHouseRej { get; set; }
        public int IsProductionDate { get; set; }
    }
}

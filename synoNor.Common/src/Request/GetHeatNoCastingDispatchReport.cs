/*
 * Request model for heat numbers on a casting dispatch report over a date range.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetHeatNoCastingDispatchReport
    {
        public int entityID { get; set; }
        public DateTime fromDate { get; set; }
        public DateTime toDate { get; set; }
    }
}

/*
 * Request model for a heat code rejection Pareto chart over a date range for one entity.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetHeatCodeRejectionParetoChart
    {
        public int entityID { get; set; }
        public DateTime fromDate { get; set; }
        public DateTime toDate { get; set; }
    }
}

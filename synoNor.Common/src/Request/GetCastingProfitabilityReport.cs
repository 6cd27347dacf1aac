/*
 * Holds profitability report options: an int para, a date range, rate type, metal and casting
 * identity with metal name and group, inward batch-wise and foundry return cost switches, entity,
 * plant text and page type.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingProfitabilityReport
    {
        public int para { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public string rateType { get; set; }
        public int metalID { get; set; }
        public Guid castingId { get; set; }
        public string metalName { get; set; }
        public string metalGroup { get; set; }
        public bool isInwardBatchWise { get; set; }
        public bool foundryReturnCost { get; set; }
        public int entityId { get; set; }
        public string plantIdString { get; set; }
        public int pageType { get; set; }
    }
}

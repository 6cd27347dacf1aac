/*
 * Holds every costing option that GetCastingProfitabilityReport has, with the same names and
 * types, and adds a PriID Guid. Dates left unset stay DateTime.MinValue.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCostingReport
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
        public Guid PriID { get; set; }
    }
}

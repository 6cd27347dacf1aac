/*
 * Holds core report filters: machine and casting Guids, casting name, a date range, plant and
 * entity, plus shellFlag, isUsedForProduction and isSummary, each false by default.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCoreRejReport
    {
        public Guid machineId { get; set; }
        public Guid castingId { get; set; }
        public string castingName { get; set; }
        public DateTime fromDate { get; set; }
        public DateTime toDate { get; set; }
        public string plantIdString { get; set; }
        public int entityId { get; set; }
        public bool shellFlag { get; set; }
        public bool isUsedForProduction { get; set; }
        public bool isSummary { get; set; }
    }
}

/*
 * Filters for the required-core-for-production report: pattern, casting and machine ids with their
 * text forms, a date range, an entity and plant, and ordering and priority settings.
 */
using System;
using static synoNor.Common.Models.Request.GetProcess;

namespace synoNor.Common.Models.Request
{
    public class GetRequiredCoreForProduction
    {
        public Guid PatternId { get; set; }
        public Guid CastingId { get; set; }
        public Guid MachineId { get; set; }
        public string CastingName { get; set; }
        /// <summary>
        /// Priority appears three times as independent properties: an int OrderPriority, a string
        /// Priority and a bool PriorityEnable.
        /// </summary>
        public int OrderPriority { get; set; }
        /// <summary>
        /// TotalOrOrderwise is a bool, while OrderWise and FromOrder below are strings.
        /// </summary>
        public bool TotalOrOrderwise { get; set; }
        public bool IsPlan { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int EntityID { get; set; }
        public string PlantIdString { get; set; }
        public bool OrderApprovalRequire { get; set; }
        public string CreatedBy { get; set; }
        public string CastingCode { get; set; }
        public string PatternCode { get; set; }
        public string MachineName { get; set; }
        public string Priority { get; set; }
        public bool PriorityEnable { get; set; }
        public string OrderWise { get; set; }
        public string FromOrder { get; set; }

    }
}

/*
 * Request model for a machining consumable report over a date range, with machine and casting
 * fields, scoped by plant string and entity.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetMachiningConsumableReport
    {
        public Guid machineId { get; set; }
        public Guid castingId { get; set; }
        public string castingName { get; set; }
        public DateTime fromDate { get; set; }
        public DateTime toDate { get; set; }
        public string plantIdString { get; set; }
        public int entityId { get; set; }
    }
}

/*
 * Request model comparing machining targets with actuals over a date range, with casting and
 * process fields, scoped by plant and entity.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetMachiningTargetVSActual
    {
        public Guid castingId { get; set; }
        public string castingName { get; set; }
        public DateTime fromDate { get; set; }
        public DateTime toDate { get; set; }
        public string plantIdString { get; set; }
        public int entityId { get; set; }
        public Guid processId { get; set; }
    }
}

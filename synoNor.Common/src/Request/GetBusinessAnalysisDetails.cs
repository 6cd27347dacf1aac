/*
 * Holds two date spans, startTime with endDate and compareStartDate with compareEndDate, plus a
 * top-result count, active switch, casting and customer Guids, casting name, entity and plant
 * text.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetBusinessAnalysisDetails
    {
        public int topResult { get; set; }
        public DateTime startTime { get; set; }
        public DateTime endDate { get; set; }
        public DateTime compareStartDate { get; set; }
        public DateTime compareEndDate { get; set; }
        public bool active { get; set; }
        public Guid castingId { get; set; }
        public Guid customerId { get; set; }
        public string castingName { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}

/*
 * Request model for item-wise job work rejection over a date range. The casting can be given by
 * Guid or by name, alongside customer, metal and job fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetJobWorkRejectionItemWise
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid castingId { get; set; }
        public string castingName { get; set; }
        public Guid customerId { get; set; }
        public int metalId { get; set; }
        public Int64 jobId { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}

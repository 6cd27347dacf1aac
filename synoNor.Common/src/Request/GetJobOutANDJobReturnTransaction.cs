/*
 * Request model for job-out and job-return transactions over a date range, with casting and
 * supplier fields, scoped by entity and plant.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetJobOutANDJobReturnTransaction
    {
        public Guid castingId { get; set; }
        public string plantId { get; set; }
        public int entityId { get; set; }
        public DateTime fromDate { get; set; }
        public DateTime toDate { get; set; }
        public Guid supplierId { get; set; }
    }
}

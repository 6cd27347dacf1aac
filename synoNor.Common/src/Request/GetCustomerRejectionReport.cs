/*
 * Holds customer rejection filters: a date range, entity, plant, casting Guid and name, and
 * customer Guid.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCustomerRejectionReport
    {
        public DateTime dateFrom { get; set; }
        public DateTime dateTo { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public Guid castingId { get; set; }
        public string castingName { get; set; }
        public Guid customerId { get; set; }
    }
}

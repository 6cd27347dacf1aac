/*
 * Request model comparing dispatches with returns for one customer over a date range, scoped by
 * entity and a plant string.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetDispatchVsReturnData
    {
        public Guid customerId { get; set; }
        public DateTime fromDate { get; set; }
        public DateTime toDate { get; set; }
        public int entityId { get; set; }
        public string plantIdString { get; set; }
    }
}

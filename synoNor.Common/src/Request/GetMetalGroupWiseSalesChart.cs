/*
 * Request model for a metal-group-wise sales chart over a date range for one customer, entity and
 * plant.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetMetalGroupWiseSalesChart
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid customerId { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}

/*
 * Holds pending dispatch advice filters: a date range, entity, plant text, customer and dispatch
 * advice Guids, and an int IsDone value.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class DispatchAdvicePendingReport
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public int EntityId { get; set; }
        public string PlantString { get; set; }
        public Guid CustomerID { get; set; }
        public Guid DispatchAdviceId { get; set; }
        public int IsDone { get; set; }
    }
}

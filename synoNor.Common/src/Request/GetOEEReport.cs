/*
 * Filter for the OEE report: a date range, a plant and an entity, one purchase item and one work
 * center. Unset ids are Guid.Empty or zero.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetOEEReport
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string PlantIdString { get; set; }
        public int EntityId { get; set; }
        public Guid PurchaseItemId { get; set; }
        public int WorkCenterId { get; set; }
    }
}

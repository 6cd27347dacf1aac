/*
 * Holds casting and metal identity, metal name and group, entity and plant as production trend
 * chart filters.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingProductionTrendChart
    {
        public Guid castingId { get; set; }
        public string castingName { get; set; }
        public int metalId { get; set; }
        public string metalName { get; set; }
        public string metalGroup { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}

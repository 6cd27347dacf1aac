/*
 * Holds process detail filters: a ProcessDate to ToProcessDate range, process and casting Guids,
 * casting name, entity, plant, an order-wise switch, and BatchId and HeatCodeId kept as strings.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetDateWiseProcessDetail
    {
        public DateTime ProcessDate { get; set; }
        public Guid ProcessId { get; set; }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public bool IsOrderWise { get; set; }
        public string BatchId { get; set; }
        public DateTime ToProcessDate { get; set; }
        public string HeatCodeId { get; set; }
    }
}

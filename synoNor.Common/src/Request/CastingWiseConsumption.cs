/*
 * Holds filter values for a casting-wise consumption query: a date range, entity, plant text,
 * casting id and name, and a heat-wise switch.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class CastingWiseConsumption
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public Guid castingId { get; set; }
        public string castingName { get; set; }
        public bool isHeatwise { get; set; }
    }
}

/*
 * Holds core casting lookup filters: casting, pattern and plan ids, entity, plant text, from and
 * to plant text, casting name, and two int switches, ViewPartNo and IsCoreAvailOnly.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCoreCastingName
    {
        public Guid CastingId { get; set; }
        public Guid PatternId { get; set; }
        public long PlanMasterId { get; set; }
        public int EntityId { get; set; }
        public string PlantIdString { get; set; }
        public int ViewPartNo { get; set; }
        public string FromPlantId { get; set; }
        public int IsCoreAvailOnly { get; set; }
        public string ToPlantId { get; set; }
        public string CastingName { get; set; }
    }
}

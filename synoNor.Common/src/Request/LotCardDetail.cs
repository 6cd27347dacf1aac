/*
 * Identifies a lot card by entity, plant, heat code and casting, and carries a CreatedBy name as
 * text.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class LotCardDetail
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public string HeatCode { get; set; }
        public string CastingName { get; set; }
        public Guid CastingID { get; set; }
        public string CreatedBy { get; set; }
    }
}

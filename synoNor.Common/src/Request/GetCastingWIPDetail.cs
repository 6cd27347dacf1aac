/*
 * Request model for casting work-in-progress detail. EntityId and MetalId are Int64, and the plant
 * is held as a string.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetCastingWIPDetail
    {
        public Int64 EntityId { get; set; }
        public Guid CastingId { get; set; }
        public Int64 MetalId { get; set; }
        public String CastingName { get; set; }
        public String PlantIdString { get; set; }
    }
}

/*
 * Maps one process to a casting at an int Sequence position, with entity, plant and user.
 */
using System;

namespace DAL.Models.Request
{
    public partial class CastingRouteMappingRequestContext
    {
        public Guid CastingId { get; set; }
        public Guid ProcessId { get; set; }
        public int Sequence { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
        public int UserId { get; set; }
    }
}

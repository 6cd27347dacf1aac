/*
 * Lookup values for pattern codes: entity and plant scope, a customer, and a casting by name or by
 * id.
 */
using System;

namespace DAL.Models.Request
{
    public partial class PatternCodeRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public Guid CustomerId { get; set; }
        public string CastingName { get; set; }
        public Guid CastingId { get; set; }
    }
}

/*
 * Holds a casting, an int metal id, a non-nullable date range, the entity and a plant string to
 * filter a material production register.
 */
using System;

namespace DAL.Models.Request
{
    public partial class MaterialProductionRegisterRequestContext
    {
        public Guid CastingId { get; set; }
        public int MetalId { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
    }
}

/*
 * Filters for the mold line planning analysis: customer, casting and metal identifiers, a metal
 * type and a casting name, a date range, and the entity with its plant id string.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetMoldLineWisePlanningAnalysis
    {
        public Guid CustomerId { get; set; }
        public Guid CastingId { get; set; }
        public int MetalId { get; set; }
        public string MetalType { get; set; }
        public string CastingName { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int EntityId { get; set; }
        public string PlantIdString { get; set; }
    }
}

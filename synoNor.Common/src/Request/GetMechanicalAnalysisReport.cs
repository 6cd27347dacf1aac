/*
 * Filters for the mechanical analysis report: a date range, an All flag, casting, customer, metal
 * and heat filters, and an entity with a plant id string. Unset Guids stay Guid.Empty.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetMechanicalAnalysisReport
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool All { get; set; }
        public Guid CastingId { get; set; }
        public Guid CustomerId { get; set; }
        public string CastingName { get; set; }
        public int MetalId { get; set; }
        public int HeatNo { get; set; }
        public int EntityId { get; set; }
        public string PlantIdString { get; set; }
    }
}

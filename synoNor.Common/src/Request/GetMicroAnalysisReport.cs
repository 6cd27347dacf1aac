/*
 * Carries the same ten filter properties as the mechanical analysis request, with matching names
 * and types, for the micro analysis report. Unset dates stay DateTime.MinValue.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetMicroAnalysisReport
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

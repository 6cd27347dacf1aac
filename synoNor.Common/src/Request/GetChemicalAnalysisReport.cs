/*
 * Holds chemical analysis filters: a date range, an All switch, casting and customer Guids,
 * casting name, metal, heat number, entity, plant text and a HeatPropertyreport switch. Guids left
 * unset stay Guid.Empty.
 */
using System;
using System.Runtime.CompilerServices;

namespace synoNor.Common.Models.Request
{
    public class GetChemicalAnalysisReport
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
        public bool HeatPropertyreport { get; set; }



    }
}

/*
 * Filter for the production difference report: a casting id and name, a date range, the entity and
 * a plant string.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetProductionDifferanceReport
    {
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
    }
}

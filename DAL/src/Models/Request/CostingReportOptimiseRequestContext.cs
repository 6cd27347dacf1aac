/*
 * Carries the entity, plant and date range of a costing report request; both dates are
 * non-nullable values.
 */
using System;

namespace DAL.Models.Request
{
    public partial class CostingReportOptimiseRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}

/*
 * Filters for the month-wise production versus dispatch report. IsQtyWise is a single bool, so the
 * request selects one of only two modes, and PlantId is held as a string.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetMonthWiseProductionVsDispatchReport
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool IsQtyWise { get; set; }
        public Guid CastingId { get; set; }
        public Guid CustomerId { get; set; }
        public int MetalId { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
    }
}

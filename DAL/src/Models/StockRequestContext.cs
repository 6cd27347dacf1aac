/*
 * Carries plant, casting, metal and name filters for a stock request, plus an IsUnMapped flag.
 */
using System;

namespace DAL.Models
{
    public partial class StockRequestContext
    {
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public Guid CastingId { get; set; }
        public int MetalId { get; set; }
        public string CastingName { get; set; }
        public bool IsUnMapped { get; set; }
    }
}

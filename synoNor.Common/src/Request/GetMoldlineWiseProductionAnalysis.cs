/*
 * Paged filter for mold line production analysis. It combines paging counters with die, casting,
 * operator, metal, batch, customer and mold line identifiers, text filters and a production date
 * range.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetMoldlineWiseProductionAnalysis
    {
        /// <summary>
        /// PageNumber, PageSize and InitialLoad are plain ints that default to zero, and nothing
        /// here checks that they are positive.
        /// </summary>
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int InitialLoad { get; set; }
        public Guid DieID { get; set; }
        public Guid CastingID { get; set; }
        public int OperatorID { get; set; }
        public int MetalID { get; set; }
        public string CastingName { get; set; }
        public int BatchID { get; set; }
        public Guid CustomerId { get; set; }
        public string Furnace { get; set; }
        public string Shift { get; set; }
        public string HeatCode { get; set; }
        public string CustomerCode { get; set; }
        public Guid MoldlineId { get; set; }
        public string MetalType { get; set; }
        public DateTime ProductionDatefrom { get; set; }
        public DateTime ProductionDateto { get; set; }
        public int EntityId { get; set; }
        public string PlantIdString { get; set; }
    }
}

/*
 * Holds filter values for a contractor-wise casting stock query: casting, customer, contract and
 * component Guids, an int contractor id, a date range, entity, plant text and a day-wise switch.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class ContractorwiseCastingStockBreakup
    {
        public Guid CastingID { get; set; }
        public string CastingName { get; set; }
        public Guid CustomerID { get; set; }
        public Guid ContractMasterId { get; set; }
        public int ContractorId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int EntityID { get; set; }
        public string PlantId { get; set; }
        public bool IsDayWise { get; set; }
        public Guid ComponentID { get; set; }
    }
}

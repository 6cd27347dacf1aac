/*
 * Holds two date ranges, one for production and one for rejection, with a bool IsProductionDate
 * beside them, plus customer, casting, component, pattern, furnace, shift, metal, employee, heat,
 * batch and sand type filters.
 */
using System;

namespace DAL.Models
{
    /// <summary>Filters of the rejection reports and charts.</summary>
    public partial class RejectionRequestContext
    {
        public Guid CustomerId { get; set; }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string Furnace { get; set; }
        public string Shift { get; set; }
        public int MetalId { get; set; }
        public int EmployeeId { get; set; }
        public bool IsProductionDate { get; set; }
        public DateTime ProductionDateFrom { get; set; }
        public DateTime ProductionDateTo { get; set; }
        public DateTime RejectionDateFrom { get; set; }
        public DateTime RejectionDateTo { get; set; }
        public int EntityId { get; set; }
        /// <summary>
        /// Plants travel as one string here rather than a number.
        /// </summary>
        public string PlantidString { get; set; }
        public string MetalType { get; set; }
        public Guid ComponentId { get; set; }
        public bool IsCastingWise { get; set; }
        public int ShowData { get; set; }
        public string HeatCode { get; set; }
        public int BatchId { get; set; }
        /// <summary>
        /// isInhouse, isQtywise and ShowData are ints, while IsCastingWise and IsDashboard are
        /// bools, so they default to 0 and false.
        /// </summary>
        public int isInhouse { get; set; }
        public int isQtywise { get; set; }
        public bool IsDashboard { get; set; }
        public int SandTypeId { get; set; }
        public Guid PatternId { get; set; }
    }
}

/*
 * Holds the filters for rejection-by-reason data: casting, customer, metal, operator, furnace,
 * shift, component, plant and a production date range.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : GetRejectionByReason

    /// <summary>
    /// Get Rejection By Reason List.
    /// </summary>
    public class GetRejectionByReason
    {
        #region Public Properties

        public Guid CastingID { get; set; }
        public Guid CustomerId { get; set; }
        public int MetalID { get; set; }
        public string CastingName { get; set; }
        public int OperatorID { get; set; }
        public string Furnace { get; set; }
        public string Shift { get; set; }
        /// <summary>
        /// IsProductionDate is a plain bool; this type does not tie it to the date fields.
        /// </summary>
        public bool IsProductionDate { get; set; }
        /// <summary>
        /// The date range uses non-nullable DateTime, so an unset bound is DateTime.MinValue.
        /// </summary>
        public DateTime ProductionDateFrom { get; set; }
        public DateTime ProductionDateTo { get; set; }
        public string MetalType { get; set; }
        public Guid ComponentId { get; set; }
        public int EntityId { get; set; }
        public string PlantIdString { get; set; }
        /// <summary>
        /// IsPOPlantWiseUser is an int flag, 0 if not set.
        /// </summary>
        public int IsPOPlantWiseUser { get; set; }
        #endregion //Public Properties
    }

    #endregion //Method : GetRejectionByReason
}

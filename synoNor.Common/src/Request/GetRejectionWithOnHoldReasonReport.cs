/*
 * Bundles the filters for a rejection-with-on-hold-reason report. It covers two date ranges,
 * production details, casting, pattern and display choices, and it has only settable properties.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : GetRejectionWithOnHoldReasonReport

    /// <summary>
    /// Get GetRejectionWithOnHoldReasonReport.
    /// </summary>
    public class GetRejectionWithOnHoldReasonReport
    {
        #region Public Properties
        public string PlantidString { get; set; }
        public int EntityId { get; set; }
        /// <summary>
        /// Rejection dates and production dates form two separate DateTime pairs, none of them
        /// nullable, so each omitted bound is DateTime.MinValue.
        /// </summary>
        public DateTime RejectionDateTo { get; set; }
        public DateTime RejectionDateFrom { get; set; }
        public DateTime ProductionDateTo { get; set; }
        public DateTime ProductionDateFrom { get; set; }
        /// <summary>
        /// IsProductionDate is a bool that sits alongside both ranges.
        /// </summary>
        public bool IsProductionDate { get; set; }
        public string Shift { get; set; }
        public string Furnace { get; set; }
        public int EmployeeId { get; set; }
        public int MetalId { get; set; }
        public string CastingName { get; set; }
        public Guid CastingId { get; set; }
        public Guid CustomerId { get; set; }
        public Guid ComponentId { get; set; }
        public string MetalType { get; set; }
        public int SandTypeId { get; set; }
        public Guid PatternId { get; set; }
        public bool IsCastingWise { get; set; }
        /// <summary>
        /// ShowData is an int, and this type does not name its values.
        /// </summary>
        public int ShowData { get; set; }
        public string HeatCode { get; set; }
        public int BatchId { get; set; }

        /// <summary>
        /// isInhouse and isQtywise are ints, both 0 when omitted.
        /// </summary>
        public int isInhouse { get; set; }

        public int isQtywise { get; set; }

        #endregion //Public Properties
    }

    #endregion //Method : GetRejectionWithOnHoldReasonReport
}

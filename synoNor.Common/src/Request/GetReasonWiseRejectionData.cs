/*
 * Bundles the filters for reason-wise rejection data as plain properties.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : GetReasonWiseRejectionData

    /// <summary>
    /// Get GetReasonWiseRejectionData.
    /// </summary>
    public class GetReasonWiseRejectionData
    {
        #region Public Properties
        public bool IsProductionDate { get; set; }
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string Furnace { get; set; }
        public long MetalID { get; set; }
        public Guid CustomerId { get; set; }
        /// <summary>
        /// ProductionFrom and ProductionTo are strings, so dates are passed as text and not checked
        /// here.
        /// </summary>
        public string ProductionFrom { get; set; }
        public string ProductionTo { get; set; }
        public long EntityId { get; set; }
        public string PlantId { get; set; }
        /// <summary>
        /// PageSize is a nullable int, so null (not set) is distinct from 0.
        /// </summary>
        public int? PageSize { get; set; }
        public Guid ComponentId { get; set; }
        public string MetalType { get; set; }

        /// <summary>
        /// isInhouse is an int rather than a bool, and it is 0 when omitted.
        /// </summary>
        public int isInhouse { get; set; }
        #endregion //Public Properties
    }

    #endregion //Method : GetReasonWiseRejectionData
}

/*
 * Holds the filters for a rejection report detail request as plain properties.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : GetRejectionReportDetail

    /// <summary>
    /// Get GetRejectionReportDetail.
    /// </summary>
    public class GetRejectionReportDetail
    {
        #region Public Properties
        public int EntityID { get; set; }
        public Guid CastingId { get; set; }
        public Guid CustomerId { get; set; }
        public string Furnace { get; set; }
        /// <summary>
        /// MetalID is an Int64, the same as long.
        /// </summary>
        public Int64 MetalID { get; set; }
        /// <summary>
        /// IsProductionDate is an int here, not a bool as in GetRejectionByReason.
        /// </summary>
        public int IsProductionDate { get; set; }
        /// <summary>
        /// StartDate and EndDate are strings, so no date parsing takes place in this type.
        /// </summary>
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string PlantId { get; set; }
        public string CastingName { get; set; }
        public string Shift { get; set; }
        public Guid ComponentId { get; set; }
        public string MetalType { get; set; }
        public bool IsCastingWise { get; set; }
        public string HeatCode { get; set; }
        public int BatchId { get; set; }
        public int isInhouse { get; set; }

        /// <summary>
        /// isQtywise and isInhouse are ints, 0 unless set.
        /// </summary>
        public int isQtywise { get; set; }
        #endregion //Public Properties
    }

    #endregion //Method : GetRejectionReportDetails
}

/*
 * Carries the same kind of casting, customer and metal filters as the trend data request, plus
 * StartYear and ProductionMonth, as plain properties with no logic.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : TrendAnalysisView

    /// <summary>
    /// Get Trend Analysis View.
    /// </summary>
    public class GetProductionVsRejectionTrendDrillThroughData
    {
        #region Public Properties
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public Guid CustomerId { get; set; }
        public int MetalID { get; set; }
        public int EntityId { get; set; }
        /// <summary>
        /// StartYear is an int while ProductionMonth is a string, so a month is passed as text
        /// rather than as a number or date.
        /// </summary>
        public int StartYear { get; set; }
        public string ProductionMonth { get; set; }
        public string PlantId { get; set; }
        /// <summary>
        /// These name and group fields are capitalised, unlike the matching fields in
        /// GetProductionVsRejectionTrendData.
        /// </summary>
        public string MetalName { get; set; }
        public string MetalGroup { get; set; }
        public string CustomerName { get; set; }
        public string CustomerGroup { get; set; }

        #endregion //Public Properties
    }

    #endregion //Method : TrendAnalysisView
}

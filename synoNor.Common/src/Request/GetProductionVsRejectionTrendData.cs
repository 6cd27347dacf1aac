/*
 * Holds the filters for production-versus-rejection trend data. Casting, customer and metal are
 * each given both as an id and as names or groups, alongside entity and plant.
 */
using System;

namespace synoNor.Common.Models.Request
{
     #region Method : TrendAnalysisView

    /// <summary>
    /// Get Trend Analysis View.
    /// </summary>
    public class GetProductionVsRejectionTrendData
    {
        #region Public Properties
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public Guid CustomerId { get; set; }
        /// <summary>
        /// MetalID is an int; an unset value is 0.
        /// </summary>
        public int MetalID { get; set; }
        public string metalName { get; set; }
        public string metalGroup { get; set; }
        public string customerName { get; set; }
        public int  EntityId { get; set; }
        public string PlantId { get; set; }     
        /// <summary>
        /// customerGroup is text alongside customerName, and each is null if not supplied.
        /// </summary>
        public string customerGroup { get; set; }

        #endregion //Public Properties
    }

    #endregion //Method : TrendAnalysisView
}

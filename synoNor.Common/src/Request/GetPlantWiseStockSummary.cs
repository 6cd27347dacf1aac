/*
 * Holds the filters for a plant-wise stock summary request as plain properties.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : GetPlantWiseStockSummary

    /// <summary>
    /// Get PlantWiseStockSummary List.
    /// </summary>
    public class GetPlantWiseStockSummary
    {
        #region Public Properties

        public int entityId { get; set; }
        /// <summary>
        /// castingId and castingName travel together; an unset castingId is Guid.Empty and an unset
        /// castingName is null.
        /// </summary>
        public Guid castingId { get; set; }
        public string castingName { get; set; }
        public Guid customerId { get; set; }
        public int metalId { get; set; }
        /// <summary>
        /// IsExclude is false unless set.
        /// </summary>
        public bool IsExclude { get; set; }
        #endregion //Public Properties
    }

    #endregion //Method : GetPlantWiseStockSummary
}

/*
 * Carries the date range, casting, metal, batch, heat code, component, plant and report type for a
 * rejection report request.
 */
using System;

namespace synoNor.Common.Models.Request
{
    /// <summary>
    /// Get Rejection Report.
    /// </summary>
    public class GetRejectionReport
    {
        #region Public Properties

        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public Guid castingId { get; set; }
        public int metalId { get; set; }
        public string metalGroup { get; set; }
        public bool isProductionDate { get; set; }
        public int entityId { get; set; }
        public int batchId { get; set; }
        public string heatCode { get; set; }
        public string PlantId { get; set; }
        public Guid componentId { get; set; }
        /// <summary>
        /// reportType is free text; this type does not restrict its values.
        /// </summary>
        public string reportType { get; set; }
        #endregion //Public Properties
    }
}

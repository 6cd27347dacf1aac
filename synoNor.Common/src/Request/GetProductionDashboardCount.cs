/*
 * Carries the entity, plant, a numeric parameter and a date range for a production dashboard count
 * request.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Class : GetProductionDashboardCount
    /// <summary>
    /// Class to Get GetProductionDashboardCount.
    /// </summary>
    public class GetProductionDashboardCount
	{
        #region Public Properties

        public int entityId { get; set; }
        public string plant { get; set; }
        /// <summary>
        /// This type defines no meaning for the values of parameter; it is 0 when omitted.
        /// </summary>
        public int parameter { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        #endregion
    }
    #endregion
}

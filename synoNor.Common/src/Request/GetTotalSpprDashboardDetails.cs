/*
 * Carries the page name, page cycle, entity, customer, a casting name switch, a date range and a
 * plant for a Sppr dashboard details request.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Class : GetTotalSpprDashboardDetails
    /// <summary>
    /// Class to Get GetTotalSpprDashboardDetails.
    /// </summary>
    public class GetTotalSpprDashboardDetails
    {
        #region Public Properties
        public string pageName { get; set; }
        public string pageCycle { get; set; }
        public long entityId { get; set; }
        /// <summary>
        /// customerId is a string here, not a Guid.
        /// </summary>
        public string customerId { get; set; }
        /// <summary>
        /// showCastingName is an int, 0 if omitted.
        /// </summary>
        public int showCastingName { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string plantId { get; set; }
        #endregion
    }
    #endregion
}

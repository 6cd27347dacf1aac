/*
 * Carries the entity, plant, a numeric parameter, a date range, a casting code and an approval
 * switch for a sales dashboard count request.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Class : GetSalesDashboardCount
    /// <summary>
    /// Class to Get GetSalesDashboardCount.
    /// </summary>
    public class GetSalesDashboardCount
	{
        #region Public Properties

        public long entityId { get; set; }
        public string plant { get; set; }
        public int parameter { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public string castingCode { get; set; }
        /// <summary>
        /// OrderApprovalRequire is false unless set.
        /// </summary>
        public bool OrderApprovalRequire { get; set; }
        #endregion
    }
    #endregion
}

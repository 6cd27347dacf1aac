/*
 * Defines the request for a purchase dashboard count and a list wrapper.
 * SetPurchaseDashboardCountWithPara3 holds a list of PurchaseDashboardCountWithPara3 rows, and
 * each row has a supplier name, a late count and an average lateness.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Request
{
    #region Class : GetPurchaseDashboardCount
    /// <summary>
    /// Class to Get GetPurchaseDashboardCount.
    /// </summary>
    public class GetPurchaseDashboardCount
    {
        #region Public Properties
        public long entityId { get; set; }
        public string plant { get; set; }
        public int parameter { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        #endregion
    }
    #endregion

    #region Class : SetPurchaseDashboardCountWithPara3
    /// <summary>
    /// Class to Set Purchase Dashboard Count With Para3.
    /// </summary>
    public class SetPurchaseDashboardCountWithPara3
    {
        /// <summary>
        /// The list has no initialiser, so it is null until assigned.
        /// </summary>
        public List<PurchaseDashboardCountWithPara3> PurchaseDashboardCountWithPara3 { get; set; }
    }

    public class PurchaseDashboardCountWithPara3
    {
        public string SupplierName { get; set; }

        /// <summary>
        /// NoOfTimeLate and AvgLateBy are strings, so any numbers are held as already-formatted
        /// text.
        /// </summary>
        public string NoOfTimeLate { get; set; }

        public string AvgLateBy { get; set; }

    }


#endregion
}

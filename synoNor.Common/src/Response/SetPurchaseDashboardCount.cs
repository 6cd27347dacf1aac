/*
 * Wraps one list of group purchase totals, each a group name with a decimal amount. The list is
 * null until set.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetPurchaseDashboardCount
    {
        public List<PurchaseDashboardCount> PurchaseDashboardCount { get; set; }
    }

    public class PurchaseDashboardCount
    {
        public decimal GroupWisePurchase { get; set; }
        public string GroupName { get; set; }
    }
}

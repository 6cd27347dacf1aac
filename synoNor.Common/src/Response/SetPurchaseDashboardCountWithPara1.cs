/*
 * Bundles five purchase dashboard lists, each typed by a class named after its property: current
 * and previous month purchases with daily averages, raw material inventory value, pending indents
 * to be ordered, and pending purchase orders to be approved. All figures are decimal, and every
 * list starts as null.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetPurchaseDashboardCountWithPara1
    {
        public List<SetPurchaseDashboardCountWithPara_1> SetPurchaseDashboardCountWithPara_1 { get; set; }
        public List<SetPurchaseDashboardCountWithPara_2> SetPurchaseDashboardCountWithPara_2 { get; set; }
        public List<SetPurchaseDashboardCountWithPara_3> SetPurchaseDashboardCountWithPara_3 { get; set; }
        public List<SetPurchaseDashboardCountWithPara_4> SetPurchaseDashboardCountWithPara_4 { get; set; }
        public List<SetPurchaseDashboardCountWithPara_5> SetPurchaseDashboardCountWithPara_5 { get; set; }
    }

    public class SetPurchaseDashboardCountWithPara_1
    {
        public decimal CurrentMonthPurchase { get; set; }
        public decimal DailyAvgCurrentMonthPurchase { get; set; }
    }
    public class SetPurchaseDashboardCountWithPara_2
    {
        public decimal PrevMonthPurchase { get; set; }
        public decimal DailyAvgPrevMonthPurchase { get; set; }
    }
    public class SetPurchaseDashboardCountWithPara_3
    {
        public decimal RawMaterialInvValue { get; set; }
    }
    public class SetPurchaseDashboardCountWithPara_4
    {
        public decimal PendingIndentToBeOrdered { get; set; }
    }
    public class SetPurchaseDashboardCountWithPara_5
    {
        public decimal PendingPOToBeApproved { get; set; }
    }
}

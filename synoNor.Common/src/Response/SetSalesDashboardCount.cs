/*
 * Defines dashboard figure containers. Each Set class wraps one or more lists of row types, and
 * the row types hold sales, weight, return, pending and goal figures, mostly as decimals. The
 * wrappers hold no logic, and their lists read null until assigned, so code reading a dashboard
 * must check each list before use. SetSalesDashboardCountWithPara1 bundles five lists, one for
 * each row type from _1 to _5, so one object can carry several separate result sets.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetSalesDashboardCount
    {
        public List<SalesDashboardCount> SalesDashboardCount { get; set; }
    }

    public class SalesDashboardCount
    {
        /// <summary>
        /// DaysNumber is an int here but a long in SalesDashboardCountWithPara4, which otherwise
        /// has the same two properties, so copying from that type into this one needs an explicit
        /// cast.
        /// </summary>
        public int DaysNumber { get; set; }
        public decimal TotalDeliverdAmount { get; set; }
    }

    /// <summary>
    /// Holds only a string Name, like SalesDashboardCountWithPara6, but no wrapper class in this
    /// file lists it.
    /// </summary>
    public class SalesDashboardCountInProduction
    {
        public string Name { get; set; }
    }

    public class SetSalesDashboardCountWithPara1
    {
        public List<SalesDashboardCountWithPara_1> SalesDashboardCountWithPara_1 { get; set; }
        public List<SalesDashboardCountWithPara_2> SalesDashboardCountWithPara_2 { get; set; }
        public List<SalesDashboardCountWithPara_3> SalesDashboardCountWithPara_3 { get; set; }
        public List<SalesDashboardCountWithPara_4> SalesDashboardCountWithPara_4 { get; set; }
        public List<SalesDashboardCountWithPara_5> SalesDashboardCountWithPara_5 { get; set; }
    }

    public class SalesDashboardCountWithPara_1
    {
        public decimal CurrentMonthSales { get; set; }
        public decimal CurrentMonthWeight { get; set; }
        /// <summary>
        /// The daily averages are stored values, not computed from the monthly totals, and nothing
        /// here checks that they agree.
        /// </summary>
        public decimal DailyAvgCurrentMonthSales { get; set; }
        public decimal DailyAvgCurrentMonthWeight { get; set; }
    }

    public class SalesDashboardCountWithPara_2
    {
        public decimal PrevMonthSales { get; set; }
        public decimal PrevMonthWeight { get; set; }
        public decimal DailyAvgPrevMonthSales { get; set; }
        public decimal DailyAvgPrevMonthWeight { get; set; }
    }

    public class SalesDashboardCountWithPara_3
    {
        public decimal CurrentMonthReturnQty { get; set; }
        public decimal CurrentMonthWeight { get; set; }
    }

    public class SalesDashboardCountWithPara_4
    {
        public decimal YearReturnQty { get; set; }
        public decimal YearWeight { get; set; }
    }

    public class SalesDashboardCountWithPara_5
    {
        public decimal PendingQty { get; set; }
        public decimal TotalPendingWeight { get; set; }
        public decimal AchivedGoal { get; set; }
    }

    public class SetSalesDashboardCountWithPara4
    {
        public List<SalesDashboardCountWithPara4> SalesDashboardCountWithPara4 { get; set; }
    }

    public class SalesDashboardCountWithPara4
    {
        public long DaysNumber { get; set; }
        public decimal TotalDeliverdAmount { get; set; }
    }

    public class SetSalesDashboardCountWithPara5
    {
        public List<SalesDashboardCountWithPara5> SalesDashboardCountWithPara5 { get; set; }
    }

    /// <summary>
    /// Pairs a decimal sales total with a casting name in each row.
    /// </summary>
    public class SalesDashboardCountWithPara5
    {
        public decimal TotalSales { get; set; }
        public string CastingName { get; set; }
    }

    public class SetSalesDashboardCountWithPara6
    {
        public List<SalesDashboardCountWithPara6> SalesDashboardCountWithPara6 { get; set; }
    }

    public class SalesDashboardCountWithPara6
    {
        public string Name { get; set; }
    }
}

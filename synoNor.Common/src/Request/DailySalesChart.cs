/*
 * Shapes the daily sales dashboard data as three lists of small numeric records, one list per
 * chart. The lists have no initializer, so each stays null until it is assigned.
 */
using System.Collections.Generic;
using static synoNor.Common.Models.Request.GetOEEReport;

namespace synoNor.Common.Models.Request
{
    public class SetDailySalesChartDashboard
    {
        public List<DailySalesChart_1> DailySalesChart_1 { get; set; }
        public List<DailySalesChart_2> DailySalesChart_2 { get; set; }
        public List<DailySalesChart_3> DailySalesChart_3 { get; set; }
    }
    public class DailySalesChart_1
    {
        public float TotalOrderAmount { get; set; }
    }
    public class DailySalesChart_2
    {
        public float TotalDeliverdAmount { get; set; }
        /// <summary>
        /// TotalTonnage is a decimal while the amounts are floats, so combining them needs an
        /// explicit cast.
        /// </summary>
        public decimal TotalTonnage { get; set; }
    }
    public class DailySalesChart_3
    {
        public float ProgressGoal { get; set; }
    }
}

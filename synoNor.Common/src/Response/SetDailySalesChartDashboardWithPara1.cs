/*
 * Wraps one list of daily sales points, each pairing a DATE string with a float delivered amount;
 * the list is null until assigned.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetDailySalesChartDashboardWithPara1
    {
        public List<DailySalesChartDashboardWithPara1> DailySalesChartDashboardWithPara1 { get; set; }
    }
    public class DailySalesChartDashboardWithPara1
    {
        public string DATE { get; set; }
        public float TotalDeliverdAmount { get; set; }
    }
}

/*
 * Groups four lists for a daily production chart: planned weight, total tonnage, progress goal,
 * and production weight per date. All four lists are null until assigned, and only
 * DailyProductionChart3 pairs its figure with a Date.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetDailyProductionChart
    {
        public List<DailyProductionChart> DailyProductionChart { get; set; }
        public List<DailyProductionChart1> DailyProductionChart1 { get; set; }
        public List<DailyProductionChart2> DailyProductionChart2 { get; set; }
        public List<DailyProductionChart3> DailyProductionChart3 { get; set; }
    }

    public class DailyProductionChart
    {
        public float PlannedWeight { get; set; }
    }
    public class DailyProductionChart1
    {
        public float TotalTonnage { get; set; }
    }
    public class DailyProductionChart2
    {
        public float ProgressGoal { get; set; }
    }

    public class DailyProductionChart3
    {
        /// <summary>
        /// Date is text, so sorting on it compares characters rather than calendar order.
        /// </summary>
        public string Date { get; set; }
        public float TotalProductionWeight { get; set; }
    }
}

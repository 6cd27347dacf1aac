/*
 * Gathers seven result lists for the production dashboard, each typed by a class named like its
 * property, Table through Table6. Table and Table1 hold current and previous month production with
 * daily average and actual figures, and Table2 and Table3 hold the rejected quantity for each
 * month. Table4 holds pouring, net weight, RR and Yield, while Table5 and Table6 hold unit
 * consumption per month. All values are decimal, and every list is null until assigned.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetProductionDashboardCountWithPara1
    {
        public List<Table> Table { get; set; }
        public List<Table1> Table1 { get; set; }
        public List<Table2> Table2 { get; set; }
        public List<Table3> Table3 { get; set; }
        public List<Table4> Table4 { get; set; }
        public List<Table5> Table5 { get; set; }
        public List<Table6> Table6 { get; set; }
    }

    public class Table
    {
        public decimal CurrentMonthProduction { get; set; }
        public decimal DailyAvgCurrentMonthroduction { get; set; }
        public decimal CurrentMonthProductionActual { get; set; }
    }

    public class Table1
    {
        public decimal PrevMonthProduction { get; set; }
        public decimal DailyAvgPrevMonthProduction { get; set; }
        public decimal PrevMonthProductionActual { get; set; }
    }
    public class Table2
    {
        public decimal CurrentMonthRejQty { get; set; }
    }
    public class Table3
    {
        public decimal PrevMonthRejQty { get; set; }
    }
    public class Table4
    {
        public decimal Pouring { get; set; }
        public decimal NetWt { get; set; }
        public decimal RR { get; set; }
        public decimal Yield { get; set; }
    }
    public class Table5
    {
        public decimal CurrentMonthUnitConsume { get; set; }
    }
    public class Table6
    {
        public decimal PrevMonthUnitConsume { get; set; }
    }
}

/*
 * Holds one drill-through row. Here DateField is a string, whereas SetSalesAmountTrendMoMChart
 * holds it as a long.
 */
namespace synoNor.Common.Models.Response
{
    public class SetSalesAmountTrendMoMChartDrillThrough
    {
        public long RowNo { get; set; }
        public string SalesDate { get; set; }
        public string DateField { get; set; }
        public string QuarterField { get; set; }
        public double SalesAmount { get; set; }
    }
}

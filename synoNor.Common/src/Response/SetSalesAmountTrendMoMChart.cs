/*
 * Holds one month of sales for a trend chart: date, quarter, month and year columns beside a
 * double SalesAmount. DateField and SalesYear are long, and the month number is an int.
 */
namespace synoNor.Common.Models.Response
{
    public class SetSalesAmountTrendMoMChart
    {
        public long RowNo { get; set; }
        public string SalesDate { get; set; }
        public long DateField { get; set; }
        public string QuarterField { get; set; }
        public long SalesYear { get; set; }
        public string FinancialYear { get; set; }
        public int SalesMonthInDigit { get; set; }
        public string MonthField { get; set; }
        public double SalesAmount { get; set; }
    }
}

/*
 * Holds one month-over-month chart point with the same fields as the drill-through row, except
 * that DateField is a long.
 */
namespace synoNor.Common.Models.Response
{
    public class SetPurchaseAmountTrendMoMChart
    {
        public long RowNo { get; set; }

        public string InvoiceDate { get; set; }

        public long DateField { get; set; }

        public string QuarterField { get; set; }

        public long InvoiceYear { get; set; }

        public string FinancialYear { get; set; }

        public int InvoiceMonthInDigit { get; set; }

        public string MonthField { get; set; }

        public double InvoiceAmount { get; set; }
    }
}

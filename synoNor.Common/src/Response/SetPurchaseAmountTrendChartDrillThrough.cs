/*
 * Holds one invoice row for a purchase trend drill-through. The date is split into date, quarter,
 * year, financial year and month fields, and the amount is a double.
 */
namespace synoNor.Common.Models.Response
{
    public class SetPurchaseAmountTrendChartDrillThrough
    {
        public long RowNo { get; set; }
        public string InvoiceDate { get; set; }
        /// <summary>
        /// DateField is text here but a long in SetPurchaseAmountTrendMoMChart, so copying it
        /// between the two needs parsing.
        /// </summary>
        public string DateField { get; set; }
        public string QuarterField { get; set; }
        public long InvoiceYear { get; set; }
        public string FinancialYear { get; set; }
        public int InvoiceMonthInDigit { get; set; }
        public string MonthField { get; set; }
        public double InvoiceAmount { get; set; }
    }
}

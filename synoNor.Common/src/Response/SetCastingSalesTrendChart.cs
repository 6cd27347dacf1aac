/*
 * Holds one point of a sales trend chart by dispatch date, with the same period labels as the
 * production chart row and ending in the sales weight.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCastingSalesTrendChart
    {
        public System.Int64 RowNo { get; set; }
        public string DispatchDate { get; set; }
        public string DateField { get; set; }
        public string QuarterField { get; set; }
        public System.Int64 DispatchYear { get; set; }
        public string FinancialYear { get; set; }
        /// <summary>
        /// An Int32 month number sits beside the text MonthField.
        /// </summary>
        public System.Int32 DispatchMonthInDigit { get; set; }
        public string MonthField { get; set; }
        public double SalesWeight { get; set; }
    }
}

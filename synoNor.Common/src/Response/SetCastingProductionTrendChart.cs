/*
 * Holds one point of a production trend chart: the period's date, quarter, year, financial year
 * and month labels, plus the produced weight.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCastingProductionTrendChart
    {
        public System.Int64 RowNo { get; set; }
        public string ProductionDate { get; set; }
        public string DateField { get; set; }
        public string QuarterField { get; set; }
        public System.Int64 ProductionYear { get; set; }
        public string FinancialYear { get; set; }
        /// <summary>
        /// An Int32 month number sits beside the text MonthField, so ordering can be numeric.
        /// </summary>
        public System.Int32 ProductionMonthInDigit { get; set; }
        public string MonthField { get; set; }
        public double ProductionWeight { get; set; }
    }
}

/*
 * Shapes rows for dashboard charts: monthly sales and purchase totals, daily production weight,
 * daily sales, rejection by reason, and production against rejection by month or by drill-down
 * date. Charts itself declares no members.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class Charts
    {
    }

    public class ClsSalesAmountTrendChart
    {
        /// <summary>
        /// Month and Year are strings, so ordinal text sorting compares characters, for example
        /// "10" sorts before "9".
        /// </summary>
        public string month { get; set; }
        public string Year { get; set; }
        public double TotalAmount { get; set; }
    }

    public class ClsPurchaseAmountTrendChart
    {
        public string month { get; set; }
        public string Year { get; set; }
        public double TotalAmount { get; set; }
    }

    public class SetDailyProductionData
    {
        public string DATE { get; set; }
        public double TotalProductionWeight { get; set; }
    }
    public class SetReasonWiseRejectionData
    {
        public long SrNo { get; set; }
        public double TotalRejectQty { get; set; }
        public decimal TotalRejectedQtyWeight { get; set; }
        public int ReasonID { get; set; }
        public string Reason { get; set; }
    }
    public class SetProductionVsRejectionData
    {
        public long RowNo { get; set; }
        public string QuarterField { get; set; }
        public int ProductionYear { get; set; }
        public string FinancialYear { get; set; }
        public int ProductionMonthInDigit { get; set; }
        public string MonthField { get; set; }
        /// <summary>
        /// ProductionWeight is double while the rejection weights are decimal; C# has no implicit
        /// conversion between the two, so rejection over production needs an explicit cast.
        /// </summary>
        public double ProductionWeight { get; set; }
        public decimal RejectionWeight { get; set; }
        public decimal CustomerRejectionWeight { get; set; }
    }
    public class SetProductionVsRejectionTrendDrillThroughData
    {
        public long RowNo { get; set; }
        public string DateField { get; set; }
        public string ProductionDate { get; set; }
        public string QuarterField { get; set; }
        public double ProductionWeight { get; set; }
        public decimal RejectionWeight { get; set; }
    }
    public class SetDailySalesChart
    {
        /// <summary>
        /// Unlike SetDailyProductionData, whose DATE is a string, this DATE is a DateTime.
        /// </summary>
        public DateTime DATE { get; set; }
        public double TotalDeliverdAmount { get; set; }
    }
}

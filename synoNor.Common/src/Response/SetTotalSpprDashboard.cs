/*
 * Holds eight decimal totals: amounts for yesterday, today, TM and TY, each paired with a matching
 * _Weight total for the same period.
 */
namespace synoNor.Common.Models.Response
{
    public class SetTotalSpprDashboard
    {
        public decimal Yesterday_Total { get; set; }
        public decimal Today_Total { get; set; }
        public decimal TM_Total { get; set; }
        public decimal TY_Total { get; set; }
        public decimal Yesterday_Total_Weight { get; set; }
        public decimal Today_Total_Weight { get; set; }
        public decimal TM_Total_Weight { get; set; }
        public decimal TY_Total_Weight { get; set; }
    }
}

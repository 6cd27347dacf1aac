/*
 * Holds one month total for a download. Year is a string while StartYear and EndYear are long, and
 * TotalAmount is double.
 */
namespace synoNor.Common.Models.Response
{
    public class SetSalesAmountTrendMoMChartDownload
    {
        public string Month { get; set; }
        public long number { get; set; }
        public long SrNo { get; set; }
        public string Year { get; set; }
        public long StartYear { get; set; }
        public long EndYear { get; set; }
        public double TotalAmount { get; set; }
    }
}

/*
 * Holds one invoice series as an integer id, a name and an integer type.
 */
namespace synoNor.Common.Models.Response
{
    public class InvoiceSeriesLookup
    {
        public int SeriesId { get; set; }
        public string InvoiceSeriesName { get; set; }
        public int SeriesType { get; set; }
    }
}

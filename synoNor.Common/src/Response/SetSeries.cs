/*
 * Holds one invoice series with a long id, a long IsDefault flag and a bool IsRejection.
 */
namespace synoNor.Common.Models.Response
{
    public class SetSeries
    {
        public string InvoiceSeriesName { get; set; }
        public long SeriesId { get; set; }
        public long IsDefault { get; set; }
        public bool IsRejection { get; set; }
    }
}

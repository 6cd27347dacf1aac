/*
 * Invoice series row in which IsDefault is an int flag but IsRejection is a bool.
 */
namespace synoNor.Common.Models.Response
{
    public class SetInvoiceSeriesDetail
    {
        public string InvoiceSeriesName { get; set; }
        public int SeriesId { get; set; }
        public int IsDefault { get; set; }
        public bool IsRejection { get; set; }
    }
}

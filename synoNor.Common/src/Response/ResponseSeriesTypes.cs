/*
 * Describes an invoice series; IsDefault is an int while IsRejection is a bool.
 */
namespace synoNor.Common.Models.Response
{
    public class ResponseSeriesTypes
    {
        public string InvoiceSeriesName { get; set; }
        public int SeriesId  { get; set; }
        public int IsDefault { get; set; }
        public bool IsRejection  { get; set; }
        
    }
}

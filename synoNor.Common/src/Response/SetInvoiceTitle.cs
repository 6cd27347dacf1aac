/*
 * Invoice title row with an int serial number and an int Type code.
 */
namespace synoNor.Common.Models.Response
{
    public class SetInvoiceTitle
    {
        public int SrNo { get; set; }
        public string InvoiceName { get; set; }
        public string Title { get; set; }
        public int Type { get; set; }
    }
}

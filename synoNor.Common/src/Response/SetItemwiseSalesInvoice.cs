/*
 * One invoice line in an item-wise sales listing: rank, dispatch slip, invoice date as text,
 * quantity, weight, sales value, unit of measure, and currency with its symbol.
 */
namespace synoNor.Common.Models.Response
{
    public class SetItemwiseSalesInvoice
    {
        public long Rank { get; set; }
        public string DispatchSlipNo { get; set; }
        public string InvoiceDate { get; set; }
        public long Qty { get; set; }
        public decimal TotalWeight { get; set; }
        public double TotalSales { get; set; }
        public string CastingName { get; set; }
        public string UnitOfMeasure { get; set; }
        public string Currency { get; set; }
        public string Symbol { get; set; }
    }
}

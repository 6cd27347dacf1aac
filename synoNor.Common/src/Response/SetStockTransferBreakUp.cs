/*
 * Holds one stock transfer row: casting code and name, a string date, and a decimal transfer
 * weight and quantity.
 */
namespace synoNor.Common.Models.Response
{
    public class SetStockTransferBreakUp
    {
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public string ProcessDate { get; set; }
        public decimal TransferKg { get; set; }
        public decimal TransferQty { get; set; }
    }
}

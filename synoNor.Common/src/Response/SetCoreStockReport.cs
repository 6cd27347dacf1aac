/*
 * Holds one core box's stock movement for a period: opening, produced, rejected, consumed,
 * adjusted and balance, each as a quantity and a weight.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCoreStockReport
    {
        public System.Int64 SrNo { get; set; }
        public string CoreBoxName { get; set; }
        public System.Int64 OpeningStock { get; set; }
        public decimal OpeningWt { get; set; }
        /// <summary>
        /// Movement quantities are Int32, opening and balance are Int64, and StockAdjustment is
        /// decimal.
        /// </summary>
        public System.Int32 ProductionQty { get; set; }
        public decimal ProductionWt { get; set; }
        public System.Int32 RejectedQty { get; set; }
        public decimal RejectedWt { get; set; }
        public System.Int32 ConsumedQty { get; set; }
        public decimal ConsumedWt { get; set; }
        public decimal StockAdjustment { get; set; }
        public decimal StockAdjustmentWt { get; set; }
        public System.Int64 BalancedQty { get; set; }
        public decimal BalancedWt { get; set; }
        /// <summary>
        /// UsedFor is a bool, so it has only two states.
        /// </summary>
        public bool UsedFor { get; set; }
    }
}

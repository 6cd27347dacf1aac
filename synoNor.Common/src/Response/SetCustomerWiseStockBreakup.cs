/*
 * Holds one customer's stock breakup in kilograms: opening, production, rejection, transfers,
 * party rejection, dispatch and balance, with two rejection percentages.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetCustomerWiseStockBreakup
    {
        public System.Int64 SrNo { get; set; }
        public Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
        public decimal OpeningStock { get; set; }
        public decimal ProductionKG { get; set; }
        public decimal OpeningStockKG { get; set; }
        public decimal RejectionKG { get; set; }
        public decimal StockTransferKG { get; set; }
        public decimal RejectionPer { get; set; }
        public decimal PartyRejectionKG { get; set; }
        public decimal PartyRejectionPer { get; set; }
        public decimal DispatchedKG { get; set; }
        /// <summary>
        /// BalancedStock is stored as supplied; nothing here derives it from the other columns.
        /// </summary>
        public decimal BalancedStock { get; set; }
    }
}

/*
 * Groups a casting's transaction history with its rejected and pending quantities, each returned
 * as its own list. No constructor sets these lists, so they stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetCastingTransection
    {
        public List<CastingTransaction> CastingTransaction { get; set; }
        public List<RejectQty> RejectQty { get; set; }
        public List<PendingQty> PendingQty { get; set; }
    }
    public class CastingTransaction
    {
        public Int64 SrNo { get; set; }
        public DateTime ProcessDate { get; set; }
        public string Action { get; set; }
        public Int64 StockQty { get; set; }
        /// <summary>
        /// InwardQty and OutwardQty are strings while StockQty and BalanceQty are Int64, so the
        /// strings need parsing before any arithmetic.
        /// </summary>
        public string InwardQty { get; set; }
        public string OutwardQty { get; set; }
        public Int64 BalanceQty { get; set; }
        public Int64 TransactionQty { get; set; }
    }
    /// <summary>
    /// RejectQty and PendingQty each hold a single int, so their lists carry one value per element.
    /// </summary>
    public class RejectQty
    {
        public int RejectedQty { get; set; }
    }
    public class PendingQty    {
        public int JOPendingQty { get; set; }
    }
}

/*
 * Holds a melting heat record and a stock transaction report row, and the two classes share no
 * properties. MeltingHeatProperties keeps times as DateTime, TimeDuration and the meter readings
 * as decimals, and the temperatures as float. SetStockTransactionReport keeps dates and the inward
 * and outward columns as strings, while its stock, balance and transaction quantities are float.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class MeltingHeatProperties
    {
        public int MeltingHeatID { get; set; }
        public string HeatNo { get; set; }
        public int LogSheetNo { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime SuperHeatTime { get; set; }
        /// <summary>
        /// TimeDuration is stored beside StartTime and EndTime and is not derived from them here.
        /// </summary>
        public decimal TimeDuration { get; set; }
        public string DelayReason { get; set; }
        public decimal StartMeterReading { get; set; }
        public decimal EndMeterReading { get; set; }
        public float MeltingTemp { get; set; }
        public float FirstBoxPouringTemp { get; set; }
        public float LasttBoxPouringTemp { get; set; }
        public string CreatedBy { get; set; }
    }

    public class SetStockTransactionReport
    {
        public long SrNo { get; set; }
        public string ProcessDate { get; set; }
        public string Action { get; set; }
        public string RefNo { get; set; }
        public string IssueToSupplier { get; set; }
        public float StockQty { get; set; }
        /// <summary>
        /// InwardQty and OutwardQty are strings while BalanceQty is float, so rebuilding a running
        /// balance from them needs parsing first.
        /// </summary>
        public string InwardQty { get; set; }
        public string OutwardQty { get; set; }
        public string Date { get; set; }
        public float BalanceQty { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public float TransactionQty { get; set; }
    }
}

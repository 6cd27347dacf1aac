/*
 * A row of an excess stock report per casting, giving order quantity, safety stock, stock and the
 * related weights.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetExcessStockReport
    {
        public long SrNo { get; set; }
        public string CustomerName { get; set; }
        public string CustomerCode { get; set; }
        public string DieCode { get; set; }
        public Guid CastingId { get; set; }
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public string MetalGroup { get; set; }
        public string DrawingNo { get; set; }
        public long OrderQty { get; set; }
        /// <summary>
        /// SafetyStock is an int while the other counts are long, so it cannot hold values above
        /// Int32.MaxValue.
        /// </summary>
        public int SafetyStock { get; set; }
        public long Stock { get; set; }
        public decimal Weight { get; set; }
        /// <summary>
        /// AccessStock, a long count, and ExcessStockWt, a decimal weight, are stored values;
        /// nothing here derives them from Stock, SafetyStock or OrderQty.
        /// </summary>
        public long AccessStock { get; set; }
        public decimal ExcessStockWt { get; set; }
        public decimal InvoiceWeight { get; set; }
        public decimal StockWeight { get; set; }
        public string Metalname { get; set; }
    }
}

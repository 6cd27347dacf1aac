/*
 * Holds one row's metal, ratio, charge, item, stock, type, batch details, consumption flag and RR
 * values.
 */
using System;

namespace DAL.Models
{
    /// <summary>
    /// One row of the melting charge grid (charge items and runner and riser returns).
    /// </summary>
    public partial class dt_RR
    {
        public int SerialNo { get; set; }
        public int MetalID { get; set; }
        /// <summary>
        /// ratio is an int, so fractional ratios cannot be held.
        /// </summary>
        public int ratio { get; set; }
        public int ChargeID { get; set; }
        public string ChargeName { get; set; }
        public string ItemName { get; set; }
        public Guid purchaseItemId { get; set; }
        /// <summary>
        /// Stock and StockTemp are double, while stockqty and chargingQnty below are strings
        /// holding their own values.
        /// </summary>
        public double Stock { get; set; }
        public double StockTemp { get; set; }
        public string Type { get; set; }
        public string BatchDetails { get; set; }
        /// <summary>
        /// ExcludeInConsumption is false unless set.
        /// </summary>
        public bool ExcludeInConsumption { get; set; }
        public int RRType { get; set; }
        /// <summary>
        /// RRQty, hidenqtyRR and batchid are strings, so numeric use needs parsing.
        /// </summary>
        public string RRQty { get; set; }
        public string hidenqtyRR { get; set; }
        public string batchid { get; set; }
        public string chargingQnty { get; set; }
        public string stockqty { get; set; }
    }
}

/*
 * One charge line for a metal: ratio is a float, the stock and consumption quantities are doubles,
 * and ExcludeInConsumption is the only flag.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetChargeDetail
    {
        public long SerialNo { get; set; }
        public long MetalID { get; set; }
        public float ratio { get; set; }
        public long ChargeID { get; set; }
        public string ChargeName { get; set; }
        public string ItemName { get; set; }
        public Guid purchaseItemId { get; set; }
        public double Stock { get; set; }
        /// <summary>
        /// StockTemp sits beside Stock as a second double, and nothing here ties the two together.
        /// </summary>
        public double StockTemp { get; set; }
        public string Type { get; set; }
        public string BatchDetails { get; set; }
        public bool ExcludeInConsumption { get; set; }
        public double Consumptionqty { get; set; }
        public double hidenqty { get; set; }
        public long ConsumptionID { get; set; }
        public string UOM { get; set; }
    }
}

/*
 * Holds one dashboard detail row: casting name and code, item name, customer Guid and name, long
 * quantity, decimal weight and a double total amount.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetTotalSpprDashboardDetails
    {
        public string CastingName { get; set; }
        public double TotalAmount { get; set; }
        public Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string ItemName { get; set; }
        public long Qty { get; set; }
        public decimal TotalWeight { get; set; }
        public string CastingCode { get; set; }
    }
}

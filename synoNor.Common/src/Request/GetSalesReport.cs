/*
 * Holds a customer, a from/to date pair and numeric series, supply and voucher codes for a sales
 * report query; unset dates stay at DateTime.MinValue.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetSalesReport
    {
        public Guid customerId { get; set; }
        public DateTime fromDate { get; set; }
        public DateTime toDate { get; set; }
        public int entityId { get; set; }
        public bool active { get; set; }
        public int seriesId { get; set; }
        public int condOfSupply { get; set; }
        public int TypeOfVoucher { get; set; }
    }
}

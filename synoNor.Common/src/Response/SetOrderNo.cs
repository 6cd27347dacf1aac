/*
 * Order-number shapes. GetOrderNo carries a page, entity, plant, order number and two flags.
 * SetOrderNo and SetWorkOrderNo each pair an order number with a customer order Guid.
 * SetOrderVsSalesDetails wraps monthly order-versus-sales rows in a list that stays null until
 * assigned.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class GetOrderNo
    {
        public string pageName { get; set; }
        /// <summary>
        /// Int32 and Boolean are the System type names behind int and bool.
        /// </summary>
        public Int32 entityId { get; set; }
        public string plantId { get; set; }
        public string orderNo { get; set; }
        public Boolean printOrderNumber { get; set; }
        public Boolean OrderApprovalRequire { get; set; }
    }

    public class SetOrderNo
    {
        public string CustomerOrderNo { get; set; }
        public Guid CustomerOrderId { get; set; }
    }

    public class SetWorkOrderNo
    {
        public string OrderNo { get; set; }
        public Guid CustomerOrderId { get; set; }
    }

    public class SetOrderVsSalesDetails
    {
        public List<OrderVsSalesDetails> OrderVsSalesDetails { get; set; }
    }

    public class OrderVsSalesDetails
    {
        /// <summary>
        /// IntMonth is a number that orders correctly where the Months text may not; TotalOrder is
        /// a double while the sales and weight totals are decimal.
        /// </summary>
        public int IntMonth { get; set; }
        public string Months { get; set; }
        public double TotalOrder { get; set; }
        public decimal TotalSales { get; set; }
        public decimal TotalSalesinKg { get; set; }
        public decimal TotalorderWeightinKg { get; set; }
        public decimal TotalsalesWeightinKg { get; set; }
    }
}

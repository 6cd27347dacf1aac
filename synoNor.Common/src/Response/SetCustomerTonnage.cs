/*
 * Wraps a list of dispatch rows by customer and casting. Each row gives quantity, weight, average
 * weight, and month, year and financial-year labels.
 */
using System;
using System.Collections.Generic;
namespace synoNor.Common.Models.Response
{
    public class SetCustomerTonnage
    {
        public List<CustomerTonnage> CustomerTonnage { get; set; }
    }

    public class CustomerTonnage
    {
        public System.Int64 SrNo { get; set; }
        public string CustomerName { get; set; }
        public string CastingName { get; set; }
        /// <summary>
        /// DispatchQty is decimal here, not an integer count.
        /// </summary>
        public decimal DispatchQty { get; set; }
        public decimal DispatchWt { get; set; }
        /// <summary>
        /// AverageWt is stored as supplied; nothing here computes it from quantity and weight.
        /// </summary>
        public decimal AverageWt { get; set; }
        public string Month { get; set; }
        public int Number { get; set; }
        public string MonthYear { get; set; }
        public string FY { get; set; }
    }
}

/*
 * Holds one month row comparing a customer's production, rejections and dispatches, with total
 * amount, year and a date filter value.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetComparisionAnalysis
    {
        public System.Int64 RowNo { get; set; }
        public string Months { get; set; }
        public string CustomerName { get; set; }
        public System.Int64 Productionqty { get; set; }
        public decimal ProductionWeight { get; set; }
        public System.Int64 RejectionQty { get; set; }
        public decimal RejectionWeight { get; set; }
        public System.Int64 CRRejectionQty { get; set; }
        public decimal CRRejectionWeight { get; set; }
        /// <summary>
        /// Productionqty and Dispatchqty keep their lowercase spelling, so any exact-name mapping
        /// must use it.
        /// </summary>
        public System.Int64 Dispatchqty { get; set; }
        public decimal DispatchWeight { get; set; }
        public decimal TotalAmount { get; set; }
        public System.Int64 YEAR { get; set; }
        /// <summary>
        /// filter is a DateTime and defaults to DateTime.MinValue when unset.
        /// </summary>
        public DateTime filter { get; set; }
    }
}

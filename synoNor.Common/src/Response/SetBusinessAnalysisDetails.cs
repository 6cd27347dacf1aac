/*
 * Describes one customer's dispatch figures for a period next to a comparison period: tonnage,
 * item counts and values, and the differences between the two.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetBusinessAnalysisDetails
    {
        public Int64 RowNo { get; set; }
        public string CustomerName { get; set; }
        public decimal TotalWeight { get; set; }
        public decimal ComparitiveTotalWeight { get; set; }
        public decimal DifferenceofTonnage { get; set; }
        public decimal DifferenceofTonnagePercentage { get; set; }
        /// <summary>
        /// Dispatch counts are Int64, while DifferenceofdispatchedItems is decimal.
        /// </summary>
        public Int64 ItemsDispatched { get; set; }
        public decimal ItemsValue { get; set; }
        public Int64 ComparitiveItemsDispatched { get; set; }
        public decimal DifferenceofdispatchedItems { get; set; }
        public decimal ComparitiveItemValue { get; set; }
        public Guid CustomerId { get; set; }
    }
}

/*
 * Holds one casting's dispatch totals for a business analysis: weight, count and value, keyed by
 * CastingId.
 */
namespace synoNor.Common.Models.Response
{
    public class SetBusinessAnalysisItems
    {
        public System.Int64 RowNo { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        /// <summary>
        /// Weight and value are decimal; the dispatched count is Int64.
        /// </summary>
        public decimal TotalWeight { get; set; }
        public System.Int64 ItemsDispatched { get; set; }
        public decimal ItemsValue { get; set; }
        public System.Guid CastingId { get; set; }
    }
}

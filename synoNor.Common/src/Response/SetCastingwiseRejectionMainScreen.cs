/*
 * Defines two row shapes. One is a ranked per-casting rejection summary with ids, file path and
 * customer. The other is a dated reason row with rejected quantity and weight.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCastingwiseRejectionMainScreen
    {
        public int RankNo { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string MetalName { get; set; }
        public System.Int64 RejectedQty { get; set; }
        public decimal RejectedWeight { get; set; }
        /// <summary>
        /// PercentageOfTotal is a decimal share stored as supplied; nothing here computes it.
        /// </summary>
        public decimal PercentageOfTotal { get; set; }
        /// <summary>
        /// The Guid ids default to Guid.Empty when unset.
        /// </summary>
        public System.Guid CastingId { get; set; }
        public System.Guid DieId { get; set; }
        public int MetalId { get; set; }
        public string FilePath { get; set; }
        public string CustomerName { get; set; }
    }

    public class SetCastingWiseRejectionClickScreen
    {
        public string RejectionDate { get; set; }
        public string RejectionReason { get; set; }
        /// <summary>
        /// RejectedQty is long, the same type as Int64 in the summary row.
        /// </summary>
        public long RejectedQty { get; set; }
        public decimal RejectedWeight { get; set; }
    }
}

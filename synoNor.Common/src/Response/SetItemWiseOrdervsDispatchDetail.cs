/*
 * Per-customer, per-casting row comparing ordered, produced, rejected, dispatched and pending
 * figures; quantities are longs, and weights and amounts are decimals.
 */
namespace synoNor.Common.Models.Response
{
    public class SetItemWiseOrdervsDispatchDetail
    {
        public long RowNo { get; set; }
        public string CustomerName { get; set; }
        public string CastingCode { get; set; }
        public long TotalOrderQty { get; set; }
        public decimal TotalOrderWeight { get; set; }
        public decimal OrderValue { get; set; }
        public long ProductionQty { get; set; }
        public decimal ProductionWeight { get; set; }
        public long RejQty { get; set; }
        public decimal RejWeight { get; set; }
        public long Stock { get; set; }
        public long TotalDispatchQty { get; set; }
        public decimal TotalDispatchWeight { get; set; }
        public decimal TotalDispatchAmount { get; set; }
        /// <summary>
        /// Pending figures are stored values, not computed here as order minus dispatch, so they
        /// can disagree with the other columns if their source does.
        /// </summary>
        public long TotalPendingQty { get; set; }
        public decimal TotalPendingWeight { get; set; }
        public decimal TotalPendingAmount { get; set; }
        public string MetalName { get; set; }
        public string CastingName { get; set; }
        public decimal CastingNetWeight { get; set; }
        /// <summary>
        /// SchBalance and SchWeight are strings, unlike every other quantity and weight in this
        /// row.
        /// </summary>
        public string SchBalance { get; set; }
        public string SchWeight { get; set; }
        public decimal WieghtPer { get; set; }
    }
}

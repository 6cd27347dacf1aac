/*
 * Holds one ready-for-dispatch row. Quantities are long counts, while PerPcWeight and TotalWeight
 * are decimal, and nothing here derives PendingQty or TotalWeight from other properties.
 */
namespace synoNor.Common.Models.Response
{
    public class SetReadyForDispatch
    {
        public long SrNo { get; set; }
        public string CustomerName { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string MetalName { get; set; }
        public long TotalOrderQty { get; set; }
        public long TotalDispatchQty { get; set; }
        public long PendingQty { get; set; }
        public long ReadyQty { get; set; }
        public decimal PerPcWeight { get; set; }
        public decimal TotalWeight { get; set; }
    }
}

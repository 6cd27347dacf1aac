/*
 * Holds the same five properties and types as SetReasonWiseRejectionReport, declared in another
 * order.
 */
namespace synoNor.Common.Models.Response
{
    public class SetRejectionByReason
    {
        public long SrNo { get; set; }
        public long TotalRejectQty { get; set; }
        public decimal TotalRejectedQtyWeight { get; set; }
        public long ReasonID { get; set; }
        public string Reason { get; set; }
    }
}

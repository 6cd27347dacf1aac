/*
 * Has the same five properties and types as SetReasonWiseRejectionReport but is kept as a separate
 * class.
 */
namespace synoNor.Common.Models.Response
{
    public class SetRejectionWithOnHoldReasonReport
    {
        public long SrNo { get; set; }
        public string Reason { get; set; }
        public long TotalRejectQty { get; set; }
        public decimal TotalRejectedQtyWeight { get; set; }
        public long ReasonID { get; set; }
    }
}

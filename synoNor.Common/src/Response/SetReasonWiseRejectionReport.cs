/*
 * Holds one reason row of a rejection report: a long reject count, a decimal total weight and a
 * long ReasonID.
 */
namespace synoNor.Common.Models.Response
{
    public class SetReasonWiseRejectionReport
    {
        public long SrNo { get; set; }
        public string Reason { get; set; }
        public long TotalRejectQty { get; set; }
        public decimal TotalRejectedQtyWeight { get; set; }
        public long ReasonID { get; set; }
    }
}

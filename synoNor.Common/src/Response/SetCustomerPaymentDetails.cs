/*
 * Holds one customer payment row: dispatch slip number, dispatch and payment dates as text, and
 * total and due amounts as decimal.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCustomerPaymentDetails
    {
        public System.Int64 SrNo { get; set; }
        public string CustomerName { get; set; }
        public string Dispatchslipno { get; set; }
        public string DispatchDate { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal DueAmount { get; set; }
        public string PaymentDate { get; set; }
    }
}

/*
 * Holds one rejection entry as a reason with its weight and quantity; the empty constructor sets
 * nothing, so RejectionReason starts null.
 */
namespace synoNor.Common.Models.Response
{
    public class RejectionDetail
    {
        public string RejectionReason { get; set; }
        public decimal Weight { get; set; }
        public long RejQty { get; set;}

        public RejectionDetail()
        {
        }
    }
}

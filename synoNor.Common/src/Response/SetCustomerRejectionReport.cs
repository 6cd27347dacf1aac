/*
 * Holds a casting's customer rejection totals for one reason: Int64 quantity and decimal weight.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCustomerRejectionReport
    {
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string Reason { get; set; }
        public System.Int64 TotalRejQty { get; set; }
        public decimal TotalWt { get; set; }
        /// <summary>
        /// ReasonName is a separate string from Reason.
        /// </summary>
        public string ReasonName { get; set; }
    }
}

/*
 * Holds one core rejection row by core and machine: quantity, weight, reason, and production date
 * as text.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCoreRejReport
    {
        public string CoreName { get; set; }
        public string MachineName { get; set; }
        public System.Int64 RejQty { get; set; }
        public double RejWt { get; set; }
        public string Reason { get; set; }
        public string ProdDate { get; set; }
    }
}

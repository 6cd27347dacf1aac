/*
 * Holds one chart point per reason: a double weight and CumP, and a long quantity.
 */
namespace synoNor.Common.Models.Response
{
    public class SetRejectionParetoChart
    {
        public string Reason { get; set; }
        public double Weight { get; set; }
        public long RejectionQty { get; set; }
        public double CumP { get; set; }
    }
}

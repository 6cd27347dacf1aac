/*
 * Holds one heat code string for the rejection Pareto chart.
 */
namespace synoNor.Common.Models.Request
{
    public class SetHeatCodeRejectionParetoChart
    {
        public string HeatCode { get; set; }
    }
}

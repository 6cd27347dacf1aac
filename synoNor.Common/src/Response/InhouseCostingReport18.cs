/*
 * Holds two float rates, FGRateForFoundry and FGRateForMachine, with no keys.
 */
namespace synoNor.Common.Models.Response
{
    public class InhouseCostingReport18
    {
        public float FGRateForFoundry { get; set; }
        public float FGRateForMachine { get; set; }
    }
}

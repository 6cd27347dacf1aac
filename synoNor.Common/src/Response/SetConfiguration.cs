/*
 * Three boolean switches returned together; each is false unless it is set.
 */
namespace synoNor.Common.Models.Response
{
    public class SetConfiguration
    {
        public bool PLNV2 { get; set; }
        public bool MeltPouringConfig { get; set; }
        public bool IsConsumptionMethod { get; set; }
    }
}

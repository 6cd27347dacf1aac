/*
 * Pairs a pattern code with a bunch weight held as a decimal.
 */
namespace synoNor.Common.Models.Response
{
    public class InhouseCostingReport15
    {
        public string PatternCode { get; set; }
        public decimal BunchWeight { get; set; }
    }
}

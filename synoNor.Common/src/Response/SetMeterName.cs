/*
 * Meter entry with name and code; UseFor is a bool, so it holds only two states.
 */
namespace synoNor.Common.Models.Response
{
    public class SetMeterName
    {
        public string MeterName { get; set; }
        public string MeterCode { get; set; }
        public bool UseFor { get; set; }
    }
}

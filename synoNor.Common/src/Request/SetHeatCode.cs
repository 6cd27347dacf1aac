/*
 * Holds a single heat code string, null until assigned.
 */
namespace synoNor.Common.Models.Request
{
    public class SetHeatCode
    {
        public string HeatCode { get; set; }
    }
}

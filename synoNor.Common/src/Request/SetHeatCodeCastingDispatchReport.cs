/*
 * Holds one heat code string for the casting dispatch report.
 */
namespace synoNor.Common.Models.Request
{
    public class SetHeatCodeCastingDispatchReport
    {
        public string HeatCode { get; set; }
    }
}

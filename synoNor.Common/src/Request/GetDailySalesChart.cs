/*
 * Holds entity, plant and an int parameter for a daily sales chart.
 */
namespace synoNor.Common.Models.Request
{
    public class GetDailySalesChart
    {
        public int entityId { get; set; }
        public string plantId { get; set; }
        public int parameter { get; set; }
    }
}

/*
 * Selects a month, held as text, and a year id for the sales trend chart of an entity and plant.
 */
namespace synoNor.Common.Models.Request
{
    public class GetSalesAmountTrendMoMChart
    {
        public int entityId { get; set; }
        public string plantId { get; set; }
        public string month { get; set; }
        public int yearId { get; set; }
    }
}

/*
 * Two purchase trend chart requests: a drill-through by start year, invoice month text, entity and
 * plant, and a month-on-month request by entity and plant only.
 */
namespace synoNor.Common.Models.Request
{
    public class GetPurchaseAmountTrendChartDrillThrough
    {
        public int startYear { get; set; }
        public string invoiceMonth { get; set; }
        public int entityid { get; set; }
        public string plantIdString { get; set; }
    }

    public class GetPurchaseAmountTrendMoMChart
    {
        public int EntityId { get; set; }
        public string PlantIdString { get; set; }
        
    }
}

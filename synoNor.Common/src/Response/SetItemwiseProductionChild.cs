/*
 * Per-date production row with the date as preformatted text, the heat count, quantity, weight and
 * rejected quantity.
 */
namespace synoNor.Common.Models.Response
{
    public class SetItemwiseProductionChild
    {
        public string ProductionDate { get; set; }
        public long NoOfHeat { get; set; }
        public long ProductionQty { get; set; }
        public decimal TotalWeight { get; set; }
        public long RejQty { get; set; }
    }
}

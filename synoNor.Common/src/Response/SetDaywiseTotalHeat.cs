/*
 * A row pairing a text production date with a long heat total and a reason.
 */
namespace synoNor.Common.Models.Response
{
    public class SetDaywiseTotalHeat
    {
        public string ProductionDate { get; set; }
        public long TotalHeat { get; set; }
        public string Reason { get; set; }
    }
}

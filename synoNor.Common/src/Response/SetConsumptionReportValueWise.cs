/*
 * Holds one consumption row valued by item: group, subgroup, quantity with its unit, rate and
 * total.
 */
namespace synoNor.Common.Models.Response
{
    public class SetConsumptionReportValueWise
    {
        public System.Int64 SrNo { get; set; }
        public string GroupName { get; set; }
        public string SubGroupName { get; set; }
        public string ItemName { get; set; }
        public decimal Quantity { get; set; }
        public string UOM { get; set; }
        public decimal Rate { get; set; }
        /// <summary>
        /// TotalRate is a separate decimal; this class does not compute it from Quantity and Rate.
        /// </summary>
        public decimal TotalRate { get; set; }
    }
}

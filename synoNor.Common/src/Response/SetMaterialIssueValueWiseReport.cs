/*
 * Material issue row grouped by group and subgroup, giving the item, its quantity with UOM, a unit
 * rate and a total value, all as decimal.
 */
namespace synoNor.Common.Models.Response
{
    public class SetMaterialIssueValueWiseReport
    {
        public long SrNo { get; set; }
        public string GroupName { get; set; }
        public string SubGroupName { get; set; }
        public string ItemName { get; set; }
        public decimal Quantity { get; set; }
        public string UOM { get; set; }
        public decimal Rate { get; set; }
        public decimal TotalRate { get; set; }
    }
}

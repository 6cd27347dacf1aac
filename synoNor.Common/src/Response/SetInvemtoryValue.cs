/*
 * One inventory valuation row per purchase item, linked by group, category and type GUIDs; Stock,
 * Rate and TotalValue are decimals, and nothing here computes TotalValue from the other two.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetInvemtoryValue
    {
        public long RowNo { get; set; }
        public Guid PurchaseItemId { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public Guid PurchaseItemGroupId { get; set; }
        public Guid PurchaseItemCategoryId { get; set; }
        public Guid PurchaseItemtypeId { get; set; }
        public decimal Stock { get; set; }
        public decimal Rate { get; set; }
        public decimal TotalValue { get; set; }
        public string UOM { get; set; }
        public string MetalName { get; set; }
    }
}

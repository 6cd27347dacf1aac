/*
 * Raw material stock row per item and plant. Stock, OnFloorStock and TotalStock are separate
 * decimals, so whether TotalStock equals their sum is left to whoever fills them.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetInventoryRM
    {
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public decimal Stock { get; set; }
        public decimal OnFloorStock { get; set; }
        public decimal TotalStock { get; set; }
        public string UOM { get; set; }
        public string PlantName { get; set; }
        public int IsDeleted { get; set; }
        public Guid PurchaseItemId { get; set; }
        public int PlantId { get; set; }
    }
}

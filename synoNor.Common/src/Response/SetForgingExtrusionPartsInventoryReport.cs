/*
 * Wraps a list of inventory rows for forging or extrusion parts, one row per part, holding raw
 * material, work in progress, store, dispatch and order figures along with an order priority and
 * ids. Every figure arrives already worked out: the class has no formula linking TotalInventory to
 * its parts, or MaterialToOrder to InventoryShortFall and WHSafetyStock. The list is null until
 * assigned.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetForgingExtrusionPartsInventoryReport
    {
        public List<ForgingExtrusionPartsInventoryReport> ForgingExtrusionPartsInventoryReport { get; set; }
    }

    public class ForgingExtrusionPartsInventoryReport
    {
        public string Part { get; set; }
        public string BarSize { get; set; }
        public string RMGrade { get; set; }
        public Int64 TotalRM { get; set; }
        public Int64 TotalRMPartProduce { get; set; }
        public Int64 TotalRMConsumed { get; set; }
        public Int64 WorkShopInventory { get; set; }
        public Int64 OpenStock { get; set; }
        public Int64 ForgeStoreBalRM { get; set; }
        public Int64 ForgeStoreWIPBal { get; set; }
        public Int64 TotalInventory { get; set; }
        public Int64 WipStock { get; set; }
        public Int64 FGStore { get; set; }
        public Int64 CustomerOrderQty { get; set; }
        public Int64 DispatchQty { get; set; }
        public Int64 TransistQty { get; set; }
        public Int64 InwardAtCustomerEnd { get; set; }
        public Int64 InventoryShortFall { get; set; }
        public Int64 WHSafetyStock { get; set; }
        public Int64 MaterialToOrder { get; set; }
        /// <summary>
        /// RMOrderQtyBar and RequiredRMQty are decimals, but RMOrderQtyKgs is an int, so kilograms
        /// are held as whole numbers only.
        /// </summary>
        public decimal RMOrderQtyBar { get; set; }
        public decimal RequiredRMQty { get; set; }
        public int RMOrderQtyKgs { get; set; }
        public int OrderPriority { get; set; }
        /// <summary>
        /// PurchaseItemId and CastingId read as Guid.Empty when a row is built without them.
        /// </summary>
        public Guid PurchaseItemId { get; set; }
        public Guid CastingId { get; set; }
    }
}

/*
 * Describes one purchase item master row: codes, Guid links to group, category, type, units and
 * store, stock and order limits, and flags. It also has generic Id, Code, Name, IsActive and
 * SearchText members for writing related master rows. Because the class is partial, its other part
 * adds IsAll.
 */
using System;

namespace DAL.Models.Request
{
    public partial class PurchaseItemMasterRequestContext
    {
        public int EntityId { get; set; }
        public long UserId { get; set; }
        public Guid PurchaseItemID { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public string ShortCode { get; set; }
        public Guid PurchaseItemGroupId { get; set; }
        public Guid PurchaseItemCategoryId { get; set; }
        public Guid PurchaseItemTypeId { get; set; }
        public Guid UOMId { get; set; }
        public Guid SecondoryUOMId { get; set; }
        /// <summary>
        /// ConversionRatio, the stock levels, MinOrderQty and Rate are decimal, so they keep exact
        /// base-ten values.
        /// </summary>
        public decimal ConversionRatio { get; set; }
        public decimal MinStockLevel { get; set; }
        public decimal MaxStockLevel { get; set; }
        public int OrderLeadTime { get; set; }
        public decimal MinOrderQty { get; set; }
        public decimal Rate { get; set; }
        public Guid StoreId { get; set; }
        public string StoreLocation { get; set; }
        public string Remarks { get; set; }
        public string TariffCode { get; set; }
        public int ShelfLife { get; set; }
        public int PackingSize { get; set; }
        public bool ChargingMaterialType { get; set; }
        public bool IsBOQ { get; set; }
        public bool IsMoldingMaterial { get; set; }
        public bool IsIssueAsConsumed { get; set; }
        public bool IsNonConsumable { get; set; }
        public bool IsSample { get; set; }
        public string MSDSFileName { get; set; }
        /// <summary>Key of the type, category, group, store or department row being written.</summary>
        public Guid Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Starts true, so a new instance describes an active row unless the caller clears it.
        /// </summary>
        public bool IsActive { get; set; } = true;
        /// <summary>
        /// DepartmentId is an int, unlike the Guid keys above it.
        /// </summary>
        public int DepartmentId { get; set; }
        public string SearchText { get; set; }
    }
}

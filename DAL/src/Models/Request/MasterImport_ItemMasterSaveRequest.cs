/*
 * Holds the item sheet row's columns typed for saving: ISCHARGE, ISBOQ and ISMoldingMaterial are
 * bools, stock levels, order quantity and tolerance are doubles, and OrderLeadTime is an int.
 * Unit, store and the two tolerance columns keep their text beside a Guid or int (UOMId, StoreId,
 * ToleranceOnValue, ToleranceTypeValue). PurchaseItemTypeId, PurchaseItemGroupId and
 * PurchaseItemCategoryId have no sheet column of their own.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// An item to add (CheckForAddUpdate) or change, with its looked-up ids.
    /// </summary>
    public partial class MasterImport_ItemMasterSaveRequest
    {
        public Guid ItemId { get; set; }
        public bool CheckForAddUpdate { get; set; }
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public string ItemType { get; set; }
        public string SubGroup { get; set; }
        public string ShortCode { get; set; }
        public string UnitOfMeasure { get; set; }
        public Guid UOMId { get; set; }
        public string ItemParameters { get; set; }
        /// <summary>
        /// Each of the three flags reads false when left unset.
        /// </summary>
        public bool ISCHARGE { get; set; }
        public bool ISBOQ { get; set; }
        public bool ISMoldingMaterial { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// These doubles read as 0 when unset, so an unset level and a level of 0 cannot be told
        /// apart.
        /// </summary>
        public double MinStockLevel { get; set; }
        public double MaxStockLevel { get; set; }
        public double MinOrderQty { get; set; }
        public int OrderLeadTime { get; set; }
        public string PackingSize { get; set; }
        public string Store { get; set; }
        public Guid StoreId { get; set; }
        public string ToleranceOn { get; set; }
        public int ToleranceOnValue { get; set; }
        public string ToleranceType { get; set; }
        public int ToleranceTypeValue { get; set; }
        public double Tolerance { get; set; }
        public string HSNCode { get; set; }
        public Guid PurchaseItemTypeId { get; set; }
        public Guid PurchaseItemGroupId { get; set; }
        public Guid PurchaseItemCategoryId { get; set; }
        public int CreatedBy { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
    }
}

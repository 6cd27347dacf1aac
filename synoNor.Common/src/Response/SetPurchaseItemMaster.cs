/*
 * Groups small lookup and master-data shapes for purchase items. Each pairs a Guid key with a
 * display string, except SetSupplierLookup, which adds an int EntityId. ItemParameter and
 * SupplierDetail carry PurchaseItemId as a Guid, the same key type that SetPurchaseItems and
 * SetPurchaseItemCode use, so rows of these classes can be matched on it. An unset Guid property
 * reads Guid.Empty, not null.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class ItemParameter
    {
        public System.Guid PurchaseItemId { get; set; }
        public string Parameter { get; set; }
    }

    public class SupplierDetail
    {
        public System.Guid PurchaseItemId { get; set; }
        public string SupplierName { get; set; }
        public string ProductName { get; set; }
    }

    public class SetPurchaseItems
    {
        public Guid PurchaseItemId { get; set; }
        public string ItemName { get; set; }
    }

    public class SetPurchaseItemCode
    {
        public Guid PurchaseItemId { get; set; }
        public string ItemCode { get; set; }
    }

    public class SetPurchaseGroupMaster
    {
        public Guid PurchaseItemGroupId { get; set; }
        public string GroupName { get; set; }
    }

    public class SetPurchaseItemCategoryMaster
    {
        public Guid PurchaseItemCategoryId { get; set; }
        public string CategoryName { get; set; }
    }

    public class SetPurchaseItemTypeMaster
    {
        public Guid PurchaseItemTypeId { get; set; }
        public string TypeName { get; set; }
    }

    public class SetUOMMasterLookup
    {
        public Guid UOMId { get; set; }
        public string UOM { get; set; }
    }

    /// <summary>
    /// Holds both an int EntityId and a Guid SupplierId as independent properties, and nothing here
    /// keeps them consistent.
    /// </summary>
    public class SetSupplierLookup
    {
        public int EntityId { get; set; }
        public Guid SupplierId { get; set; }
        public string SupplierName { get; set; }
    }

    public class SetStoreLookup
    {
        public Guid StoreId { get; set; }
        public string StoreName { get; set; }
    }
}

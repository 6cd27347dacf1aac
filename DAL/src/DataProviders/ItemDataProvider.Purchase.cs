/*
 * Serves item lookups for purchasing: item names and codes, groups, types, sub-groups, parameters,
 * price-trend data and per-entity lookup lists, plus a bulk insert. DataTable methods return rows
 * directly, the generic methods hand a caller-chosen row type T to GetListAsync, and the
 * Task<DataTable> methods run synchronously inside Task.FromResult. Most queries are scoped by an
 * entity id, and the name and code lookups share AddItemFilters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using Newtonsoft.Json;

namespace DAL
{
    public partial class ItemDataProvider
    {
        public DataTable GetItemName(ItemRequestContext obj) => GetDataTable("GetItemName", p => AddItemFilters(p, obj));

        /// <summary>
        /// Nine filter values sent for both the item name and item code lookups, so a change here
        /// changes both result sets.
        /// </summary>
        private static void AddItemFilters(MySqlConnector.MySqlParameterCollection p, ItemRequestContext obj)
        {
            p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@OnlyPurchaseItem", obj.OnlyPurchaseItem); p.AddWithValue("@AllItem", obj.AllItem);
            p.AddWithValue("@ItemGroupId", obj.ItemGroupId); p.AddWithValue("@ItemSubGroupId", obj.ItemSubGroupId); p.AddWithValue("@ItemTypeId", obj.ItemTypeId);
            p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId); p.AddWithValue("@OnlyIssueAsConsumed", obj.OnlyIssueAsConsumed); p.AddWithValue("@CustomerId", obj.CustomerId);
        }

        /// <summary>
        /// Takes only the entity id, without the other item filters.
        /// </summary>
        public DataTable GetItemNameItemCodeDetails(ItemRequestContext obj) =>
            GetDataTable("GetItemNameItemCodeDetails", p => p.AddWithValue("@EntityId", obj.EntityId));

        /// <summary>
        /// Tables[0] the items, [1] their parameters, [2] their suppliers.
        /// </summary>
        public DataSet GetPurchaseItems(long entityId) =>
            GetDataSet("GetPurchaseItemsWithDetails", p => p.AddWithValue("@EntityId", entityId));

        /// <summary>
        /// Unlike GetPurchaseItems(long), this overload sends no entity id and returns a single
        /// table from a different procedure.
        /// </summary>
        public DataTable GetPurchaseItems() => GetDataTable("GetPurchaseItems");

        public Task<IEnumerable<T>> GetPurchaseItemCodesByEntityId<T>(long entityId) =>
            GetListAsync<T>("GetPurchaseItemCodesByEntityId", p => p.AddWithValue("@EntityId", entityId));

        public Task<IEnumerable<T>> GetPurchaseItemGroupMaster<T>(long entityId) =>
            GetListAsync<T>("GetPurchaseItemGroupMaster", p => p.AddWithValue("@EntityId", entityId));

        public Task<IEnumerable<T>> GetPurchaseItemCategoryMaster<T>(long entityId) =>
            GetListAsync<T>("GetPurchaseItemCategoryMaster", p => p.AddWithValue("@EntityId", entityId));

        public Task<IEnumerable<T>> GetPurchaseItemTypeMaster<T>(long entityId) =>
            GetListAsync<T>("GetPurchaseItemTypeMaster", p => p.AddWithValue("@EntityId", entityId));

        public Task<IEnumerable<T>> GetUOMMasterLookup<T>(long entityId) =>
            GetListAsync<T>("GetUOMMasterLookup", p => p.AddWithValue("@EntityId", entityId));

        public Task<IEnumerable<T>> GetStoreLookup<T>(long entityId) =>
            GetListAsync<T>("GetStoreLookup", p => p.AddWithValue("@EntityId", entityId));

        /// <summary>
        /// Has the same shape as the lookups above but sends no parameters.
        /// </summary>
        public Task<IEnumerable<T>> GetInvoiceSeriesLookup<T>() => GetListAsync<T>("GetInvoiceSeriesLookup");

        /// <summary>
        /// The three tables go to the procedure as JSON arrays (MariaDB has no table-valued parameters).
        /// </summary>
        public Task<DataTable> BulkInsertPurchaseItems(DataTable purchaseItems, DataTable supplierDetails, DataTable parameters) =>
            Task.FromResult(GetDataTable("BulkInsertPurchaseItems", p =>
            {
                // Newtonsoft writes each DataTable row as an object keyed by its column names, so
                // renaming a column changes the JSON key the procedure receives.
                p.AddWithValue("@PurchaseItems", JsonConvert.SerializeObject(purchaseItems));
                p.AddWithValue("@SupplierDetails", JsonConvert.SerializeObject(supplierDetails));
                p.AddWithValue("@Parameters", JsonConvert.SerializeObject(parameters));
            }));

        /// <summary>
        /// isPurchaseItem travels as an int, not a bool, for the item type, group and sub-group
        /// lookups alike.
        /// </summary>
        public DataTable GetItemType(int entityId, int isPurchaseItem) =>
            GetDataTable("GetItemType", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@IsPurchaseItem", isPurchaseItem); });

        public DataTable GetItemGroup(int entityId, int isPurchaseItem) =>
            GetDataTable("GetItemGroup", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@IsPurchaseItem", isPurchaseItem); });

        /// <summary>
        /// Sub-groups are further narrowed to one item group.
        /// </summary>
        public DataTable GetItemSubGroup(int entityId, Guid itemGroupId, int isPurchaseItem) =>
            GetDataTable("GetItemSubGroup", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ItemGroupId", itemGroupId); p.AddWithValue("@IsPurchaseItem", isPurchaseItem); });

        public Task<IEnumerable<T>> GetPurchasePriceTrendChartAsync<T>(DateTime fromDate, DateTime toDate, Guid purchaseItemId, int timeType, Guid? supplierId, int entityId) =>
            GetListAsync<T>("GetPurchasePriceTrendChart", p =>
            {
                p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate); p.AddWithValue("@PurchaseItemId", purchaseItemId);
                // A null supplierId is sent as Guid.Empty, so @SupplierId always carries a Guid
                // value.
                p.AddWithValue("@TimeType", timeType); p.AddWithValue("@SupplierId", supplierId ?? Guid.Empty); p.AddWithValue("@EntityId", entityId);
            });

        /// <summary>
        /// Runs synchronously; the returned Task is already complete when the caller gets it.
        /// </summary>
        public Task<DataTable> GetPurchaseItemNames(int entityId) =>
            Task.FromResult(GetDataTable("GetPurchaseItemNames", p => p.AddWithValue("@EntityId", entityId)));

        public Task<DataTable> GetPurchaseItemsPriceTrend(int entityId) =>
            Task.FromResult(GetDataTable("GetPurchaseItemsPriceTrend", p => p.AddWithValue("@EntityId", entityId)));

        /// <summary>
        /// Narrows the price-trend suppliers to one purchase item within the entity.
        /// </summary>
        public Task<DataTable> GetPurchaseItemsPriceTrendSupplier(int entityId, Guid purchaseItemId) =>
            Task.FromResult(GetDataTable("GetPurchaseItemsPriceTrendSupplier", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PurchaseItemId", purchaseItemId); }));

        /// <summary>
        /// Keyed by the purchase item alone, without an entity id.
        /// </summary>
        public DataTable GetItemParameter(Guid purchaseItemId) =>
            GetDataTable("GetItemParameter", p => p.AddWithValue("@PurchaseItemId", purchaseItemId));
    }
}

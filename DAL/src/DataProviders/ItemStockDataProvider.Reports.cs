/*
 * Builds inventory and stock reports as DataTables: dead inventory, GRN-wise value and stock,
 * date-wise balances, raw material expiry, stock-outs, stock transactions and top inventory by
 * store. Each method copies its arguments one to one into named parameters of a procedure that has
 * the method's own name. Filters arrive mostly as Guid item, group, sub-group and type ids. Most
 * reports are scoped by entity id, and the GRN-wise value, stock-out and top-inventory reports are
 * also scoped by plant id.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class ItemStockDataProvider
    {
        /// <summary>
        /// Takes a day count rather than a start and end date.
        /// </summary>
        public DataTable GetDeadInventoryDetails(int days, Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId, bool isDeadItemList) =>
            GetDataTable("GetDeadInventoryDetails", p => { p.AddWithValue("@Days", days); p.AddWithValue("@ItemId", itemId); p.AddWithValue("@GroupId", groupId); p.AddWithValue("@SubGroupId", subGroupId); p.AddWithValue("@TypeId", typeId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@IsDeadItemList", isDeadItemList); });

        public DataTable GetGRNWiseInventoryValue(Guid itemid, Guid itemGroupId, Guid itemSubGroupId, Guid itemtypeId, int entityId, string plantId, int stockFlag) =>
            GetDataTable("GetGRNWiseInventoryValue", p => { p.AddWithValue("@Itemid", itemid); p.AddWithValue("@ItemGroupId", itemGroupId); p.AddWithValue("@ItemSubGroupId", itemSubGroupId); p.AddWithValue("@ItemtypeId", itemtypeId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@StockFlag", stockFlag); });

        public DataTable GetGRNWiseStock(DateTime startDate, DateTime endDate, Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId) =>
            GetDataTable("GetGRNWiseStock", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@ItemId", itemId); p.AddWithValue("@GroupId", groupId); p.AddWithValue("@SubGroupId", subGroupId); p.AddWithValue("@TypeId", typeId); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// The three bool flags isStockDeduct, isIncludeZero and isFloorStockDisplay are passed
        /// straight through beside the date range and item filters.
        /// </summary>
        public DataTable GetItemBalancedStockDteWise(bool isStockDeduct, DateTime startDate, DateTime endDate, Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, bool isIncludeZero, bool isFloorStockDisplay, int entityId) =>
            GetDataTable("GetItemBalancedStockDteWise", p => { p.AddWithValue("@IsStockDeduct", isStockDeduct); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@ItemId", itemId); p.AddWithValue("@GroupId", groupId); p.AddWithValue("@SubGroupId", subGroupId); p.AddWithValue("@TypeId", typeId); p.AddWithValue("@IsIncludeZero", isIncludeZero); p.AddWithValue("@IsFloorStockDisplay", isFloorStockDisplay); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// The one report here with no entity id; it filters by item category rather than sub-group
        /// and takes two bool flags.
        /// </summary>
        public DataTable GetRawMaterialDetailsWithExpiryCard(DateTime startDate, DateTime endDate, Guid itemId, Guid itemTypeId, Guid itemCategoryId, Guid itemGroupId, bool checkExpired, bool shelfLife) =>
            GetDataTable("GetRawMaterialDetailsWithExpiryCard", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@ItemId", itemId); p.AddWithValue("@ItemTypeId", itemTypeId); p.AddWithValue("@ItemCategoryId", itemCategoryId); p.AddWithValue("@ItemGroupId", itemGroupId); p.AddWithValue("@CheckExpired", checkExpired); p.AddWithValue("@ShelfLife", shelfLife); });

        /// <summary>
        /// Mixes id and text filters: itemID is a Guid while itemName is a string, and both are
        /// sent.
        /// </summary>
        public DataTable GetStockOutItemList(int entityId, string plantId, Guid itemID, string itemName, Guid itemGroup, Guid itemCategory, Guid itemtype) =>
            GetDataTable("GetStockOutItemList", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@ItemID", itemID); p.AddWithValue("@ItemName", itemName); p.AddWithValue("@ItemGroup", itemGroup); p.AddWithValue("@ItemCategory", itemCategory); p.AddWithValue("@Itemtype", itemtype); });

        public DataTable GetStockTransactionReport(DateTime startDate, DateTime endDate, Guid castingId, bool isTransection, int entityId, bool withBatchDetails) =>
            GetDataTable("GetStockTransactionReport", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@IsTransection", isTransection); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@WithBatchDetails", withBatchDetails); });

        /// <summary>
        /// The widest call here at thirteen parameters, combining dates, casting and customer ids,
        /// item group filters, entity, plant and stockFlag, as in GetGRNWiseInventoryValue.
        /// </summary>
        public DataTable GetTopInvemtoryByStore(DateTime startDate, DateTime endDate, bool isCasting, bool isInwardBatchWise, Guid castingId, Guid customerId, string castingName, Guid itemGroupId, Guid itemSubGroupId, Guid itemtypeId, int entityId, string plantId, int stockFlag) =>
            GetDataTable("GetTopInvemtoryByStore", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsCasting", isCasting); p.AddWithValue("@IsInwardBatchWise", isInwardBatchWise); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@ItemGroupId", itemGroupId); p.AddWithValue("@ItemSubGroupId", itemSubGroupId); p.AddWithValue("@ItemtypeId", itemtypeId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@StockFlag", stockFlag); });
    }
}

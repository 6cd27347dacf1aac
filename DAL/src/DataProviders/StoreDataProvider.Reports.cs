/*
 * Store report queries. Each method sends its arguments, or its request's fields, as named
 * parameters to a command of the same name, then returns the base's DataTable or DataSet. They run
 * synchronously and return the result directly, except GetBatchWiseStockBreakup, which wraps its
 * table in Task.FromResult. The plant filter arrives as a string in these reports, unlike the
 * integer plant id used by the item stock breakups.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;

namespace DAL
{
    public partial class StoreDataProvider
    {
        /// <summary>
        /// Sends the die's Guid, its name and the entity id together as three separate filters.
        /// </summary>
        public DataTable FetchDieRetificationData(Guid dieId, string dieName, int entityID) =>
            GetDataTable("FetchDieRetificationData", p => { p.AddWithValue("@DieId", dieId); p.AddWithValue("@DieName", dieName); p.AddWithValue("@EntityID", entityID); });

        public DataTable GetAllOutwardData(Guid customerId, Guid purchaseItemId, Guid purchaseOrderId, int entityId, string plantIdString, DateTime startDate, DateTime endDate) =>
            GetDataTable("GetAllOutwardData", p => { p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@PurchaseOrderId", purchaseOrderId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantIdString", plantIdString); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); });

        /// <summary>
        /// The query still runs synchronously before Task.FromResult wraps the table. It sends the
        /// same six request fields as GetUnmappedStock, IsUnMapped included.
        /// </summary>
        public Task<DataTable> GetBatchWiseStockBreakup(StockRequestContext obj) =>
            Task.FromResult(GetDataTable("GetBatchWiseStockBreakup", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@CastingName", obj.CastingName); p.AddWithValue("@IsUnMapped", obj.IsUnMapped); }));

        /// <summary>
        /// Ten filters in one call: the date range; the item, group and subgroup Guids; the rate
        /// type; the inward-batch-wise switch; the parameter code; the entity id; and the plant
        /// string.
        /// </summary>
        public DataTable GetConsuptionReport(DateTime startDate, DateTime endDate, Guid purchaseItemId, Guid itemGroup, Guid itemSubGroup, int rateType, bool inwardBatchWise, int parameter, int entityId, string plantId) =>
            GetDataTable("GetConsuptionReport", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@ItemGroup", itemGroup); p.AddWithValue("@ItemSubGroup", itemSubGroup); p.AddWithValue("@RateType", rateType); p.AddWithValue("@InwardBatchWise", inwardBatchWise); p.AddWithValue("@Parameter", parameter); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// The parameter code and the usedFor switch are sent alongside the date range, the casting
        /// and core box Guids, the entity id and the plant string.
        /// </summary>
        public DataTable GetCoreStockReport(int parameter, DateTime startDate, DateTime endDate, Guid castingId, Guid coreBoxId, int entityId, string plantId, bool usedFor) =>
            GetDataTable("GetCoreStockReport", p => { p.AddWithValue("@Parameter", parameter); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CoreBoxId", coreBoxId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@UsedFor", usedFor); });

        /// <summary>
        /// Sends no parameters. It and GetWIPolderdays are the two reports here with no filters.
        /// </summary>
        public DataTable GetFillitemolderDaysGetdata() =>
            GetDataTable("GetFillitemolderDaysGetdata");

        /// <summary>
        /// Returns the base's DataSet instead of a single table, so callers read the casting,
        /// entity and plant results through Tables.
        /// </summary>
        public DataSet GetInhouseVsPurchaseCastingStock(Guid castingId, int entityId, string plantId) =>
            GetDataSet("GetInhouseVsPurchaseCastingStock", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetInventoryDetails(bool includeZero, Guid purchaseItemId, Guid itemType, Guid itemGroup, Guid itemSubGroup, int entityId, string plantId, string pageType, string castingName) =>
            GetDataTable("GetInventoryDetails", p => { p.AddWithValue("@IncludeZero", includeZero); p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@ItemType", itemType); p.AddWithValue("@ItemGroup", itemGroup); p.AddWithValue("@ItemSubGroup", itemSubGroup); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@PageType", pageType); p.AddWithValue("@CastingName", castingName); });

        /// <summary>
        /// Takes the entity id as a short, so a caller holding an int must cast it. The item
        /// parameters carry the PurchaseItem prefix, unlike those in GetInventoryDetails.
        /// </summary>
        public DataTable GetItemInventoryDetailsRMDownload(bool includeZero, Guid purchaseItemId, Guid purchaseItemTypeId, Guid purchaseItemGroupId, Guid purchaseItemSubGroupId, short entityId, string plantId, string pageType, string castingName) =>
            GetDataTable("GetItemInventoryDetailsRMDownload", p => { p.AddWithValue("@IncludeZero", includeZero); p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@PurchaseItemTypeId", purchaseItemTypeId); p.AddWithValue("@PurchaseItemGroupId", purchaseItemGroupId); p.AddWithValue("@PurchaseItemSubGroupId", purchaseItemSubGroupId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@PageType", pageType); p.AddWithValue("@CastingName", castingName); });

        /// <summary>
        /// isPlan and moldPlanAuto are sent as two separate switches alongside the pattern,
        /// casting, date range, entity and plant filters.
        /// </summary>
        public DataTable GetMoldRequiredForProduction(Guid patternId, Guid castingId, DateTime startDate, DateTime endDate, bool isPlan, int entityID, string plantId, bool moldPlanAuto) =>
            GetDataTable("GetMoldRequiredForProduction", p => { p.AddWithValue("@PatternId", patternId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsPlan", isPlan); p.AddWithValue("@EntityID", entityID); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@MoldPlanAuto", moldPlanAuto); });

        /// <summary>
        /// operatorId is a long while the other ids are Guids. IncludeZero and AvailableStock are
        /// sent as two independent flags.
        /// </summary>
        public DataTable GetMoldingReport(DateTime startDate, DateTime endDate, Guid patternID, long operatorId, bool includeZero, bool availableStock, Guid customerID, int entityID, string plantId) =>
            GetDataTable("GetMoldingReport", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@PatternID", patternID); p.AddWithValue("@OperatorId", operatorId); p.AddWithValue("@IncludeZero", includeZero); p.AddWithValue("@AvailableStock", availableStock); p.AddWithValue("@CustomerID", customerID); p.AddWithValue("@EntityID", entityID); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Reads the same six filters from the request as GetBatchWiseStockBreakup, but returns the
        /// table directly instead of in a task.
        /// </summary>
        public DataTable GetUnmappedStock(StockRequestContext stockRequestContext) =>
            GetDataTable("GetUnmappedStock", p => { p.AddWithValue("@EntityId", stockRequestContext.EntityId); p.AddWithValue("@PlantId", stockRequestContext.PlantId); p.AddWithValue("@CastingId", stockRequestContext.CastingId); p.AddWithValue("@MetalId", stockRequestContext.MetalId); p.AddWithValue("@CastingName", stockRequestContext.CastingName); p.AddWithValue("@IsUnMapped", stockRequestContext.IsUnMapped); });

        /// <summary>
        /// Sends no parameters.
        /// </summary>
        public DataTable GetWIPolderdays() =>
            GetDataTable("GetWIPolderdays");

        /// <summary>
        /// Sends no entity id, only the casting Guid, the plant string and the order-number print
        /// flag.
        /// </summary>
        public DataTable Investment_castingReport(Guid castingID, string plantIdString, bool printOrderNo) =>
            GetDataTable("Investment_castingReport", p => { p.AddWithValue("@CastingID", castingID); p.AddWithValue("@PlantIdString", plantIdString); p.AddWithValue("@PrintOrderNo", printOrderNo); });

        /// <summary>
        /// Sends no entity or plant filter. The sand-or-die choice is passed as the string
        /// isSandOrDie, next to the customer, issue and date range.
        /// </summary>
        public DataTable PendingReturnReport(Guid customerId, Guid issueId, DateTime dateFrom, DateTime dateTo, string isSandOrDie) =>
            GetDataTable("PendingReturnReport", p => { p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@IssueId", issueId); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@IsSandOrDie", isSandOrDie); });
    }
}

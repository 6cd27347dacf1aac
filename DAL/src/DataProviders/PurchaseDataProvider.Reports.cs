/*
 * Fetches purchase report data: contact details, last and average rates, rate histories, follow-up
 * lists, dashboard counts, the month-on-month amount chart and four order-detail reports. Each
 * method names a procedure and fills its parameters in a callback. Every method returns a
 * DataTable except the dashboard count, which returns a DataSet. GetPoDetails,
 * GetPoDetailsItemWise, GetPoDetailsSupplierWise and POvsReturnMaterial send the same nineteen
 * values from a PODetailsRequestContext, in the same order, and differ only in the procedure they
 * call. A field added to that request therefore has to be added in all four, or their results will
 * stop lining up.
 */
using System;
using System.Data;
using DAL.Models;

namespace DAL
{
    public partial class PurchaseDataProvider
    {
        /// <summary>
        /// Single lookup keyed only by customer id, with no entity or plant scoping sent.
        /// </summary>
        public DataTable GetEmailIdContactNo(Guid customerId) =>
            GetDataTable("GetEmailIdContactNo", p => { p.AddWithValue("@CustomerId", customerId); });

        public DataTable GetLastPoRate(Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityID) =>
            GetDataTable("GetLastPoRate", p => { p.AddWithValue("@ItemId", itemId); p.AddWithValue("@GroupId", groupId); p.AddWithValue("@SubGroupId", subGroupId); p.AddWithValue("@TypeId", typeId); p.AddWithValue("@EntityID", entityID); });

        /// <summary>
        /// Sends exactly four parameters. No entity or plant is passed, so only the item, supplier
        /// and start–end dates narrow the rows.
        /// </summary>
        public DataTable GetMonthlyBillLetterData(Guid purchaseItemId, Guid supplierId, DateTime startDate, DateTime endDate) =>
            GetDataTable("GetMonthlyBillLetterData", p => { p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@SupplierId", supplierId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); });

        /// <summary>
        /// The follow-up list adds item id and item name filters to the customer, entity and plant
        /// that GetPOFollowUpDetail sends.
        /// </summary>
        public DataTable GetPOFolloUpListReport(Guid customerId, int entityId, string plantId, Guid itemId, string itemName) =>
            GetDataTable("GetPOFolloUpListReport", p => { p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@ItemId", itemId); p.AddWithValue("@ItemName", itemName); });

        /// <summary>
        /// Sends the same three scoping values as the follow-up list, without any item filter.
        /// </summary>
        public DataTable GetPOFollowUpDetail(Guid customerId, int entityId, string plantId) =>
            GetDataTable("GetPOFollowUpDetail", p => { p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetPoDetails(PODetailsRequestContext poDetailsRequestContext) =>
            GetDataTable("GetPoDetails", p => { p.AddWithValue("@CastingId", poDetailsRequestContext.CastingId); p.AddWithValue("@MetalId", poDetailsRequestContext.MetalId); p.AddWithValue("@SupplierId", poDetailsRequestContext.SupplierId); p.AddWithValue("@Itemid", poDetailsRequestContext.Itemid); p.AddWithValue("@ItemName", poDetailsRequestContext.ItemName); p.AddWithValue("@CastingName", poDetailsRequestContext.CastingName); p.AddWithValue("@GroupId", poDetailsRequestContext.GroupId); p.AddWithValue("@SubGroupId", poDetailsRequestContext.SubGroupId); p.AddWithValue("@TypeId", poDetailsRequestContext.TypeId); p.AddWithValue("@SeriesId", poDetailsRequestContext.SeriesId); p.AddWithValue("@StoreSummary", poDetailsRequestContext.storeSummary); p.AddWithValue("@IsPendingInward", poDetailsRequestContext.IsPendingInward); p.AddWithValue("@POStatus", poDetailsRequestContext.POStatus); p.AddWithValue("@ExcludeZeroValues", poDetailsRequestContext.ExcludeZeroValues); p.AddWithValue("@EntityId", poDetailsRequestContext.EntityId); p.AddWithValue("@PlantId", poDetailsRequestContext.PlantId); p.AddWithValue("@OrderDateFrom", poDetailsRequestContext.OrderDateFrom); p.AddWithValue("@OrderDateTo", poDetailsRequestContext.OrderDateTo); p.AddWithValue("@PurchaseOrderId", poDetailsRequestContext.PurchaseOrderId); });

        /// <summary>
        /// Sends the same nineteen values as GetPoDetails in the same order; only the procedure
        /// name differs.
        /// </summary>
        public DataTable GetPoDetailsItemWise(PODetailsRequestContext objPODetailsRequestContext) =>
            GetDataTable("GetPoDetailsItemWise", p => { p.AddWithValue("@CastingId", objPODetailsRequestContext.CastingId); p.AddWithValue("@MetalId", objPODetailsRequestContext.MetalId); p.AddWithValue("@SupplierId", objPODetailsRequestContext.SupplierId); p.AddWithValue("@Itemid", objPODetailsRequestContext.Itemid); p.AddWithValue("@ItemName", objPODetailsRequestContext.ItemName); p.AddWithValue("@CastingName", objPODetailsRequestContext.CastingName); p.AddWithValue("@GroupId", objPODetailsRequestContext.GroupId); p.AddWithValue("@SubGroupId", objPODetailsRequestContext.SubGroupId); p.AddWithValue("@TypeId", objPODetailsRequestContext.TypeId); p.AddWithValue("@SeriesId", objPODetailsRequestContext.SeriesId); p.AddWithValue("@StoreSummary", objPODetailsRequestContext.storeSummary); p.AddWithValue("@IsPendingInward", objPODetailsRequestContext.IsPendingInward); p.AddWithValue("@POStatus", objPODetailsRequestContext.POStatus); p.AddWithValue("@ExcludeZeroValues", objPODetailsRequestContext.ExcludeZeroValues); p.AddWithValue("@EntityId", objPODetailsRequestContext.EntityId); p.AddWithValue("@PlantId", objPODetailsRequestContext.PlantId); p.AddWithValue("@OrderDateFrom", objPODetailsRequestContext.OrderDateFrom); p.AddWithValue("@OrderDateTo", objPODetailsRequestContext.OrderDateTo); p.AddWithValue("@PurchaseOrderId", objPODetailsRequestContext.PurchaseOrderId); });

        /// <summary>
        /// Sends the same nineteen request values as GetPoDetails; only the procedure name changes.
        /// </summary>
        public DataTable GetPoDetailsSupplierWise(PODetailsRequestContext objPODetailsRequestContext) =>
            GetDataTable("GetPoDetailsSupplierWise", p => { p.AddWithValue("@CastingId", objPODetailsRequestContext.CastingId); p.AddWithValue("@MetalId", objPODetailsRequestContext.MetalId); p.AddWithValue("@SupplierId", objPODetailsRequestContext.SupplierId); p.AddWithValue("@Itemid", objPODetailsRequestContext.Itemid); p.AddWithValue("@ItemName", objPODetailsRequestContext.ItemName); p.AddWithValue("@CastingName", objPODetailsRequestContext.CastingName); p.AddWithValue("@GroupId", objPODetailsRequestContext.GroupId); p.AddWithValue("@SubGroupId", objPODetailsRequestContext.SubGroupId); p.AddWithValue("@TypeId", objPODetailsRequestContext.TypeId); p.AddWithValue("@SeriesId", objPODetailsRequestContext.SeriesId); p.AddWithValue("@StoreSummary", objPODetailsRequestContext.storeSummary); p.AddWithValue("@IsPendingInward", objPODetailsRequestContext.IsPendingInward); p.AddWithValue("@POStatus", objPODetailsRequestContext.POStatus); p.AddWithValue("@ExcludeZeroValues", objPODetailsRequestContext.ExcludeZeroValues); p.AddWithValue("@EntityId", objPODetailsRequestContext.EntityId); p.AddWithValue("@PlantId", objPODetailsRequestContext.PlantId); p.AddWithValue("@OrderDateFrom", objPODetailsRequestContext.OrderDateFrom); p.AddWithValue("@OrderDateTo", objPODetailsRequestContext.OrderDateTo); p.AddWithValue("@PurchaseOrderId", objPODetailsRequestContext.PurchaseOrderId); });

        /// <summary>
        /// Takes the same entity and plant as PurchaseAmountTrendMoMChart, but calls a separately
        /// named procedure.
        /// </summary>
        public DataTable GetPurchaseAmountTrendMoMChart(int entityId, string plantId) =>
            GetDataTable("GetPurchaseAmountTrendMoMChart", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetPurchaseAvgRateReport(DateTime invoiceDateFrom, DateTime invoiceDateTo, Guid itemId, Guid supplierId, Guid groupId, Guid subGroupId, Guid typeId, int entityID) =>
            GetDataTable("GetPurchaseAvgRateReport", p => { p.AddWithValue("@InvoiceDateFrom", invoiceDateFrom); p.AddWithValue("@InvoiceDateTo", invoiceDateTo); p.AddWithValue("@ItemId", itemId); p.AddWithValue("@SupplierId", supplierId); p.AddWithValue("@GroupId", groupId); p.AddWithValue("@SubGroupId", subGroupId); p.AddWithValue("@TypeId", typeId); p.AddWithValue("@EntityID", entityID); });

        public DataSet GetPurchaseDashboardCount(long entityId, string plant, int parameter, DateTime startDate, DateTime endDate) =>
            GetDataSet("GetPurchaseDashboardCount", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@Plant", plant); p.AddWithValue("@Parameter", parameter); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); });

        public DataTable GetRawMaterialRateHistory(Guid purchaseItemId, Guid customerId, Guid itemGrupId, Guid itemSubGroupId, Guid itemTypeId, int entityId) =>
            GetDataTable("GetRawMaterialRateHistory", p => { p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@ItemGrupId", itemGrupId); p.AddWithValue("@ItemSubGroupId", itemSubGroupId); p.AddWithValue("@ItemTypeId", itemTypeId); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// Narrowest rate-history query, taking just the item and customer, with no entity.
        /// </summary>
        public DataTable GetRawMaterialRateHistorySub(Guid purchaseItemId, Guid customerId) =>
            GetDataTable("GetRawMaterialRateHistorySub", p => { p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@CustomerId", customerId); });

        /// <summary>
        /// Same six filters as GetRawMaterialRateHistory plus the ShowHistory flag, which is sent
        /// as a bool.
        /// </summary>
        public DataTable GetRawMaterialRateHistoryView(Guid purchaseItemId, Guid customerId, Guid itemGrupId, Guid itemSubGroupId, Guid itemTypeId, bool showHistory, int entityId) =>
            GetDataTable("GetRawMaterialRateHistoryView", p => { p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@ItemGrupId", itemGrupId); p.AddWithValue("@ItemSubGroupId", itemSubGroupId); p.AddWithValue("@ItemTypeId", itemTypeId); p.AddWithValue("@ShowHistory", showHistory); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// Sends the same nineteen request values, in the same order, as the PO detail reports, so
        /// it changes together with them.
        /// </summary>
        public DataTable POvsReturnMaterial(PODetailsRequestContext objPODetailsRequestContext) =>
            GetDataTable("POvsReturnMaterial", p => { p.AddWithValue("@CastingId", objPODetailsRequestContext.CastingId); p.AddWithValue("@MetalId", objPODetailsRequestContext.MetalId); p.AddWithValue("@SupplierId", objPODetailsRequestContext.SupplierId); p.AddWithValue("@Itemid", objPODetailsRequestContext.Itemid); p.AddWithValue("@ItemName", objPODetailsRequestContext.ItemName); p.AddWithValue("@CastingName", objPODetailsRequestContext.CastingName); p.AddWithValue("@GroupId", objPODetailsRequestContext.GroupId); p.AddWithValue("@SubGroupId", objPODetailsRequestContext.SubGroupId); p.AddWithValue("@TypeId", objPODetailsRequestContext.TypeId); p.AddWithValue("@SeriesId", objPODetailsRequestContext.SeriesId); p.AddWithValue("@StoreSummary", objPODetailsRequestContext.storeSummary); p.AddWithValue("@IsPendingInward", objPODetailsRequestContext.IsPendingInward); p.AddWithValue("@POStatus", objPODetailsRequestContext.POStatus); p.AddWithValue("@ExcludeZeroValues", objPODetailsRequestContext.ExcludeZeroValues); p.AddWithValue("@EntityId", objPODetailsRequestContext.EntityId); p.AddWithValue("@PlantId", objPODetailsRequestContext.PlantId); p.AddWithValue("@OrderDateFrom", objPODetailsRequestContext.OrderDateFrom); p.AddWithValue("@OrderDateTo", objPODetailsRequestContext.OrderDateTo); p.AddWithValue("@PurchaseOrderId", objPODetailsRequestContext.PurchaseOrderId); });
    }
}

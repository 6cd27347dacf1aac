/*
 * Report, chart and dashboard reads for sales and dispatch, most methods mapping their arguments
 * one-to-one onto the named parameters of one database routine run through DataProviderBase. Most
 * return a DataTable or DataSet synchronously. The Task-returning ones either wrap a synchronous
 * result in Task.FromResult or map rows to the caller's type T with GetListAsync. Three routines
 * are each reached from two methods: a synchronous one that takes a plant filter and a generic one
 * that sends @PlantId as null. Three Fetch_ methods forward to one-argument overloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace DAL
{
    public partial class SalesDataProvider
    {
        public DataTable DailyProductionChart(string startDate, string endtDate, string furnace, string shift, long entityId, string plantId) =>
            GetDataTable("DailyProductionChart", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndtDate", endtDate); p.AddWithValue("@Furnace", furnace); p.AddWithValue("@Shift", shift); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable DailyProductionChartMultiQuery(string startDate, string endtDate, string furnace, string shift, long entityId) =>
            GetDataTable("DailyProductionChartMultiQuery", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndtDate", endtDate); p.AddWithValue("@Furnace", furnace); p.AddWithValue("@Shift", shift); p.AddWithValue("@EntityId", entityId); });

        public DataTable DispatchAdvicePendingReport(DateTime fromDate, DateTime toDate, int entityId, string plantString, Guid customerID, Guid dispatchAdviceId) =>
            GetDataTable("DispatchAdvicePendingReport", p => { p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantString", plantString); p.AddWithValue("@CustomerID", customerID); p.AddWithValue("@DispatchAdviceId", dispatchAdviceId); });

        public DataSet DispatchVsReturnData(Guid customerId, DateTime fromDate, DateTime toDate, int entityId, string plantIdString) =>
            GetDataSet("DispatchVsReturnData", p => { p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantIdString", plantIdString); });

        /// <summary>
        /// Task.FromResult means the query has already run when the task is returned; ifActive and
        /// heatFlag pass straight through as booleans.
        /// </summary>
        public Task<DataTable> FetchDispatchDetailReportAsync(int dispatchId, bool ifActive, int entityId, bool heatFlag) =>
            Task.FromResult(GetDataTable("FetchDispatchDetailReport", p => { p.AddWithValue("@DispatchId", dispatchId); p.AddWithValue("@IfActive", ifActive); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@HeatFlag", heatFlag); }));

        /// <summary>
        /// Scoped by dispatch and entity, while FetchDispatchMasterInfoAsync below sends the
        /// dispatch id alone.
        /// </summary>
        public Task<DataTable> FetchDispatchDetailsAsync(int dispatchId, int entityId) =>
            Task.FromResult(GetDataTable("FetchDispatchDetails", p => { p.AddWithValue("@DispatchId", dispatchId); p.AddWithValue("@EntityId", entityId); }));

        /// <summary>
        /// Keyed on dispatchId only, and the task is already complete on return.
        /// </summary>
        public Task<DataTable> FetchDispatchMasterInfoAsync(int dispatchId) =>
            Task.FromResult(GetDataTable("FetchDispatchMasterInfo", p => { p.AddWithValue("@DispatchId", dispatchId); }));

        /// <summary>
        /// Packing details come back as a DataSet keyed on the dispatch id alone.
        /// </summary>
        public Task<DataSet> FetchPackingDetailsAsync(int dispatchId) =>
            Task.FromResult(GetDataSet("FetchPackingDetails", p => { p.AddWithValue("@DispatchId", dispatchId); }));

        public Task<DataTable> FetchUserNameAsync(int createdBy) =>
            Task.FromResult(GetDataTable("FetchUserName", p => { p.AddWithValue("@UserId", createdBy); }));

        /// <summary>
        /// The three booleans for cast code, heat-wise and inward batch-wise are passed with entity
        /// and dispatch, and the routine's full DataSet comes back.
        /// </summary>
        public DataSet Fetch_InvoiceReportDataset(int entityId, int dispatchId, bool isCastCodeEnable, bool isHeatwise, bool isInwardBatchWise) =>
            GetDataSet("Fetch_InvoiceReportDataset", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@DispatchId", dispatchId); p.AddWithValue("@IsCastCodeEnable", isCastCodeEnable); p.AddWithValue("@IsHeatwise", isHeatwise); p.AddWithValue("@IsInwardBatchWise", isInwardBatchWise); });

        public DataTable GetBusinessAnalysisDetails(int topResult, DateTime startTime, DateTime endDate, DateTime compareStartDate, DateTime compareEndDate, bool active, Guid castingId, Guid customerId, string castingName, int entityId, string plantId) =>
            GetDataTable("GetBusinessAnalysisDetails", p => { p.AddWithValue("@TopResult", topResult); p.AddWithValue("@StartTime", startTime); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CompareStartDate", compareStartDate); p.AddWithValue("@CompareEndDate", compareEndDate); p.AddWithValue("@Active", active); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Same two date ranges and filters as GetBusinessAnalysisDetails, without topResult and
        /// active.
        /// </summary>
        public DataTable GetBusinessAnalysisItems(DateTime startTime, DateTime endDate, DateTime compareStartDate, DateTime compareEndDate, Guid castingId, Guid customerId, string castingName, int entityId, string plantId) =>
            GetDataTable("GetBusinessAnalysisItems", p => { p.AddWithValue("@StartTime", startTime); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CompareStartDate", compareStartDate); p.AddWithValue("@CompareEndDate", compareEndDate); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// batchId and heatCode are sent besides the casting and customer Guids, and plantId is a
        /// string.
        /// </summary>
        public DataTable GetCastingDispatchDetail(DateTime startDate, DateTime endDate, Guid castingId, Guid customerId, int batchId, string castingName, int entityId, string plantId, string heatCode) =>
            GetDataTable("GetCastingDispatchDetail", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@BatchId", batchId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@HeatCode", heatCode); });

        /// <summary>
        /// Takes no date range; eleven values cover casting, customer, metal, metal group, customer
        /// group, entity, plant and series.
        /// </summary>
        public DataTable GetCastingSalesTrendChart(Guid castingId, Guid customerId, int metalId, string metalGroup, string castingName, string customerName, string metalName, string customerGroup, int entityId, string plantId, int seriesId) =>
            GetDataTable("GetCastingSalesTrendChart", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@MetalGroup", metalGroup); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerName", customerName); p.AddWithValue("@MetalName", metalName); p.AddWithValue("@CustomerGroup", customerGroup); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@SeriesId", seriesId); });

        /// <summary>
        /// isProductionDate is passed as a flag next to the date range, and the metal and customer
        /// name filters go along with the Guids.
        /// </summary>
        public DataTable GetCastingWiseComparisonAnalysis(DateTime startDate, DateTime endDate, Guid castingId, Guid customerId, int metalId, bool isProductionDate, string metalGroup, string castingName, string customerName, int entityId, string plantId) =>
            GetDataTable("GetCastingWiseComparisonAnalysis", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@IsProductionDate", isProductionDate); p.AddWithValue("@MetalGroup", metalGroup); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerName", customerName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Sends only entity and the two dates, with no plant value.
        /// </summary>
        public DataTable GetChalanNo(int entityId, DateTime dateFrom, DateTime dateTo) =>
            GetDataTable("GetChalanNo", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); });

        /// <summary>
        /// Adds customerGroupId as a third Guid, and active and isProductionDate as flags, on top
        /// of the date range.
        /// </summary>
        public DataTable GetComparisionAnalysis(DateTime startDate, DateTime endDate, Guid castingId, Guid customerId, Guid customerGroupId, bool active, bool isProductionDate, string castingName, int entityId, string plantId) =>
            GetDataTable("GetComparisionAnalysis", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CustomerGroupId", customerGroupId); p.AddWithValue("@Active", active); p.AddWithValue("@IsProductionDate", isProductionDate); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataSet GetDailySalesChart(int entityId, string plantId, int parameter) =>
            GetDataSet("GetDailySalesChart", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@Parameter", parameter); });

        /// <summary>
        /// Takes the same seventeen filters, in the same order, as GetDispatchRecordsForDownload
        /// but calls GetDeliveryChallanWithDetails; there is no paging or isCancel.
        /// </summary>
        public DataSet GetDeliveryChallanWithDetails(Guid customerId, Guid castingId, int dispatchId, string challanNo, string castingName, int seriesId, DateTime dateFrom, DateTime dateTo, bool isExport, bool isCustomerCode, int entityId, string plantIdString, string pageName, int condOfSupply, Guid purchaseItemId, string itemName, int isProforma) =>
            GetDataSet("GetDeliveryChallanWithDetails", p => { p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@DispatchId", dispatchId); p.AddWithValue("@ChallanNo", challanNo); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@SeriesId", seriesId); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@IsExport", isExport); p.AddWithValue("@IsCustomerCode", isCustomerCode); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantIdString", plantIdString); p.AddWithValue("@PageName", pageName); p.AddWithValue("@CondOfSupply", condOfSupply); p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@ItemName", itemName); p.AddWithValue("@IsProforma", isProforma); });

        public DataTable GetDispatchAdviceNo(int entityId, string plantString, int isDone, Guid customerID) =>
            GetDataTable("GetDispatchAdviceNo", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantString", plantString); p.AddWithValue("@IsDone", isDone); p.AddWithValue("@CustomerID", customerID); });

        /// <summary>
        /// Scoped by date range, active flag, casting, customer and dispatch, plus condOfSupply and
        /// seriesId.
        /// </summary>
        public DataTable GetDispatchDetailReport(DateTime startDate, DateTime endDate, bool active, Guid castingId, Guid customerId, int dispatchId, string castingName, int entityId, string plantId, int condOfSupply, int seriesId) =>
            GetDataTable("GetDispatchDetailReport", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@Active", active); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@DispatchId", dispatchId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@CondOfSupply", condOfSupply); p.AddWithValue("@SeriesId", seriesId); });

        /// <summary>
        /// The paged dispatch grid sends InitialLoad, PageNumber and PageSize first, then the
        /// filters. Its 21 parameters keep it apart from the 25-parameter interplant overload.
        /// </summary>
        public DataTable GetDispatchRecords(int initialLoad, int pageNumber, int pageSize, Guid customerId, Guid castingId, int dispatchId, string challanNo, string castingName, int seriesId, DateTime dateFrom, DateTime dateTo, bool isExport, bool isCustomerCode, int entityId, string plantIdString, string pageName, bool isCancel, int condOfSupply, Guid purchaseItemId, string itemName, int isProforma) =>
            GetDataTable("GetDispatchRecords", p => { p.AddWithValue("@InitialLoad", initialLoad); p.AddWithValue("@PageNumber", pageNumber); p.AddWithValue("@PageSize", pageSize); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@DispatchId", dispatchId); p.AddWithValue("@ChallanNo", challanNo); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@SeriesId", seriesId); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@IsExport", isExport); p.AddWithValue("@IsCustomerCode", isCustomerCode); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantIdString", plantIdString); p.AddWithValue("@PageName", pageName); p.AddWithValue("@IsCancel", isCancel); p.AddWithValue("@CondOfSupply", condOfSupply); p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@ItemName", itemName); p.AddWithValue("@IsProforma", isProforma); });

        /// <summary>
        /// Download form of the grid: the same filters minus initialLoad, paging and isCancel,
        /// returned as a DataSet.
        /// </summary>
        public DataSet GetDispatchRecordsForDownload(Guid customerId, Guid castingId, int dispatchId, string challanNo, string castingName, int seriesId, DateTime dateFrom, DateTime dateTo, bool isExport, bool isCustomerCode, int entityId, string plantIdString, string pageName, int condOfSupply, Guid purchaseItemId, string itemName, int isProforma) =>
            GetDataSet("GetDispatchRecordsForDownload", p => { p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@DispatchId", dispatchId); p.AddWithValue("@ChallanNo", challanNo); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@SeriesId", seriesId); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@IsExport", isExport); p.AddWithValue("@IsCustomerCode", isCustomerCode); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantIdString", plantIdString); p.AddWithValue("@PageName", pageName); p.AddWithValue("@CondOfSupply", condOfSupply); p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@ItemName", itemName); p.AddWithValue("@IsProforma", isProforma); });

        /// <summary>
        /// Sends only entity and plant string, with no date or customer filter.
        /// </summary>
        public DataTable GetDispatchSlipNumber(int entityId, string plantId) =>
            GetDataTable("GetDispatchSlipNumber", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Mirrors the grid's filters, keeping isCancel but dropping initialLoad, isCustomerCode
        /// and paging. Convert.ToInt32 yields 0 for a null scalar and throws InvalidCastException
        /// for DBNull.
        /// </summary>
        public int GetDispatchTotalRecordsCount(Guid customerId, Guid castingId, int dispatchId, string challanNo, string castingName, int seriesId, DateTime dateFrom, DateTime dateTo, bool isExport, int entityId, string plantIdString, string pageName, bool isCancel, int condOfSupply, Guid purchaseItemId, string itemName, int isProforma) =>
            Convert.ToInt32(ExecuteScalar("GetDispatchTotalRecordsCount", p => { p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@DispatchId", dispatchId); p.AddWithValue("@ChallanNo", challanNo); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@SeriesId", seriesId); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@IsExport", isExport); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantIdString", plantIdString); p.AddWithValue("@PageName", pageName); p.AddWithValue("@IsCancel", isCancel); p.AddWithValue("@CondOfSupply", condOfSupply); p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@ItemName", itemName); p.AddWithValue("@IsProforma", isProforma); }));

        /// <summary>
        /// The scalar is converted with Convert.ToInt32, so a null result reads as 0.
        /// </summary>
        public int GetInvoiceApprovalRight(int entityId, int accessType, int userId) =>
            Convert.ToInt32(ExecuteScalar("GetInvoiceApprovalRight", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@AccessType", accessType); p.AddWithValue("@UserId", userId); }));

        /// <summary>
        /// flagForCustomerGroup, active, excluedZero and orderApprovalRequire are passed as
        /// booleans alongside the date range and plant string.
        /// </summary>
        public DataTable GetItemWiseOrdervsDispatchDetail(Guid castingId, Guid customerId, bool flagForCustomerGroup, bool active, bool excluedZero, DateTime dateFrom, DateTime dateTo, int entityId, string plantId, bool orderApprovalRequire) =>
            GetDataTable("GetItemWiseOrdervsDispatchDetail", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@FlagForCustomerGroup", flagForCustomerGroup); p.AddWithValue("@Active", active); p.AddWithValue("@ExcluedZero", excluedZero); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@OrderApprovalRequire", orderApprovalRequire); });

        /// <summary>
        /// Seventeen values: pageSize and pageNumber sit near the end, and userId,
        /// printCustomerCode and isRequestFromApp go in beside the filters.
        /// </summary>
        public DataTable GetItemWiseSalesDetails(Guid castingId, Guid customerId, string castingName, int metalId, string metalGroup, DateTime startDate, DateTime endDate, bool isPartWise, int entityId, string plantId, int seriesId, int userId, int printCustomerCode, bool isRequestFromApp, int pageSize, int pageNumber, int condOfSupply) =>
            GetDataTable("GetItemWiseSalesDetails", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@MetalGroup", metalGroup); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsPartWise", isPartWise); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@SeriesId", seriesId); p.AddWithValue("@UserId", userId); p.AddWithValue("@PrintCustomerCode", printCustomerCode); p.AddWithValue("@IsRequestFromApp", isRequestFromApp); p.AddWithValue("@PageSize", pageSize); p.AddWithValue("@PageNumber", pageNumber); p.AddWithValue("@CondOfSupply", condOfSupply); });

        /// <summary>
        /// Sends casting, date range and a long entityId, plus isRequestFromApp and paging; no
        /// plant value is sent.
        /// </summary>
        public DataTable GetItemwiseSalesInvoice(Guid castingId, DateTime startDate, DateTime endDate, long entityId, bool isRequestFromApp, int pageSize, int pageNumber) =>
            GetDataTable("GetItemwiseSalesInvoice", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@IsRequestFromApp", isRequestFromApp); p.AddWithValue("@PageSize", pageSize); p.AddWithValue("@PageNumber", pageNumber); });

        /// <summary>
        /// Sends date range, customer, entity and plant, with no casting filter.
        /// </summary>
        public DataTable GetMetalGroupWiseSalesChart(DateTime startDate, DateTime endDate, Guid customerId, int entityId, string plantId) =>
            GetDataTable("GetMetalGroupWiseSalesChart", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// fYear is a string and inkg a bool; the comparison comes back as a DataSet.
        /// </summary>
        public DataSet GetMonthwiseOrderVsSalesComparision(Guid customerId, Guid castingId, int entityId, string plantId, string fYear, bool inkg, bool orderApprovalRequire) =>
            GetDataSet("GetMonthwiseOrderVsSalesComparision", p => { p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@FYear", fYear); p.AddWithValue("@Inkg", inkg); p.AddWithValue("@OrderApprovalRequire", orderApprovalRequire); });

        /// <summary>
        /// Sends entity and plant only; the Download and DrillThrough methods below call their own
        /// routines.
        /// </summary>
        public DataTable GetSalesAmountTrendMoMChart(int entityId, string plantId) =>
            GetDataTable("GetSalesAmountTrendMoMChart", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Same two inputs as the chart, but calls the Download routine.
        /// </summary>
        public DataTable GetSalesAmountTrendMoMChartDownload(int entityId, string plantId) =>
            GetDataTable("GetSalesAmountTrendMoMChartDownload", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// month goes as a string and yearId as an int, besides entity and plant.
        /// </summary>
        public DataTable GetSalesAmountTrendMoMChartDrillThrough(string month, int yearId, int entityId, string plantId) =>
            GetDataTable("GetSalesAmountTrendMoMChartDrillThrough", p => { p.AddWithValue("@Month", month); p.AddWithValue("@YearId", yearId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Like the MoM chart, sends only entity and plant string.
        /// </summary>
        public DataTable GetTop10SalesItems(int entityId, string plantId) =>
            GetDataTable("GetTop10SalesItems", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Sends dispatchId only; the query has already run when the completed task is returned.
        /// </summary>
        public Task<DataTable> GetTransferToMachineShopDataAsync(int dispatchId) =>
            Task.FromResult(GetDataTable("GetTransferToMachineShopData", p => { p.AddWithValue("@DispatchId", dispatchId); }));

        public DataTable HSNSalesSummaryReport(DateTime fromDate, DateTime toDate, int entityId, string plantString) =>
            GetDataTable("HSNSalesSummaryReport", p => { p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantString", plantString); });

        /// <summary>
        /// Takes customer, date range, entity, active, seriesId, condOfSupply and typeOfVoucher,
        /// with no plant filter.
        /// </summary>
        public DataTable SalesReport(Guid customerId, DateTime fromDate, DateTime toDate, int entityId, bool active, int seriesId, int condOfSupply, int typeOfVoucher) =>
            GetDataTable("SalesReport", p => { p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@Active", active); p.AddWithValue("@SeriesId", seriesId); p.AddWithValue("@CondOfSupply", condOfSupply); p.AddWithValue("@TypeOfVoucher", typeOfVoucher); });

        /// <summary>
        /// excludeZeroValues and itemName are added to the casting, customer and dispatch filters,
        /// and active is a flag.
        /// </summary>
        public DataTable SalesVsReturn(DateTime startDate, DateTime endDate, bool active, Guid castingId, Guid customerId, int dispatchId, string castingName, int entityId, string plantId, string itemName, bool excludeZeroValues) =>
            GetDataTable("SalesVsReturn", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@Active", active); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@DispatchId", dispatchId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@ItemName", itemName); p.AddWithValue("@ExcludeZeroValues", excludeZeroValues); });

        /// <summary>
        /// Synchronous form of TotalSpprDashboard, taking plantId from the caller.
        /// </summary>
        public DataTable TotalSpprDashboard(string pageName, long entityId, string plantId) =>
            GetDataTable("TotalSpprDashboard", p => { p.AddWithValue("@PageName", pageName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public Task<T> TotalSpprDashboardAsync<T>(string pageName, long entityId) =>
            Task.FromResult(GetListAsync<T>("TotalSpprDashboard", p => { p.AddWithValue("@PageName", pageName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", null); }).Result.FirstOrDefault());

        /// <summary>
        /// Forwards only dispatchId to the one-argument overload.
        /// </summary>
        public DataTable Fetch_GSTDetails(long dispatchId, long entityId) => Fetch_GSTDetails(dispatchId);

        /// <summary>
        /// Same forwarding as Fetch_GSTDetails, for the charge details overload.
        /// </summary>
        public DataTable Fetch_ChargeDetails(long dispatchId, long entityId) => Fetch_ChargeDetails(dispatchId);

        /// <summary>
        /// Same forwarding again, to the one-argument APC details overload.
        /// </summary>
        public DataTable Fetch_APCDetails(long dispatchId, long entityId) => Fetch_APCDetails(dispatchId);

        public DataTable TotalSpprDashboardDetails(string pageName, string pageCycle, long entityId, string plantId) =>
            GetDataTable("TotalSpprDashboardDetails", p => { p.AddWithValue("@PageName", pageName); p.AddWithValue("@PageCycle", pageCycle); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@UserId", 0); p.AddWithValue("@PrintCustomerCode", 0); });

        public Task<IEnumerable<T>> TotalSpprDashboardDetailsAsync<T>(string pageName, string pageCycle, long entityID, int userId, int printCustomerCode) =>
            GetListAsync<T>("TotalSpprDashboardDetails", p => { p.AddWithValue("@PageName", pageName); p.AddWithValue("@PageCycle", pageCycle); p.AddWithValue("@EntityId", entityID); p.AddWithValue("@PlantId", null); p.AddWithValue("@UserId", userId); p.AddWithValue("@PrintCustomerCode", printCustomerCode); });

        /// <summary>
        /// customerId is a string here, not a Guid; showCastingName is an int flag and plantId
        /// comes from the caller.
        /// </summary>
        public DataTable TotalSpprDashboardItemDetails(string pageName, string pageCycle, string customerId, long entityId, int showCastingName, string plantId) =>
            GetDataTable("TotalSpprDashboardItemDetails", p => { p.AddWithValue("@PageName", pageName); p.AddWithValue("@PageCycle", pageCycle); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ShowCastingName", showCastingName); p.AddWithValue("@PlantId", plantId); });

        public Task<IEnumerable<T>> TotalSpprDashboardItemDetailsAsync<T>(string pageName, string pageCycle, string customerId, long entityId, int showCastingName) =>
            GetListAsync<T>("TotalSpprDashboardItemDetails", p => { p.AddWithValue("@PageName", pageName); p.AddWithValue("@PageCycle", pageCycle); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ShowCastingName", showCastingName); p.AddWithValue("@PlantId", null); });

        public DataSet GetSalesDashboardCount(long entityId, string plant, int parameter, DateTime startDate, DateTime endDate, string castingCode, bool orderApprovalRequire) =>
            GetDataSet("GetSalesDashboardCount", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@Plant", plant); p.AddWithValue("@Parameter", parameter); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CastingCode", castingCode); p.AddWithValue("@OrderApprovalRequire", orderApprovalRequire); });
    }
}

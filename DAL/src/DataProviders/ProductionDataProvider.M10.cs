using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using DAL.Entities;

namespace DAL
{
    public partial class ProductionDataProvider
    {
        public Task<DataTable> CastingWiseConsumption(DateTime startDate, DateTime endDate, int entityId, string plantId, Guid castingId, bool isHeatwise, string castingName) =>
            Task.FromResult(GetDataTable("CastingWiseConsumption", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@IsHeatwise", isHeatwise); p.AddWithValue("@CastingName", castingName); }));

        public DataSet FetchAllElements() =>
            GetDataSet("FetchAllElements");

        public DataSet FetchElements() =>
            GetDataSet("FetchElements");

        public string FetchISONo(string pageCode, long entityId) =>
            Convert.ToString(ExecuteScalar("FetchISONo", p => { p.AddWithValue("@PageCode", pageCode); p.AddWithValue("@EntityId", entityId); }));

        public string FetchISONo(string pageCode, int entityId) =>
            Convert.ToString(ExecuteScalar("FetchISONo", p => { p.AddWithValue("@PageCode", pageCode); p.AddWithValue("@EntityId", entityId); }));

        public bool Fetch_PendingProductionOrderWise() =>
            Convert.ToBoolean(ExecuteScalar("Fetch_PendingProductionOrderWise"));

        public DataTable Fetch_PlantWiseInventory(int entityId, Guid castingId, string castingName, Guid customerId, int metalId, bool isExclude) =>
            GetDataTable("Fetch_PlantWiseInventory", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@IsExclude", isExclude); });

        public DataSet ForgingReport(int entityId, int month, int year, string plantId) =>
            GetDataSet("ForgingReport", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@Month", month); p.AddWithValue("@Year", year); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetCastingProductionTrendChart(Guid castingId, string castingName, int metalId, string metalName, string metalGroup, int entityId, string plantId) =>
            GetDataTable("GetCastingProductionTrendChart", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@MetalName", metalName); p.AddWithValue("@MetalGroup", metalGroup); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetCastingWiseRejection(Guid castingId, Guid customerId, int metalId, string castingName, bool flagReasonGroup, bool flagoperatorGroup, DateTime startDate, DateTime endDate, int entityId, bool isHeatWiseDetail, string plantId, Guid componentId, string metalType, Guid moldLineId, string heatCode, int batchId) =>
            GetDataTable("GetCastingWiseRejection", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@FlagReasonGroup", flagReasonGroup); p.AddWithValue("@FlagoperatorGroup", flagoperatorGroup); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@IsHeatWiseDetail", isHeatWiseDetail); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@ComponentId", componentId); p.AddWithValue("@MetalType", metalType); p.AddWithValue("@MoldLineId", moldLineId); p.AddWithValue("@HeatCode", heatCode); p.AddWithValue("@BatchId", batchId); });

        public Task<IEnumerable<T>> GetCastingWiseRejectionClickScreenAsync<T>(DateTime rejectionDateFrom, DateTime rejectionDateTo, int entityId, Guid castingId, int metalId) =>
            GetListAsync<T>("GetCastingWiseRejectionClickScreen", p => { p.AddWithValue("@RejectionDateFrom", rejectionDateFrom); p.AddWithValue("@RejectionDateTo", rejectionDateTo); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); });

        public Task<IEnumerable<T>> GetCastingWiseRejectionMainScreenAsync<T>(DateTime rejectionDateFrom, DateTime rejectionDateTo, int entityId, int metalId, Guid castingId, string castingName, Guid customerId, int pageNumber, int pageSize, bool isRequestFromApp, int userId, int printCustomerCode) =>
            GetListAsync<T>("GetCastingWiseRejectionMainScreen", p => { p.AddWithValue("@RejectionDateFrom", rejectionDateFrom); p.AddWithValue("@RejectionDateTo", rejectionDateTo); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@PageNumber", pageNumber); p.AddWithValue("@PageSize", pageSize); p.AddWithValue("@IsRequestFromApp", isRequestFromApp); p.AddWithValue("@UserId", userId); p.AddWithValue("@PrintCustomerCode", printCustomerCode); });

        public DataSet GetDailyProductionChart(DateTime startDate, DateTime endDate, string furncae, string shift, int entityId, string plantId) =>
            GetDataSet("GetDailyProductionChart", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@Furncae", furncae); p.AddWithValue("@Shift", shift); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetDayWisePowerConsuption(DateTime startDate, DateTime endDate, string meters, bool isDayWise, bool isAllMeter, string financialYear, int entityId, string plantId) =>
            GetDataTable("GetDayWisePowerConsuption", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@Meters", meters); p.AddWithValue("@IsDayWise", isDayWise); p.AddWithValue("@IsAllMeter", isAllMeter); p.AddWithValue("@FinancialYear", financialYear); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetDayWiseTotalHeat(DateTime startDate, DateTime endDate, int entityId, string plantId) =>
            GetDataTable("GetDayWiseTotalHeat", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetDefectWisePareToChart(RejectionRequestContext rejectionRequestContext) =>
            GetDataTable("GetDefectWisePareToChart", p => { p.AddWithValue("@CastingId", rejectionRequestContext.CastingId); p.AddWithValue("@CustomerId", rejectionRequestContext.CustomerId); p.AddWithValue("@CastingName", rejectionRequestContext.CastingName); p.AddWithValue("@MetalId", rejectionRequestContext.MetalId); p.AddWithValue("@Furnace", rejectionRequestContext.Furnace); p.AddWithValue("@IsProductionDate", rejectionRequestContext.IsProductionDate); p.AddWithValue("@ProductionDateFrom", rejectionRequestContext.ProductionDateFrom); p.AddWithValue("@ProductionDateTo", rejectionRequestContext.ProductionDateTo); p.AddWithValue("@RejectionDateFrom", rejectionRequestContext.RejectionDateFrom); p.AddWithValue("@RejectionDateTo", rejectionRequestContext.RejectionDateTo); p.AddWithValue("@EntityId", rejectionRequestContext.EntityId); p.AddWithValue("@PlantidString", rejectionRequestContext.PlantidString); p.AddWithValue("@MetalType", rejectionRequestContext.MetalType); p.AddWithValue("@ComponentId", rejectionRequestContext.ComponentId); p.AddWithValue("@IsDashboard", rejectionRequestContext.IsDashboard); p.AddWithValue("@IsInhouse", rejectionRequestContext.isInhouse); p.AddWithValue("@HeatCode", rejectionRequestContext.HeatCode); p.AddWithValue("@BatchId", rejectionRequestContext.BatchId); p.AddWithValue("@IsCastingWise", rejectionRequestContext.IsCastingWise); p.AddWithValue("@ShowData", rejectionRequestContext.ShowData); });

        public DataTable GetFurnaceSummaryData(int furnaceId, int entityId, DateTime productiondateFrom, DateTime productionDateTo) =>
            GetDataTable("GetFurnaceSummaryData", p => { p.AddWithValue("@FurnaceId", furnaceId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ProductiondateFrom", productiondateFrom); p.AddWithValue("@ProductionDateTo", productionDateTo); });

        public DataTable GetGradeWiseProductionChart(DateTime startDate, DateTime endDate, int entityId, string plantId) =>
            GetDataTable("GetGradeWiseProductionChart", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetHeatCode() =>
            GetDataTable("GetHeatCode");

        public DataTable GetHeatCodeOfAvailStock(HeatNumber heatNumber) =>
            GetDataTable("GetHeatCodeOfAvailStock", p => { p.AddWithValue("@CastingId", heatNumber.CastingId); p.AddWithValue("@EntityId", heatNumber.EntityId); p.AddWithValue("@PlantId", heatNumber.PlantId); });

        public DataTable GetHeatCode_Casting_Dispatch_Report(int entityID, DateTime fromDate, DateTime toDate) =>
            GetDataTable("GetHeatCode_Casting_Dispatch_Report", p => { p.AddWithValue("@EntityID", entityID); p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate); });

        public DataTable GetHeatNo(HeatNumber heatNumber) =>
            GetDataTable("GetHeatNo", p => { p.AddWithValue("@CastingId", heatNumber.CastingId); p.AddWithValue("@EntityId", heatNumber.EntityId); p.AddWithValue("@PlantId", heatNumber.PlantId); });

        public DataTable GetHeatNoOfAvailStock(HeatNumber heatNumber) =>
            GetDataTable("GetHeatNoOfAvailStock", p => { p.AddWithValue("@CastingId", heatNumber.CastingId); p.AddWithValue("@EntityId", heatNumber.EntityId); p.AddWithValue("@PlantId", heatNumber.PlantId); });

        public DataTable GetHeatNo_Casting_Dispatch_Report(int entityID, DateTime fromDate, DateTime toDate) =>
            GetDataTable("GetHeatNo_Casting_Dispatch_Report", p => { p.AddWithValue("@EntityID", entityID); p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate); });

        public Task<DataTable> GetHeatNo_MeltingAndPouringRegister(int entityId, DateTime startDate, DateTime endDate, bool isMelting, bool isPouring) =>
            Task.FromResult(GetDataTable("GetHeatNo_MeltingAndPouringRegister", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsMelting", isMelting); p.AddWithValue("@IsPouring", isPouring); }));

        public DataTable GetHeatPropertyReading(int batchId) =>
            GetDataTable("GetHeatPropertyReading", p => { p.AddWithValue("@BatchId", batchId); });

        public DataTable GetItemWiseProductionDetail(DateTime startDate, DateTime endDate, bool isRejectionDateWise, Guid castingId, Guid customerId, string furnace, string shift, int metalId, int entityId, string plantId, bool isRequestFromApp) =>
            GetDataTable("GetItemWiseProductionDetail", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsRejectionDateWise", isRejectionDateWise); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@Furnace", furnace); p.AddWithValue("@Shift", shift); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@IsRequestFromApp", isRequestFromApp); });

        public Task<IEnumerable<T>> GetItemWiseProductionDetailChildAsync<T>(Guid castingId, DateTime productionFromDate, DateTime productionToDate, int metalId, bool isRejectionDateWise) =>
            GetListAsync<T>("GetItemWiseProductionDetailChild", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@ProductionFromDate", productionFromDate); p.AddWithValue("@ProductionToDate", productionToDate); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@IsRejectionDateWise", isRejectionDateWise); });

        public DataSet GetItemWiseProductionDetailGrandChild(Guid castingId, DateTime productionDate, int metalId, bool isRejectionDateWise) =>
            GetDataSet("GetItemWiseProductionDetailGrandChild", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@ProductionDate", productionDate); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@IsRejectionDateWise", isRejectionDateWise); });

        public DataSet GetMeltingLogSheet(int batchId, bool active, object printCastingTotalinLogSheet) =>
            GetDataSet("GetMeltingLogSheet", p => { p.AddWithValue("@BatchId", batchId); p.AddWithValue("@Active", active); p.AddWithValue("@PrintCastingTotalinLogSheet", printCastingTotalinLogSheet); });

        public DataTable GetMeltingSummaryData(int operatorId, int batchId, string furnace, string shift, DateTime productiondateFrom, DateTime productionDateTo, int entityId, string plantId) =>
            GetDataTable("GetMeltingSummaryData", p => { p.AddWithValue("@OperatorId", operatorId); p.AddWithValue("@BatchId", batchId); p.AddWithValue("@Furnace", furnace); p.AddWithValue("@Shift", shift); p.AddWithValue("@ProductiondateFrom", productiondateFrom); p.AddWithValue("@ProductionDateTo", productionDateTo); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataSet GetMinMaxPropertyOfMetalOrCasting(int metalId, Guid castingId) =>
            GetDataSet("GetMinMaxPropertyOfMetalOrCasting", p => { p.AddWithValue("@MetalId", metalId); p.AddWithValue("@CastingId", castingId); });

        public DataTable GetMinMaxpropertyOfMicrostructure(int metalId, object castingId, bool isCastingId) =>
            GetDataTable("GetMinMaxpropertyOfMicrostructure", p => { p.AddWithValue("@MetalId", metalId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@IsCastingId", isCastingId); });

        public DataTable GetMonthWiseProduction(DateTime startDate, DateTime endDate, bool isProductionDate, int entityId, string plantId) =>
            GetDataTable("GetMonthWiseProduction", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsProductionDate", isProductionDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetPendingProduction(bool isOrderWise, bool orderWisePouring, Guid dieId, Guid castingId, int metalId, string metalType, string orderNo, string castingName, Guid customerId, Guid patternId, Guid moldlineId, Guid customerOrderId, int priority, int sandTypeId, int core, bool availPattern, bool active, bool includeSaftyStock, int entityId, string plantId, DateTime? startDate, DateTime? endDate, bool isExcessReport, bool showAll, bool excludeScheduleOrder, bool isCustomerWiseGrouping, bool excludePendingQty, bool orderApprovalRequire, bool moldPlanAuto, bool includePreviousDayPlanning, int patternTypeId) =>
            GetDataTable("GetPendingProduction", p => { p.AddWithValue("@IsOrderWise", isOrderWise); p.AddWithValue("@OrderWisePouring", orderWisePouring); p.AddWithValue("@DieId", dieId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@MetalType", metalType); p.AddWithValue("@OrderNo", orderNo); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@PatternId", patternId); p.AddWithValue("@MoldlineId", moldlineId); p.AddWithValue("@CustomerOrderId", customerOrderId); p.AddWithValue("@Priority", priority); p.AddWithValue("@SandTypeId", sandTypeId); p.AddWithValue("@Core", core); p.AddWithValue("@AvailPattern", availPattern); p.AddWithValue("@Active", active); p.AddWithValue("@IncludeSaftyStock", includeSaftyStock); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsExcessReport", isExcessReport); p.AddWithValue("@ShowAll", showAll); p.AddWithValue("@ExcludeScheduleOrder", excludeScheduleOrder); p.AddWithValue("@IsCustomerWiseGrouping", isCustomerWiseGrouping); p.AddWithValue("@ExcludePendingQty", excludePendingQty); p.AddWithValue("@OrderApprovalRequire", orderApprovalRequire); p.AddWithValue("@MoldPlanAuto", moldPlanAuto); p.AddWithValue("@IncludePreviousDayPlanning", includePreviousDayPlanning); p.AddWithValue("@PatternTypeId", patternTypeId); });

        public DataTable GetPendingProductionCustomerWise(bool isOrderWise, bool orderWisePouring, Guid dieId, Guid castingId, int metalId, string metalType, string orderNo, string castingName, Guid customerId, Guid patternId, Guid moldlineId, Guid customerOrderId, int priority, int sandTypeId, int core, bool availPattern, bool active, bool includeSaftyStock, int entityId, string plantId, DateTime? startDate, DateTime endDate, bool orderApprovalRequire, bool moldPlanAuto, bool includePreviousDayPlanning, int patternTypeId) =>
            GetDataTable("GetPendingProductionCustomerWise", p => { p.AddWithValue("@IsOrderWise", isOrderWise); p.AddWithValue("@OrderWisePouring", orderWisePouring); p.AddWithValue("@DieId", dieId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@MetalType", metalType); p.AddWithValue("@OrderNo", orderNo); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@PatternId", patternId); p.AddWithValue("@MoldlineId", moldlineId); p.AddWithValue("@CustomerOrderId", customerOrderId); p.AddWithValue("@Priority", priority); p.AddWithValue("@SandTypeId", sandTypeId); p.AddWithValue("@Core", core); p.AddWithValue("@AvailPattern", availPattern); p.AddWithValue("@Active", active); p.AddWithValue("@IncludeSaftyStock", includeSaftyStock); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@OrderApprovalRequire", orderApprovalRequire); p.AddWithValue("@MoldPlanAuto", moldPlanAuto); p.AddWithValue("@IncludePreviousDayPlanning", includePreviousDayPlanning); p.AddWithValue("@PatternTypeId", patternTypeId); });

        public DataTable GetPendingProductionWithAssembly(bool isOrderWise, bool orderWisePouring, Guid dieId, Guid castingId, int metalId, string metalType, string orderNo, string castingName, Guid customerId, Guid patternId, Guid moldlineId, Guid customerOrderId, int priority, int sandTypeId, int core, bool availPattern, bool active, bool includeSaftyStock, int entityId, string plantId, DateTime? startDate, DateTime? endDate, bool isExcessReport, bool showAll, bool excludeScheduleOrder, bool isCustomerWiseGrouping, bool excludePendingQty, int parameter, bool orderApprovalRequire, bool moldPlanAuto, bool includePreviousDayPlanning, int patternTypeId) =>
            GetDataTable("GetPendingProductionWithAssembly", p => { p.AddWithValue("@IsOrderWise", isOrderWise); p.AddWithValue("@OrderWisePouring", orderWisePouring); p.AddWithValue("@DieId", dieId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@MetalType", metalType); p.AddWithValue("@OrderNo", orderNo); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@PatternId", patternId); p.AddWithValue("@MoldlineId", moldlineId); p.AddWithValue("@CustomerOrderId", customerOrderId); p.AddWithValue("@Priority", priority); p.AddWithValue("@SandTypeId", sandTypeId); p.AddWithValue("@Core", core); p.AddWithValue("@AvailPattern", availPattern); p.AddWithValue("@Active", active); p.AddWithValue("@IncludeSaftyStock", includeSaftyStock); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsExcessReport", isExcessReport); p.AddWithValue("@ShowAll", showAll); p.AddWithValue("@ExcludeScheduleOrder", excludeScheduleOrder); p.AddWithValue("@IsCustomerWiseGrouping", isCustomerWiseGrouping); p.AddWithValue("@ExcludePendingQty", excludePendingQty); p.AddWithValue("@Parameter", parameter); p.AddWithValue("@OrderApprovalRequire", orderApprovalRequire); p.AddWithValue("@MoldPlanAuto", moldPlanAuto); p.AddWithValue("@IncludePreviousDayPlanning", includePreviousDayPlanning); p.AddWithValue("@PatternTypeId", patternTypeId); });

        public DataTable GetPendingProduction_ScheduleBal(bool isOrderWise, bool orderWisePouring, Guid dieId, Guid castingId, int metalId, string metalType, string orderNo, string castingName, Guid customerId, Guid patternId, Guid moldlineId, Guid customerOrderId, int priority, int sandTypeId, int core, bool availPattern, bool active, bool includeSaftyStock, int entityId, string plantId, DateTime? startDate, DateTime endDate) =>
            GetDataTable("GetPendingProduction_ScheduleBal", p => { p.AddWithValue("@IsOrderWise", isOrderWise); p.AddWithValue("@OrderWisePouring", orderWisePouring); p.AddWithValue("@DieId", dieId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@MetalType", metalType); p.AddWithValue("@OrderNo", orderNo); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@PatternId", patternId); p.AddWithValue("@MoldlineId", moldlineId); p.AddWithValue("@CustomerOrderId", customerOrderId); p.AddWithValue("@Priority", priority); p.AddWithValue("@SandTypeId", sandTypeId); p.AddWithValue("@Core", core); p.AddWithValue("@AvailPattern", availPattern); p.AddWithValue("@Active", active); p.AddWithValue("@IncludeSaftyStock", includeSaftyStock); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); });

        public DataSet GetProductionDailyReport(DateTime dateFrom, DateTime dateTo, int entityId, string plantId) =>
            GetDataSet("GetProductionDailyReport", p => { p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataSet GetProductionDashboardCount(int entityId, string plant, int parameter, DateTime startDate, DateTime endDate) =>
            GetDataSet("GetProductionDashboardCount", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@Plant", plant); p.AddWithValue("@Parameter", parameter); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); });

        public DataTable GetProductionVsRejectionTrendChartDrillThrough(Guid castingId, string castingName, int metalID, string metalName, string metalGroup, Guid customerId, string customerName, string customerGroup, string productionMonth, int startYear, int entityId, string plantId) =>
            GetDataTable("GetProductionVsRejectionTrendChartDrillThrough", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@MetalID", metalID); p.AddWithValue("@MetalName", metalName); p.AddWithValue("@MetalGroup", metalGroup); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CustomerName", customerName); p.AddWithValue("@CustomerGroup", customerGroup); p.AddWithValue("@ProductionMonth", productionMonth); p.AddWithValue("@StartYear", startYear); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataSet GetPurchaseOrderSummary(Guid customerOrderId, object printDesc, long entityId) =>
            GetDataSet("GetPurchaseOrderSummary", p => { p.AddWithValue("@CustomerOrderId", customerOrderId); p.AddWithValue("@PrintDesc", printDesc); p.AddWithValue("@EntityId", entityId); });

        public DataTable GetRejectionWithReasonReport(RejectionRequestContext rejectionRequestContext) =>
            GetDataTable("GetRejectionWithReasonReport", p => { p.AddWithValue("@CastingId", rejectionRequestContext.CastingId); p.AddWithValue("@CustomerId", rejectionRequestContext.CustomerId); p.AddWithValue("@CastingName", rejectionRequestContext.CastingName); p.AddWithValue("@MetalId", rejectionRequestContext.MetalId); p.AddWithValue("@Furnace", rejectionRequestContext.Furnace); p.AddWithValue("@IsProductionDate", rejectionRequestContext.IsProductionDate); p.AddWithValue("@ProductionDateFrom", rejectionRequestContext.ProductionDateFrom); p.AddWithValue("@ProductionDateTo", rejectionRequestContext.ProductionDateTo); p.AddWithValue("@RejectionDateFrom", rejectionRequestContext.RejectionDateFrom); p.AddWithValue("@RejectionDateTo", rejectionRequestContext.RejectionDateTo); p.AddWithValue("@EntityId", rejectionRequestContext.EntityId); p.AddWithValue("@PlantidString", rejectionRequestContext.PlantidString); p.AddWithValue("@MetalType", rejectionRequestContext.MetalType); p.AddWithValue("@ComponentId", rejectionRequestContext.ComponentId); p.AddWithValue("@IsDashboard", rejectionRequestContext.IsDashboard); p.AddWithValue("@IsInhouse", rejectionRequestContext.isInhouse); p.AddWithValue("@HeatCode", rejectionRequestContext.HeatCode); p.AddWithValue("@BatchId", rejectionRequestContext.BatchId); p.AddWithValue("@IsCastingWise", rejectionRequestContext.IsCastingWise); p.AddWithValue("@ShowData", rejectionRequestContext.ShowData); });

        public int GetTotalRecordsProductionReport(int pageNumber, int pageSize, int initialLoad, DateTime startDate, DateTime endDate, Guid dieId, Guid castingId, int operatorId, int metalId, int batchId, string furnace, string shift, string heatCode, string customerCode, string metalType, string castingName, Guid customerId, Guid moldlineId, int entityId, string plantId, bool nonCoreCasting) =>
            Convert.ToInt32(ExecuteScalar("GetTotalRecordsProductionReport", p => { p.AddWithValue("@PageNumber", pageNumber); p.AddWithValue("@PageSize", pageSize); p.AddWithValue("@InitialLoad", initialLoad); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@DieId", dieId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@OperatorId", operatorId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@BatchId", batchId); p.AddWithValue("@Furnace", furnace); p.AddWithValue("@Shift", shift); p.AddWithValue("@HeatCode", heatCode); p.AddWithValue("@CustomerCode", customerCode); p.AddWithValue("@MetalType", metalType); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MoldlineId", moldlineId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@NonCoreCasting", nonCoreCasting); }));

        public DataTable GetproductionReportSand(int pageNumber, int pageSize, int initialLoad, DateTime startDate, DateTime endDate, Guid dieId, Guid castingId, int operatorId, int metalId, int batchId, string furnace, string shift, string heatCode, string customerCode, string metalType, string castingName, Guid customerId, Guid moldlineId, int entityId, string plantId, bool nonCoreCasting) =>
            GetDataTable("GetproductionReportSand", p => { p.AddWithValue("@PageNumber", pageNumber); p.AddWithValue("@PageSize", pageSize); p.AddWithValue("@InitialLoad", initialLoad); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@DieId", dieId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@OperatorId", operatorId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@BatchId", batchId); p.AddWithValue("@Furnace", furnace); p.AddWithValue("@Shift", shift); p.AddWithValue("@HeatCode", heatCode); p.AddWithValue("@CustomerCode", customerCode); p.AddWithValue("@MetalType", metalType); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MoldlineId", moldlineId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@NonCoreCasting", nonCoreCasting); });

        public DataTable GetproductionReportSandDownload(DateTime startDate, DateTime endDate, Guid dieId, Guid castingId, int operatorId, int metalId, int batchId, string furnace, string shift, string heatCode, string customerCode, string metalType, string castingName, Guid customerId, Guid moldlineId, int entityId, string plantId, int isWithheatProperty, bool nonCoreCasting) =>
            GetDataTable("GetproductionReportSandDownload", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@DieId", dieId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@OperatorId", operatorId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@BatchId", batchId); p.AddWithValue("@Furnace", furnace); p.AddWithValue("@Shift", shift); p.AddWithValue("@HeatCode", heatCode); p.AddWithValue("@CustomerCode", customerCode); p.AddWithValue("@MetalType", metalType); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MoldlineId", moldlineId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@IsWithheatProperty", isWithheatProperty); p.AddWithValue("@NonCoreCasting", nonCoreCasting); });

        public DataTable GetProductionVsRejectionTrendChart(Guid castingId, string castingName, int metalId, string metalName, string metalGroup, Guid customerId, string customerName, string customerGroup, int entityId, string plantId) =>
            GetDataTable("GetProductionVsRejectionTrendChart", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@MetalName", metalName); p.AddWithValue("@MetalGroup", metalGroup); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CustomerName", customerName); p.AddWithValue("@CustomerGroup", customerGroup); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });
    }
}

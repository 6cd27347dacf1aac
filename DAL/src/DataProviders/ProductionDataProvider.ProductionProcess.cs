/*
 * Heat and machine-shop production entries plus a broad set of production, rejection, quality and
 * cost reports. Most methods pass their arguments one-for-one as named parameters to the routine
 * of the same name; GetHeatCode is the exception and calls GetHeatCodeByCasting. Results are a
 * DataTable, a DataSet for multi-table results, or rows typed as T. The single-row generic lookups
 * take FirstOrDefault, so they yield default(T) when nothing matches. InsertMachineShopEntryAsync
 * is the one write here: it fills the entry's own fields through AddMachineShopEntry and then adds
 * child rows converted by XmlRows. The Task-returning wrappers run their query before returning an
 * already-completed task.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class ProductionDataProvider
    {
        /// <summary>
        /// Both the batch number and the batch id are sent with the entity. The first mapped row is
        /// returned, or default(T) when none matches.
        /// </summary>
        public async Task<T> CheckHeatNoAsync<T>(string batchNo, long batchId, int entityId) =>
            (await GetListAsync<T>("CheckHeatNo", p => { p.AddWithValue("@BatchNo", batchNo); p.AddWithValue("@BatchId", batchId); p.AddWithValue("@EntityId", entityId); })).FirstOrDefault();

        /// <summary>
        /// Returns ExecuteNonQuery's count. The insert runs synchronously, and Task.FromResult only
        /// wraps the result.
        /// </summary>
        public Task<int> InsertMachineShopEntryAsync(GetMachineShopEntry _getMachineShopEntry, string xMLConsumption, string xMLBatch, string xMLBreakTime, string xMLToolMapping, string xMLMaintenance, bool isConsumptionMethod, bool isInwardBatchWise, bool isCastCodeEnable) =>
            Task.FromResult(ExecuteNonQuery("InsertMachineShopEntry", p =>
            {
                // Adds the entry's 24 own fields; the parameters after this line are specific to
                // the insert.
                AddMachineShopEntry(p, _getMachineShopEntry);
                // Consumption XML goes through XmlRows.ConsumptionBatchRows. Every other XML
                // argument goes through XmlRows.ToJson with a fixed name (BatchTable,
                // XMLBreakTime, XMLToolMapping, XMLMaintenance), and the result goes into the
                // matching Rows parameter.
                p.AddWithValue("@ConsumptionRows", XmlRows.ConsumptionBatchRows(xMLConsumption)); p.AddWithValue("@BatchRows", XmlRows.ToJson(xMLBatch, "BatchTable"));
                p.AddWithValue("@BreakTimeRows", XmlRows.ToJson(xMLBreakTime, "XMLBreakTime")); p.AddWithValue("@ToolRows", XmlRows.ToJson(xMLToolMapping, "XMLToolMapping"));
                // The maintenance XML is sent as @TimeRows, not under a maintenance name.
                p.AddWithValue("@TimeRows", XmlRows.ToJson(xMLMaintenance, "XMLMaintenance")); p.AddWithValue("@IsConsumptionMethod", isConsumptionMethod);
                p.AddWithValue("@IsInwardBatchWise", isInwardBatchWise); p.AddWithValue("@IsCastCodeEnable", isCastCodeEnable);
                // TargetQty is taken from the entry object but added here, outside the shared
                // AddMachineShopEntry helper.
                p.AddWithValue("@TargetQty", _getMachineShopEntry.TargetQty);
            }));

        /// <summary>
        /// Same six parameters as FetchProcessToProcessAsync; the two differ only in the routine
        /// they call. qc and isDisplayAllProcess are ints.
        /// </summary>
        public Task<IEnumerable<T>> FetchProcessFromProcessAsync<T>(long userId, Guid castingId, long metalId, int qc, int isDisplayAllProcess, long entityId) =>
            GetListAsync<T>("FetchProcessFromProcess", p =>
            {
                p.AddWithValue("@UserId", userId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@Qc", qc); p.AddWithValue("@IsDisplayAllProcess", isDisplayAllProcess); p.AddWithValue("@EntityId", entityId);
            });

        /// <summary>
        /// Mirror of FetchProcessFromProcessAsync with the same parameters, returning the
        /// to-process list.
        /// </summary>
        public Task<IEnumerable<T>> FetchProcessToProcessAsync<T>(long userId, Guid castingId, long metalId, int qc, int isDisplayAllProcess, long entityId) =>
            GetListAsync<T>("FetchProcessToProcess", p =>
            {
                p.AddWithValue("@UserId", userId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@Qc", qc); p.AddWithValue("@IsDisplayAllProcess", isDisplayAllProcess); p.AddWithValue("@EntityId", entityId);
            });

        /// <summary>
        /// Returns the first mapped row for the process, casting, metal and entity, or default(T)
        /// when there is none.
        /// </summary>
        public async Task<T> SelectedToProcessAsync<T>(Guid processId, Guid castingId, long metalId, long entityId) =>
            (await GetListAsync<T>("SelectedToProcess", p => { p.AddWithValue("@ProcessId", processId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@EntityId", entityId); })).FirstOrDefault();

        /// <summary>
        /// hma is sent as an int alongside the batch number. There is no entity filter here, unlike
        /// CheckHeatNoAsync.
        /// </summary>
        public async Task<T> GetProductionHeatNoAsync<T>(string batchNo, int hma) =>
            (await GetListAsync<T>("GetProductionHeatNo", p => { p.AddWithValue("@BatchNo", batchNo); p.AddWithValue("@Hma", hma); })).FirstOrDefault();

        /// <summary>
        /// planMasterId is a string, not a Guid or number, and is sent as given.
        /// </summary>
        public async Task<T> CheckMeltingExistAsync<T>(string planMasterId, long entityId) =>
            (await GetListAsync<T>("CheckMeltingExist", p => { p.AddWithValue("@PlanMasterId", planMasterId); p.AddWithValue("@EntityId", entityId); })).FirstOrDefault();

        /// <summary>
        /// Twelve filters sent one-for-one, mixing menu and process ids with module and inspection
        /// flags. All matching rows are returned mapped to T.
        /// </summary>
        public Task<IEnumerable<T>> GetHeatWiseEntryAsync<T>(long batchID, bool printOrderNo, long userId, long menuId, Guid processId, bool isProcessTransferModule, bool isProcessInspection, bool displayAllProcess, long entityId, int plantId, Guid castingId, string castingName) =>
            GetListAsync<T>("GetHeatWiseEntry", p =>
            {
                p.AddWithValue("@BatchID", batchID); p.AddWithValue("@PrintOrderNo", printOrderNo); p.AddWithValue("@UserId", userId);
                p.AddWithValue("@MenuId", menuId); p.AddWithValue("@ProcessId", processId); p.AddWithValue("@IsProcessTransferModule", isProcessTransferModule);
                p.AddWithValue("@IsProcessInspection", isProcessInspection); p.AddWithValue("@DisplayAllProcess", displayAllProcess); p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName);
            });

        /// <summary>
        /// Returns the first row for the menu id, or default(T) if the menu maps to no process.
        /// </summary>
        public async Task<T> GetProcessIdFormMenuIdAsync<T>(long menuId) =>
            (await GetListAsync<T>("GetProcessIdFormMenuId", p => { p.AddWithValue("@MenuId", menuId); })).FirstOrDefault();

        /// <summary>
        /// shiftType and entityId are both ints and passed unchanged.
        /// </summary>
        public DataTable GetShift(int shiftType, int entityId) =>
            GetDataTable("GetShift", p => { p.AddWithValue("@ShiftType", shiftType); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// The method name differs from the routine name, which is GetHeatCodeByCasting.
        /// </summary>
        public DataTable GetHeatCode(Guid castingId, string castingName, int entityId, DateTime? fromDate, DateTime? toDate) =>
            GetDataTable("GetHeatCodeByCasting", p =>
            {
                p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@EntityId", entityId);
                // The dates are nullable and are sent as given, so a caller may leave either bound
                // unset.
                p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate);
            });

        /// <summary>
        /// Takes the same entity and date range as GetHeatNo_Rejection_Pareto_Chart but groups by
        /// heat code.
        /// </summary>
        public DataTable GetHeatCode_Rejection_Pareto_Chart(int entityID, DateTime fromDate, DateTime toDate) =>
            GetDataTable("GetHeatCode_Rejection_Pareto_Chart", p =>
            {
                p.AddWithValue("@EntityID", entityID); p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate);
            });

        /// <summary>
        /// Same three parameters as the heat-code Pareto, grouped by heat number.
        /// </summary>
        public DataTable GetHeatNo_Rejection_Pareto_Chart(int entityID, DateTime fromDate, DateTime toDate) =>
            GetDataTable("GetHeatNo_Rejection_Pareto_Chart", p =>
            {
                p.AddWithValue("@EntityID", entityID); p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate);
            });

        public DataTable GetHeatCode_Rejection_Summary(int entityID, DateTime fromDate, DateTime toDate, int isInHouseRej, int isProductionDate) =>
            GetDataTable("GetHeatCode_Rejection_Summary", p =>
            {
                // isInHouseRej and isProductionDate are ints here, not bools. Each picks the
                // rejection scope and the date basis.
                p.AddWithValue("@EntityID", entityID); p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate);
                p.AddWithValue("@IsInHouseRej", isInHouseRej); p.AddWithValue("@IsProductionDate", isProductionDate);
            });

        public DataTable GetHeatNo_Rejection_Summary(int entityID, DateTime fromDate, DateTime toDate, int isInHouseRej, int isProductionDate) =>
            GetDataTable("GetHeatNo_Rejection_Summary", p =>
            {
                // Same int flags and range as the heat-code summary.
                p.AddWithValue("@EntityID", entityID); p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate);
                p.AddWithValue("@IsInHouseRej", isInHouseRej); p.AddWithValue("@IsProductionDate", isProductionDate);
            });

        /// <summary>
        /// Entity and date range only; the heat-code form below takes the same three.
        /// </summary>
        public DataTable GetHeatNo_ProductionReport(int entityID, DateTime fromDate, DateTime toDate) =>
            GetDataTable("GetHeatNo_ProductionReport", p =>
            {
                p.AddWithValue("@EntityID", entityID); p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate);
            });

        public DataTable GetHeatCode_ProductionReport(int entityID, DateTime fromDate, DateTime toDate) =>
            GetDataTable("GetHeatCode_ProductionReport", p =>
            {
                p.AddWithValue("@EntityID", entityID); p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate);
            });

        /// <summary>
        /// isApp is an int, and metalID is a long while entityID is an int. All are passed
        /// unchanged.
        /// </summary>
        public DataTable GetPlanningVsActualReport(DateTime startDate, DateTime endDate, bool active, Guid castingID, long metalID, string castingName, int entityID, string plantId, int isApp) =>
            GetDataTable("GetPlanningVsActualReport", p =>
            {
                p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@Active", active);
                p.AddWithValue("@CastingID", castingID); p.AddWithValue("@MetalID", metalID); p.AddWithValue("@CastingName", castingName);
                p.AddWithValue("@EntityID", entityID); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@IsApp", isApp);
            });

        /// <summary>
        /// Twelve filters, including an order priority and the totalOrOrderwise and isPlan
        /// switches, passed as given.
        /// </summary>
        public DataTable GetRequiredCoreForProduction(Guid patternId, Guid castingId, Guid machineId, string castingName, int orderPriority, bool totalOrOrderwise, bool isPlan, DateTime startDate, DateTime endDate, int entityID, string plantIdString, bool orderApprovalRequire) =>
            GetDataTable("GetRequiredCoreForProduction", p =>
            {
                p.AddWithValue("@PatternId", patternId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MachineId", machineId);
                p.AddWithValue("@CastingName", castingName); p.AddWithValue("@OrderPriority", orderPriority); p.AddWithValue("@TotalOrOrderwise", totalOrOrderwise);
                p.AddWithValue("@IsPlan", isPlan); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate);
                // The order-approval flag is sent last with the plant string and entity.
                p.AddWithValue("@EntityID", entityID); p.AddWithValue("@PlantIdString", plantIdString); p.AddWithValue("@OrderApprovalRequire", orderApprovalRequire);
            });

        public DataTable GetMonthWiseProductionVsDispatchReport(DateTime startDate, DateTime endDate, bool isQtyWise, Guid castingId, Guid customerId, int metalId, int entityId, string plantId) =>
            GetDataTable("GetMonthWiseProductionVsDispatchReport", p =>
            {
                // isQtyWise is passed as a bool with the customer, casting and metal filters.
                p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsQtyWise", isQtyWise);
                p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId);
            });

        /// <summary>
        /// Operator, furnace and shift filters as in the melting download, over a date range and a
        /// plant string.
        /// </summary>
        public DataTable GetAvgHeatTime(DateTime startDate, DateTime endDate, int operatorId, string furnace, string shift, int entityId, string plantID) =>
            GetDataTable("GetAvgHeatTime", p =>
            {
                p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@OperatorId", operatorId);
                p.AddWithValue("@Furnace", furnace); p.AddWithValue("@Shift", shift); p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantID", plantID);
            });

        /// <summary>
        /// The routine name string is kept as the database defines it. The casting is sent both as
        /// an id and as a name.
        /// </summary>
        public DataTable GetProductionDifferanceReport(Guid castingId, string castingName, DateTime startDate, DateTime endDate, int entityId, string plantId) =>
            GetDataTable("GetProductionDifferanceReport", p =>
            {
                p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@StartDate", startDate);
                p.AddWithValue("@EndDate", endDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId);
            });

        /// <summary>
        /// Entity and plant only. The customer list below takes no parameters and uses the overload
        /// that takes only a routine name.
        /// </summary>
        public DataTable GetKnockOutPattern(int entityId, string plantId) =>
            GetDataTable("GetKnockOutPattern", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetKnockOutCustomer() =>
            GetDataTable("GetKnockOutCustomer");

        /// <summary>
        /// The first three values page the result: page number, page size and an initial-load flag.
        /// The remaining 17 filters match the download method exactly.
        /// </summary>
        public DataTable GetMoldlineWiseProductionAnalysis(int pageNumber, int pageSize, int initialLoad, Guid dieID, Guid castingID, int operatorID, int metalID, string castingName, int batchID, Guid customerId, string furnace, string shift, string heatCode, string customerCode, Guid moldlineId, string metalType, DateTime productionDatefrom, DateTime productionDateto, int entityId, string plantIdString) =>
            GetDataTable("GetMoldlineWiseProductionAnalysis", p =>
            {
                p.AddWithValue("@PageNumber", pageNumber); p.AddWithValue("@PageSize", pageSize); p.AddWithValue("@InitialLoad", initialLoad);
                p.AddWithValue("@DieID", dieID); p.AddWithValue("@CastingID", castingID); p.AddWithValue("@OperatorID", operatorID);
                p.AddWithValue("@MetalID", metalID); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@BatchID", batchID);
                p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@Furnace", furnace); p.AddWithValue("@Shift", shift);
                p.AddWithValue("@HeatCode", heatCode); p.AddWithValue("@CustomerCode", customerCode); p.AddWithValue("@MoldlineId", moldlineId);
                p.AddWithValue("@MetalType", metalType); p.AddWithValue("@ProductionDatefrom", productionDatefrom); p.AddWithValue("@ProductionDateto", productionDateto);
                p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantIdString", plantIdString);
            });

        /// <summary>
        /// Same 17 filters as the paged analysis, without the paging values, so a download covers
        /// the whole filtered set.
        /// </summary>
        public DataTable GetMoldlineWiseProductionReportDownload(Guid dieID, Guid castingID, int operatorID, int metalID, string castingName, int batchID, Guid customerId, string furnace, string shift, string heatCode, string customerCode, Guid moldlineId, string metalType, DateTime productionDatefrom, DateTime productionDateto, int entityId, string plantIdString) =>
            GetDataTable("GetMoldlineWiseProductionReportDownload", p =>
            {
                p.AddWithValue("@DieID", dieID); p.AddWithValue("@CastingID", castingID); p.AddWithValue("@OperatorID", operatorID);
                p.AddWithValue("@MetalID", metalID); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@BatchID", batchID);
                p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@Furnace", furnace); p.AddWithValue("@Shift", shift);
                p.AddWithValue("@HeatCode", heatCode); p.AddWithValue("@CustomerCode", customerCode); p.AddWithValue("@MoldlineId", moldlineId);
                p.AddWithValue("@MetalType", metalType); p.AddWithValue("@ProductionDatefrom", productionDatefrom); p.AddWithValue("@ProductionDateto", productionDateto);
                p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantIdString", plantIdString);
            });

        /// <summary>
        /// Same four parameters as GetCastingNameCodeByHeatCode; only the routine differs.
        /// </summary>
        public DataTable GetHeatNoByHeatCode(Guid castingId, string castingName, string heatCode, int entityId) =>
            GetDataTable("GetHeatNoByHeatCode", p =>
            {
                p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@HeatCode", heatCode);
                p.AddWithValue("@EntityId", entityId);
            });

        public DataTable GetCastingNameCodeByHeatCode(Guid castingId, string castingName, string heatCode, int entityId) =>
            GetDataTable("GetCastingNameCodeByHeatCode", p =>
            {
                p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@HeatCode", heatCode);
                p.AddWithValue("@EntityId", entityId);
            });

        /// <summary>
        /// Returns a DataSet because the heat history has several tables. isInwardBatchwise is
        /// passed as a bool.
        /// </summary>
        public DataSet GetHeatHistory(Guid castingId, int batchID, string heatCode, bool isInwardBatchwise) =>
            GetDataSet("GetHeatHistory", p =>
            {
                p.AddWithValue("@CastingId", castingId); p.AddWithValue("@BatchID", batchID); p.AddWithValue("@HeatCode", heatCode);
                p.AddWithValue("@IsInwardBatchwise", isInwardBatchwise);
            });

        /// <summary>
        /// isInwardBatchWise is a bool while isApp is an int; both go through unchanged.
        /// </summary>
        public DataTable GetGradeWiseMeltingCost(DateTime startDate, DateTime endDate, bool isInwardBatchWise, int metalId, int isApp, int batchId) =>
            GetDataTable("GetGradeWiseMeltingCost", p =>
            {
                p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsInwardBatchWise", isInwardBatchWise);
                p.AddWithValue("@MetalId", metalId); p.AddWithValue("@IsApp", isApp); p.AddWithValue("@BatchId", batchId);
            });

        public DataTable GetProcessWisePendingCastingStock(int parameter, Guid processId, bool showHeatCodeWise, bool showHeatWise, string plantId, Guid castingId, string castingName, bool isProcessTransfer, int plant_Id, bool ignoreCustomer) =>
            GetDataTable("GetProcessWisePendingCastingStock", p =>
            {
                p.AddWithValue("@Parameter", parameter); p.AddWithValue("@ProcessId", processId); p.AddWithValue("@ShowHeatCodeWise", showHeatCodeWise);
                p.AddWithValue("@ShowHeatWise", showHeatWise); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@CastingName", castingName); p.AddWithValue("@IsProcessTransfer", isProcessTransfer); p.AddWithValue("@Plant_Id", plant_Id);
                p.AddWithValue("@IgnoreCustomer", ignoreCustomer);
            });

        /// <summary>
        /// The same process-transfer flag as the pending-stock query above, but filtered by entity
        /// instead of by plant and casting.
        /// </summary>
        public DataTable GetPendingProcessWiseCastingStock(Guid processId, int entityId, bool isProcessTransfer) =>
            GetDataTable("GetPendingProcessWiseCastingStock", p =>
            {
                p.AddWithValue("@ProcessId", processId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@IsProcessTransfer", isProcessTransfer);
            });

        /// <summary>
        /// Filters only by date range and meter id; no entity or plant is sent.
        /// </summary>
        public DataTable GetPowerFactorDetails(DateTime startDate, DateTime endDate, int meterId) =>
            GetDataTable("GetPowerFactorDetails", p =>
            {
                p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@MeterId", meterId);
            });

        /// <summary>
        /// Takes a single from-date and the entity; no end date is sent.
        /// </summary>
        public DataSet DailyProductionReport(DateTime fromDate, int entityId) =>
            GetDataSet("DailyProductionReport", p => { p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// Returns a DataSet, filtered by entity, plant string, heat code and casting name or id.
        /// </summary>
        public DataSet LotCardDetail(int entityId, string plantId, string heatCode, string castingName, Guid castingID) =>
            GetDataSet("LotCardDetail", p =>
            {
                p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@HeatCode", heatCode);
                p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CastingID", castingID);
            });

        /// <summary>
        /// Returns a DataSet for the highest-rejection and no-rejection results over the range.
        /// </summary>
        public DataSet GetHighestRejectionAndNoRejection(int entityId, string plantId, DateTime startDate, DateTime endDate) =>
            GetDataSet("GetHighestRejectionAndNoRejection", p =>
            {
                p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@StartDate", startDate);
                p.AddWithValue("@EndDate", endDate);
            });

        /// <summary>
        /// Entity and plant only; no date range is sent.
        /// </summary>
        public DataTable GetMonthWiseLoss(int entityId, string plantId) =>
            GetDataTable("GetMonthWiseLoss", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// purchaseItemId is a Guid and workCenterId an int, both sent with the date range and
        /// plant string.
        /// </summary>
        public DataTable OEEReport(DateTime fromDate, DateTime toDate, string plantIdString, int entityId, Guid purchaseItemId, int workCenterId) =>
            GetDataTable("OEEReport", p =>
            {
                p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate); p.AddWithValue("@PlantIdString", plantIdString);
                p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@WorkCenterId", workCenterId);
            });

        public DataTable GetChemicalAnalysisReport(DateTime startDate, DateTime endDate, bool all, Guid castingId, Guid customerId, string castingName, int metalId, int heatNo, int entityId, string plantIdString, bool heatPropertyreport) =>
            GetDataTable("GetChemicalAnalysisReport", p =>
            {
                p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsAll", all);
                p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingName", castingName);
                p.AddWithValue("@MetalId", metalId); p.AddWithValue("@HeatNo", heatNo); p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantIdString", plantIdString); p.AddWithValue("@HeatPropertyreport", heatPropertyreport);
            });

        /// <summary>
        /// Takes the same ten filters as the chemical report without its extra switch, and returns
        /// a DataSet.
        /// </summary>
        public DataSet GetMicroAnalysisReport(DateTime startDate, DateTime endDate, bool all, Guid castingId, Guid customerId, string castingName, int metalId, int heatNo, int entityId, string plantIdString) =>
            GetDataSet("GetMicroAnalysisReport", p =>
            {
                p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsAll", all);
                p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingName", castingName);
                p.AddWithValue("@MetalId", metalId); p.AddWithValue("@HeatNo", heatNo); p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantIdString", plantIdString);
            });

        /// <summary>
        /// Same ten filters as the micro report, but returns a single DataTable.
        /// </summary>
        public DataTable GetMechanicalAnalysisReport(DateTime startDate, DateTime endDate, bool all, Guid castingId, Guid customerId, string castingName, int metalId, int heatNo, int entityId, string plantIdString) =>
            GetDataTable("GetMechanicalAnalysisReport", p =>
            {
                p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsAll", all);
                p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingName", castingName);
                p.AddWithValue("@MetalId", metalId); p.AddWithValue("@HeatNo", heatNo); p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantIdString", plantIdString);
            });

        /// <summary>
        /// batchId and heatCodeId are strings here, unlike the numeric batch ids elsewhere. A
        /// to-date is also sent.
        /// </summary>
        public DataTable GetDateWiseProcessDetail(DateTime processDate, Guid processId, Guid castingId, string castingName, int entityId, string plantId, bool isOrderWise, string batchId, DateTime toProcessDate, string heatCodeId) =>
            GetDataTable("GetDateWiseProcessDetail", p =>
            {
                p.AddWithValue("@ProcessDate", processDate); p.AddWithValue("@ProcessId", processId); p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@CastingName", castingName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@IsOrderWise", isOrderWise); p.AddWithValue("@BatchId", batchId); p.AddWithValue("@ToProcessDate", toProcessDate);
                p.AddWithValue("@HeatCodeId", heatCodeId);
            });

        public Task<double> GetMultiplicationFactorofHeat(GetMachineShopEntry obj) =>
            Task.FromResult(Convert.ToDouble(ExecuteScalar("GetMultiplicationFactorofHeat", p => { p.AddWithValue("@EntityId", obj.EntityID); p.AddWithValue("@PlantId", obj.PlantId); }) ?? 0));

        /// <summary>
        /// Same five parameters as GetConsumptionItemNameCode, taken from the entry object's
        /// Casting_ID, Metal_ID and Process_ID.
        /// </summary>
        public Task<DataTable> GetConsumptionItemList(GetMachineShopEntry obj) =>
            Task.FromResult(GetDataTable("GetConsumptionItemList", p =>
            {
                p.AddWithValue("@CastingId", obj.Casting_ID); p.AddWithValue("@MetalId", obj.Metal_ID); p.AddWithValue("@ProcessId", obj.Process_ID);
                p.AddWithValue("@EntityId", obj.EntityID); p.AddWithValue("@PlantId", obj.PlantId);
            }));

        /// <summary>
        /// Mirror of GetConsumptionItemList with identical parameters and a different routine.
        /// </summary>
        public Task<DataTable> GetConsumptionItemNameCode(GetMachineShopEntry obj) =>
            Task.FromResult(GetDataTable("GetConsumptionItemNameCode", p =>
            {
                p.AddWithValue("@CastingId", obj.Casting_ID); p.AddWithValue("@MetalId", obj.Metal_ID); p.AddWithValue("@ProcessId", obj.Process_ID);
                p.AddWithValue("@EntityId", obj.EntityID); p.AddWithValue("@PlantId", obj.PlantId);
            }));

        /// <summary>
        /// The plant is a string here, sent with the process id and the heat code.
        /// </summary>
        public Task<DataTable> GetheatNoFromHeatCode(int entityId, string plantId, Guid processID, string heatCode) =>
            Task.FromResult(GetDataTable("GetheatNoFromHeatCode", p =>
            {
                p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@ProcessID", processID);
                p.AddWithValue("@HeatCode", heatCode);
            }));

        /// <summary>
        /// Only the process-perform id is read from the request context.
        /// </summary>
        public Task<DataTable> GetProcessPerformEditData(MachineShopRequestContext obj) =>
            Task.FromResult(GetDataTable("GetProcessPerformEditData", p => p.AddWithValue("@ProcessPerformID", obj.ProcessPerformID)));

        /// <summary>The machine-shop entry's own values, as the insert and the update pass them.</summary>
        internal static void AddMachineShopEntry(MySqlParameterCollection p, GetMachineShopEntry obj)
        {
            // Several property names differ from their parameter names: Casting_ID goes to
            // @CastingId, Process_ID to @ProcessId, and Metal_ID to @MetalId.
            p.AddWithValue("@MSProcessPerformID", obj.MSProcessPerformID); p.AddWithValue("@PartId", obj.PartId); p.AddWithValue("@CastingId", obj.Casting_ID);
            p.AddWithValue("@ProcessId", obj.Process_ID); p.AddWithValue("@ProcessFrom", obj.ProcessFrom); p.AddWithValue("@MetalId", obj.Metal_ID);
            // Transfer_Qty goes to @TransferQty, and ProcessTransfer_Date and
            // ProcessTransfer_EndDate go to @ProcessTransferDate and @ProcessTransferEndDate.
            p.AddWithValue("@TransferQty", obj.Transfer_Qty); p.AddWithValue("@ProcessTransferDate", obj.ProcessTransfer_Date); p.AddWithValue("@ProcessTransferEndDate", obj.ProcessTransfer_EndDate);
            p.AddWithValue("@StartTime", obj.StartTime); p.AddWithValue("@EndTime", obj.EndTime); p.AddWithValue("@SetupStartTime", obj.SetupStartTime);
            // The setup times and IsSetupNotRequired are all sent, whatever the flag's value.
            p.AddWithValue("@SetupEndTime", obj.SetupEndTime); p.AddWithValue("@IsSetupNotRequired", obj.IsSetupNotRequired); p.AddWithValue("@Weight", obj.Weight);
            p.AddWithValue("@ContractorID", obj.ContractorID); p.AddWithValue("@UserID", obj.UserID); p.AddWithValue("@EntityID", obj.EntityID);
            // ConvertToPartId is passed as stored on the entry.
            p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@MachineId", obj.MachineId); p.AddWithValue("@ConvertToPartId", obj.ConvertToPartId);
            // LastFewEntriesForWt, ShiftId and Remarks close the 24 shared fields.
            p.AddWithValue("@LastFewEntriesForWt", obj.LastFewEntriesForWt); p.AddWithValue("@ShiftId", obj.ShiftId); p.AddWithValue("@Remarks", obj.Remarks);
        }
    }
}

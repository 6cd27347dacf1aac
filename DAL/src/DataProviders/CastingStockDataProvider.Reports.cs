/*
 * Builds casting stock and inventory reports by passing each method's arguments, one parameter
 * each under a matching name, to a named report procedure. Reports that come back as several
 * tables return a DataSet, and the rest return a single DataTable. Only
 * GetCastingTransectionReport is wrapped in a completed Task. Many signatures put several Guid,
 * int, bool or string arguments side by side, so a positional caller can swap two of the same type
 * without a compile error.
 */
using System;
using System.Data;
using System.Threading.Tasks;

namespace DAL
{
    public partial class CastingStockDataProvider
    {
        /// <summary>
        /// The date range is sent exactly as given; startDate and endDate keep their time parts,
        /// since nothing here truncates them.
        /// </summary>
        public Task<DataSet> GetCastingTransectionReport(Guid castingId, int metalId, DateTime startDate, DateTime endDate, bool isTransection) =>
            Task.FromResult(GetDataSet("GetCastingTransectionReport", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsTransection", isTransection); }));

        /// <summary>
        /// castingId, customerId and customerOrderId are all Guid values, and active,
        /// isProductionDate and isUOM are three adjacent bools, so argument order matters.
        /// </summary>
        public DataTable GetCustomerWiseStockBreakup(DateTime startDate, DateTime endDate, Guid castingId, string castingName, Guid customerId, Guid customerOrderId, bool active, bool isProductionDate, bool isUOM, int entityId, string plantId) =>
            GetDataTable("GetCustomerWiseStockBreakup", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CustomerOrderId", customerOrderId); p.AddWithValue("@Active", active); p.AddWithValue("@IsProductionDate", isProductionDate); p.AddWithValue("@IsUOM", isUOM); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetCustomerwiseCastingwiseStockBreakup(DateTime startDate, DateTime endDate, Guid castingId, Guid patternId, string castingName, Guid customerId, Guid customerGroupId, int metalId, bool isProductionDate, int entityId, string plantId, int pageType, int plantIdInt, bool orderApprovalRequire) =>
            GetDataTable("GetCustomerwiseCastingwiseStockBreakup", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@PatternId", patternId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CustomerGroupId", customerGroupId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@IsProductionDate", isProductionDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@PageType", pageType); p.AddWithValue("@PlantIdInt", plantIdInt); p.AddWithValue("@OrderApprovalRequire", orderApprovalRequire); });

        public DataTable GetHeatWiseInventory(Guid castingId, int batchId) =>
            GetDataTable("GetHeatWiseInventory", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@BatchId", batchId); });

        /// <summary>
        /// isMachineShopdays is an int, not a bool, and sits beside days; showHeatWise, isKg and
        /// showHeatCodeWise are consecutive bools.
        /// </summary>
        public DataSet GetInventoryReport(Guid castingId, string castingName, Guid customerId, int metalId, int batchId, bool showHeatWise, bool isKg, bool showHeatCodeWise, int entityId, string plantId, string heatCode, int isMachineShopdays, int days, bool iscustomerwise, Guid customerGroupId) =>
            GetDataSet("GetInventoryReport", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@BatchId", batchId); p.AddWithValue("@ShowHeatWise", showHeatWise); p.AddWithValue("@IsKg", isKg); p.AddWithValue("@ShowHeatCodeWise", showHeatCodeWise); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@HeatCode", heatCode); p.AddWithValue("@IsMachineShopdays", isMachineShopdays); p.AddWithValue("@Days", days); p.AddWithValue("@Iscustomerwise", iscustomerwise); p.AddWithValue("@CustomerGroupId", customerGroupId); });

        /// <summary>
        /// Uses a reduced filter set compared with GetInventoryReport: it sends no batch, heat,
        /// unit, day or customer-wise options.
        /// </summary>
        public DataSet GetInventoryReportValueWise(Guid castingId, string castingName, Guid customerId, int metalId, int entityId, string plantId, Guid customerGroupId) =>
            GetDataSet("GetInventoryReportValueWise", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@CustomerGroupId", customerGroupId); });

        /// <summary>
        /// Here customerId comes first, before the dates, and no entity or plant filter is sent.
        /// </summary>
        public DataTable GetStockTransferBreakUp(Guid customerId, DateTime startDate, DateTime endDate) =>
            GetDataTable("GetStockTransferBreakUp", p => { p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); });

        /// <summary>
        /// This is the only report here filtered by a process; ispendingcost is sent as the final
        /// flag.
        /// </summary>
        public DataTable GetWipProcessCost(Guid castingId, string castingName, int entityId, Guid processId, int metalId, bool ispendingcost) =>
            GetDataTable("GetWipProcessCost", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ProcessId", processId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@Ispendingcost", ispendingcost); });
    }
}

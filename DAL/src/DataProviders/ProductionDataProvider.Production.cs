/*
 * Production, rejection and time-study queries. Each method sends its filters to a named routine
 * and returns a DataTable, or a DataSet when the routine yields more than one table. Two private
 * helpers hold the parameter lists that several methods share. AddRejectionFilters maps a
 * RejectionRequestContext for four rejection reports, and the sand-type report adds two more
 * values. AddMonthWise serves both month-wise forms, which call one routine and differ only in
 * @IsMachining. Fetch_TimeDuration chooses which id to send as the casting.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class ProductionDataProvider
    {
        /// <summary>Per batch and casting: the castings produced and the charge material the batch consumed.</summary>
        public Task<DataTable> GetMaterialProductionConsumptionReport(MaterialProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetMaterialProductionConsumptionReport", p =>
            {
                // The query runs synchronously inside Task.FromResult, so the task returned is
                // already complete.
                p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@DateFrom", obj.DateFrom);
                p.AddWithValue("@DateTo", obj.DateTo); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
            }));

        /// <summary>
        /// Uses only the shared rejection filters, with no report-specific extras.
        /// </summary>
        public DataTable GetRejectionWithOnHoldReasonReport(RejectionRequestContext obj) => GetDataTable("GetRejectionWithOnHoldReasonReport", p => AddRejectionFilters(p, obj));

        /// <summary>Tables: [0] rejection by process, [1] by process and reason.</summary>
        public DataSet GetProcessWiseRejectionReport(RejectionRequestContext obj) => GetDataSet("GetProcessWiseRejectionReport", p => AddRejectionFilters(p, obj));

        /// <summary>
        /// Same filter set as the on-hold and process-wise reports, so a change to
        /// AddRejectionFilters changes all of them.
        /// </summary>
        public DataTable GetItemWiseRejectionReport(RejectionRequestContext obj) => GetDataTable("GetItemWiseRejectionReport", p => AddRejectionFilters(p, obj));

        /// <summary>Tables: [0] rejection by pattern and sand type, [1] by pattern and reason.</summary>
        public DataSet GetSandTypeWiseReport(RejectionRequestContext obj) =>
            GetDataSet("GetSandTypeWiseReport", p => { AddRejectionFilters(p, obj); p.AddWithValue("@SandTypeId", obj.SandTypeId); p.AddWithValue("@PatternId", obj.PatternId); });

        /// <summary>
        /// Sends only the entity id; none of the rejection filters apply.
        /// </summary>
        public DataTable GetAllRejectionReport(int entityId) => GetDataTable("GetAllRejectionReport", p => p.AddWithValue("@EntityId", entityId));

        /// <summary>Tables: [0] month-wise production, rejection and percentage, [1] month-wise rejection by reason (in-house rejections).</summary>
        public DataSet GetMonthWiseInhouseRejectionAndReasonReport(DateTime startDate, DateTime endDate, Guid castingId, int metalId, string metalGroup, bool isProductionDate,
            int entityId, int batchId, string heatCode, string plantId, Guid componentId) =>
            GetDataSet("GetMonthWiseRejectionAndReasonReport", p => AddMonthWise(p, startDate, endDate, castingId, metalId, metalGroup, isProductionDate, entityId, batchId, heatCode, plantId, componentId, false));

        /// <summary>As the in-house form, for rejections booked in machining.</summary>
        public DataSet GetMonthWiseMachiningRejectionAndReasonReport(DateTime startDate, DateTime endDate, Guid castingId, int metalId, string metalGroup, bool isProductionDate,
            int entityId, int batchId, string heatCode, string plantId, Guid componentId) =>
            GetDataSet("GetMonthWiseRejectionAndReasonReport", p => AddMonthWise(p, startDate, endDate, castingId, metalId, metalGroup, isProductionDate, entityId, batchId, heatCode, plantId, componentId, true));

        /// <summary>Core rejections (rejection entries booked on the core page), row-wise or summed per casting.</summary>
        public DataTable CoreRejReport(Guid machineId, Guid castingId, string castingName, DateTime fromDate, DateTime toDate, string plantIdString, int entityId,
            bool shellFlag, bool isUsedForProduction, bool isSummary) =>
            GetDataTable("CoreRejReport", p =>
            {
                // The plant id string goes to @PlantId here, while the machining reports send the
                // same kind of string as @PlantIdString.
                p.AddWithValue("@MachineId", machineId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@FromDate", fromDate);
                p.AddWithValue("@ToDate", toDate); p.AddWithValue("@PlantId", plantIdString); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ShellFlag", shellFlag);
                // The three booleans are passed unchanged; isSummary selects between row-wise and
                // summed output.
                p.AddWithValue("@IsUsedForProduction", isUsedForProduction); p.AddWithValue("@IsSummary", isSummary);
            });

        /// <summary>Rejections booked on castings back from job work, per casting.</summary>
        public DataTable GetJobWorkRejectionItemWise(DateTime startDate, DateTime endDate, Guid castingId, string castingName, Guid customerId, int metalId, long jobId, int entityId, string plantId) =>
            GetDataTable("GetJobWorkRejectionItemWise", p =>
            {
                // The dates go as @StartDate and @EndDate, and jobId is a long.
                p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName);
                p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@JobId", jobId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId);
            });

        /// <summary>
        /// Shared by both month-wise reports, which pass identical arguments. Only isMachining
        /// differs: false for in-house, true for machining. Both then call the same routine.
        /// </summary>
        private static void AddMonthWise(MySqlParameterCollection p, DateTime startDate, DateTime endDate, Guid castingId, int metalId, string metalGroup, bool isProductionDate,
            int entityId, int batchId, string heatCode, string plantId, Guid componentId, bool isMachining)
        {
            p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId);
            // metalGroup (a string) and metalId (an int) are both sent, so the routine receives
            // both metal filters.
            p.AddWithValue("@MetalGroup", metalGroup); p.AddWithValue("@IsProductionDate", isProductionDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@BatchId", batchId);
            p.AddWithValue("@HeatCode", heatCode); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@ComponentId", componentId); p.AddWithValue("@IsMachining", isMachining);
        }

        /// <summary>
        /// The common parameter block for the rejection reports. It is static and writes only into
        /// the collection it is given.
        /// </summary>
        private static void AddRejectionFilters(MySqlParameterCollection p, RejectionRequestContext obj)
        {
            p.AddWithValue("@CustomerId", obj.CustomerId); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@CastingName", obj.CastingName);
            p.AddWithValue("@Furnace", obj.Furnace); p.AddWithValue("@Shift", obj.Shift); p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@EmployeeId", obj.EmployeeId);
            // The range is chosen by IsProductionDate. For example, with true and production dates
            // 1 to 31, those go to @DateFrom/@DateTo and the rejection dates are ignored.
            // @IsProductionDate is also sent, so the routine knows which kind of date the range
            // holds.
            p.AddWithValue("@IsProductionDate", obj.IsProductionDate); p.AddWithValue("@DateFrom", obj.IsProductionDate ? obj.ProductionDateFrom : obj.RejectionDateFrom);
            p.AddWithValue("@DateTo", obj.IsProductionDate ? obj.ProductionDateTo : obj.RejectionDateTo); p.AddWithValue("@EntityId", obj.EntityId);
            // PlantidString is sent as @PlantId.
            p.AddWithValue("@PlantId", obj.PlantidString); p.AddWithValue("@MetalType", obj.MetalType); p.AddWithValue("@ComponentId", obj.ComponentId);
            // The @isInhouse parameter name is lowercase and must match the routine's parameter
            // exactly.
            p.AddWithValue("@HeatCode", obj.HeatCode); p.AddWithValue("@BatchId", obj.BatchId); p.AddWithValue("@isInhouse", obj.isInhouse);
        }

        /// <summary>Castings on open customer orders, to plan production.</summary>
        public DataTable GetPlanningCasting(int entityId, string plantId) =>
            GetDataTable("GetPlanningCasting", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>Standard setup, processing and loading times of the casting's process (on the machine when one is set for it).</summary>
        public DataTable Fetch_TimeDuration(Guid castingId, long metalId, Guid processId, Guid machineId, Guid convertToPartId) =>
            GetDataTable("Fetch_TimeDuration", p =>
            {
                // When a converted-to part is set, its id replaces the casting id. For example, if
                // casting A is being converted to part B, the times are looked up for B. An empty
                // Guid falls back to castingId.
                p.AddWithValue("@CastingId", convertToPartId != Guid.Empty ? convertToPartId : castingId); p.AddWithValue("@MetalId", metalId);
                // machineId is always sent, including when it is empty.
                p.AddWithValue("@ProcessId", processId); p.AddWithValue("@MachineId", machineId);
            });

    }
}

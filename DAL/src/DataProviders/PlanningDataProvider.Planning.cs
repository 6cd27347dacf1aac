/*
 * Planning reads and saves for daily mold plans, planning reasons and casting schedules. Each
 * method calls DataProviderBase with a procedure name and a callback that fills that procedure's
 * parameters. Three private helpers build the shared parameter sets: Day for single-date plan
 * reads, Range for date-range reads and Reason for reason checks and edits. Procedures that take
 * the same keys therefore get them under the same names. Task-returning methods run their query
 * synchronously and wrap the finished result with Task.FromResult, so the caller waits for the
 * database before it gets the task.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Dal.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class PlanningDataProvider
    {
        /// <summary>Table 0: the day's mold plan rows; table 1: their totals per mold line.</summary>
        public DataSet GetMoldSheetDataForDailyMoldPlan(PlanningRequestContext obj) => GetDataSet("GetMoldSheetDataForDailyMoldPlan", p => Day(p, obj));

        /// <summary>
        /// Sends the same Day keys as the mold sheet read, so the sleeve and riser needs match that
        /// day's plan rows.
        /// </summary>
        public DataTable GetSleeveAndRiserReqForDailyMoldPlan(PlanningRequestContext obj) => GetDataTable("GetSleeveAndRiserReqForDailyMoldPlan", p => Day(p, obj));

        public DataTable GetMoldCorePlanningReportDetails(PlanningRequestContext obj) => GetDataTable("GetMoldCorePlanningReportDetails", p => Range(p, obj));

        /// <summary>Table 0: the plans of the range; table 1: their rows.</summary>
        public DataSet DailyPlanningDetails(PlanningRequestContext obj) => GetDataSet("DailyPlanningDetails", p => Range(p, obj));

        /// <summary>
        /// Convert.ToInt32 turns a null scalar into 0, but a DBNull value makes it throw
        /// InvalidCastException.
        /// </summary>
        public Task<int> CheckPlanningUsed(PlanningRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckPlanningUsed", p => p.AddWithValue("@PlanMasterId", obj.PLANMASTERID))));

        public Task<DataTable> GetPlanningDetailAsync(PlanningRequestContext obj) =>
            Task.FromResult(GetDataTable("GetPlanningDetail", p => p.AddWithValue("@PlanMasterId", obj.PLANMASTERID)));

        public Task<DataTable> FetchProductionBatchno(PlanningRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchPlanningProductionBatchno", p => Range(p, obj)));

        public Task<DataTable> SearchPlanningReasons(PlanningRequestContext obj) =>
            Task.FromResult(GetDataTable("SearchPlanningReasons", p => { p.AddWithValue("@EntityId", obj.ENTITYID); p.AddWithValue("@SearchText", obj.SEARCHTEXT); }));

        /// <summary>
        /// Sends the same three keys through Reason as UpdatePlanningReason does, so the duplicate
        /// check sees the values the update would save.
        /// </summary>
        public Task<DataTable> CheckDuplicatePlanningReason(PlanningRequestContext obj) =>
            Task.FromResult(GetDataTable("CheckDuplicatePlanningReason", p => Reason(p, obj)));

        public Task<int> InsertPlanningReason(PlanningRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("InsertPlanningReason", p => { p.AddWithValue("@EntityId", obj.ENTITYID); p.AddWithValue("@ReasonName", obj.REASONNAME); p.AddWithValue("@UserId", obj.USERID); }));

        public Task<int> UpdatePlanningReason(PlanningRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdatePlanningReason", p => { Reason(p, obj); p.AddWithValue("@UserId", obj.USERID); }));

        public Task<int> DeletePlanningReason(PlanningRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeletePlanningReason", p => { p.AddWithValue("@PlanningReasonId", obj.PLANNINGREASONID); p.AddWithValue("@UserId", obj.USERID); }));

        /// <summary>
        /// Parameter set shared by CheckDuplicatePlanningReason and UpdatePlanningReason, so a key
        /// added here reaches both procedures.
        /// </summary>
        private static void Reason(MySqlParameterCollection p, PlanningRequestContext obj)
        {
            p.AddWithValue("@EntityId", obj.ENTITYID);
            p.AddWithValue("@PlanningReasonId", obj.PLANNINGREASONID);
            p.AddWithValue("@ReasonName", obj.REASONNAME);
        }

        /// <summary>
        /// Single-date keys used by the mold sheet and the sleeve and riser reads for one plan day.
        /// </summary>
        private static void Day(MySqlParameterCollection p, PlanningRequestContext obj)
        {
            p.AddWithValue("@EntityId", obj.ENTITYID);
            p.AddWithValue("@PlantId", obj.PLANTID);
            p.AddWithValue("@PlanDate", obj.PLANDATE);
        }

        private static void Range(MySqlParameterCollection p, PlanningRequestContext obj)
        {
            p.AddWithValue("@EntityId", obj.ENTITYID);
            p.AddWithValue("@PlantId", obj.PLANTID);
            p.AddWithValue("@FromDate", obj.FROMDATE);
            p.AddWithValue("@ToDate", obj.TODATE);
            p.AddWithValue("@PlanType", obj.PLAN_TYPE);
        }

        /// <summary>
        /// Saves a casting's schedule header and replaces its process rows (ProcessRows: JSON array of
        /// RProcessId, BatchQty, SrNo, ProcessTimeDays, ProcessTimeHours); returns the header id.
        /// </summary>
        public int InsertCastingSchedulingConfig(long castingSchedulingMstId, Guid castingId, long metalId, int batchQty, Guid moldLineId, Guid patternId,
            long entityId, long userId, string processRows) =>
            Convert.ToInt32(ExecuteScalar("InsertCastingSchedulingConfig", p =>
            {
                // processRows is sent unchanged, so the caller must already have serialised the
                // JSON array described above. The scalar is narrowed to int even though the
                // incoming header id is a long.
                p.AddWithValue("@CastingSchedulingMstId", castingSchedulingMstId);
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@BatchQty", batchQty);
                p.AddWithValue("@MoldLineId", moldLineId);
                p.AddWithValue("@PatternId", patternId);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@UserId", userId);
                p.AddWithValue("@ProcessRows", processRows);
            }));

        /// <summary>
        /// The casting's routed process steps: its saved schedule where there is one, else its
        /// route card.
        /// </summary>
        public Task<IEnumerable<T>> FetchCastingRouteCardDetails<T>(Guid castingId, long metalId, long entityId) =>
            GetListAsync<T>("FetchCastingRouteCardDetails", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@EntityId", entityId); });
    }
}

/*
 * Binds casting production-process arguments to named database commands. It covers stock lookups,
 * heat-wise entries, next-process names, a contractor stock breakup, and the insert and update of
 * an in-house process entry. Each method builds its parameters in a lambda and hands it to a
 * base-class helper with the command name. The insert and the update share AddInhouseProcess for
 * the entry's own fields and differ only in the extra flags and rows each adds, so a field added
 * there reaches both commands.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models;
using MySqlConnector;

namespace DAL
{
    public partial class CastingDataProvider
    {
        /// <summary>
        /// Keeps only the first row of the list. When the list is empty the result is default(T),
        /// which is null for a class type and zero for a numeric one, so callers must check before
        /// using it.
        /// </summary>
        public async Task<T> GetPrevProcessWiseStockCountAsync<T>(Guid castingId, long metalId, Guid prevProcess) =>
            (await GetListAsync<T>("GetPrevProcessWiseStockCount", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@PrevProcess", prevProcess); })).FirstOrDefault();

        /// <summary>
        /// Passes all twelve arguments straight through with no checks. The list format inside the
        /// prevProcessIDs and plantID strings is whatever the caller builds. The task from
        /// GetListAsync is returned as is, with no await in this method.
        /// </summary>
        public Task<IEnumerable<T>> GetHeatWiseEntryByProcessAsync<T>(Guid castingId, long metalID, Guid processId, string prevProcessIDs, long transferQty, bool isCastCodeEnable, int invMethod, bool orderWisePouring, int isCastingDim, Guid customerOrderId, int entityID, string plantID) =>
            GetListAsync<T>("GetHeatWiseEntryByProcess", p =>
            {
                p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalID", metalID); p.AddWithValue("@ProcessId", processId);
                p.AddWithValue("@PrevProcessIDs", prevProcessIDs); p.AddWithValue("@TransferQty", transferQty); p.AddWithValue("@IsCastCodeEnable", isCastCodeEnable);
                p.AddWithValue("@InvMethod", invMethod); p.AddWithValue("@OrderWisePouring", orderWisePouring); p.AddWithValue("@IsCastingDim", isCastingDim);
                p.AddWithValue("@CustomerOrderId", customerOrderId); p.AddWithValue("@EntityID", entityID); p.AddWithValue("@PlantID", plantID);
            });

        /// <summary>
        /// ExecuteNonQuery runs synchronously inside this call, and its count is wrapped in an
        /// already completed task. Awaiting it therefore does not free the thread during the
        /// database work.
        /// </summary>
        public Task<int> InsertInhouseProcessPerformAsync(InsertInhouseProcess objInsertInHouseProcess, string xmlBatch, string xmlTime, string xMLConsumption, bool orderWisePouring, bool isConsumptionMethod, bool isInwardBatchWise, bool isProcessInspection, bool isProcessTransferModule, int pageType, int isInspectionSeq, bool inspAgainstFinalRej) =>
            Task.FromResult(ExecuteNonQuery("InsertInhouseProcessPerform", p =>
            {
                // Binds the entry fields first, then the three row sets. The batch and time XML
                // strings go through XmlRows.ToJson, each with its own table name, and the
                // consumption XML goes through ConsumptionBatchRows. The raw strings are never
                // bound.
                AddInhouseProcess(p, objInsertInHouseProcess); p.AddWithValue("@BatchRows", XmlRows.ToJson(xmlBatch, "BatchTable")); p.AddWithValue("@TimeRows", XmlRows.ToJson(xmlTime, "XMLMaintenance"));
                p.AddWithValue("@ConsumptionRows", XmlRows.ConsumptionBatchRows(xMLConsumption)); p.AddWithValue("@OrderWisePouring", orderWisePouring); p.AddWithValue("@IsConsumptionMethod", isConsumptionMethod);
                p.AddWithValue("@IsInwardBatchWise", isInwardBatchWise); p.AddWithValue("@IsProcessInspection", isProcessInspection); p.AddWithValue("@IsProcessTransferModule", isProcessTransferModule);
                p.AddWithValue("@PageType", pageType); p.AddWithValue("@IsInspectionSeq", isInspectionSeq); p.AddWithValue("@InspAgainstFinalRej", inspAgainstFinalRej);
            }));

        /// <summary>
        /// Returns the DataTable directly and runs synchronously, unlike the Task-returning lookups
        /// around it.
        /// </summary>
        public DataTable FetchNextPocessName(Guid castingId, long metalId, Guid processId, long menuId) =>
            GetDataTable("FetchNextPocessName", p =>
            {
                p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@ProcessId", processId);
                p.AddWithValue("@MenuId", menuId);
            });

        /// <summary>
        /// As with the previous-process stock lookup, an empty result yields default(T).
        /// </summary>
        public async Task<T> FetchCastingGradeProcessStockAsync<T>(Guid castingId, long metalId, Guid processId) =>
            (await GetListAsync<T>("FetchCastingGradeProcessStock", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@ProcessId", processId); })).FirstOrDefault();

        /// <summary>
        /// Returns a DataSet rather than a single table, so the command may yield several result
        /// sets. Both a casting ID and a casting name are sent.
        /// </summary>
        public DataSet ContractorwiseCastingStockBreakup(Guid castingID, string castingName, Guid customerID, Guid contractMasterId, int contractorId, DateTime startDate, DateTime endDate, int entityID, string plantId, bool isDayWise, Guid componentID) =>
            GetDataSet("ContractorwiseCastingStockBreakup", p =>
            {
                p.AddWithValue("@CastingID", castingID); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerID", customerID);
                p.AddWithValue("@ContractMasterId", contractMasterId); p.AddWithValue("@ContractorId", contractorId); p.AddWithValue("@StartDate", startDate);
                p.AddWithValue("@EndDate", endDate); p.AddWithValue("@EntityID", entityID); p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@IsDayWise", isDayWise); p.AddWithValue("@ComponentID", componentID);
            });

        /// <summary>
        /// Binds the same entry fields as the insert, plus ProcessPerformID. It sends no batch
        /// rows, no order-wise pouring, and none of the inspection, transfer-module or page flags.
        /// </summary>
        public Task<int> updateInhouseProcessPerformAsync(InsertInhouseProcess objInsertInHouseProcess, string xmlTime, string xMLConsumption, bool isConsumptionMethod, bool isInwardBatchWise, Guid processPerformID) =>
            Task.FromResult(ExecuteNonQuery("updateInhouseProcessPerform", p =>
            {
                AddInhouseProcess(p, objInsertInHouseProcess); p.AddWithValue("@TimeRows", XmlRows.ToJson(xmlTime, "XMLMaintenance")); p.AddWithValue("@ConsumptionRows", XmlRows.ConsumptionBatchRows(xMLConsumption));
                p.AddWithValue("@IsConsumptionMethod", isConsumptionMethod); p.AddWithValue("@IsInwardBatchWise", isInwardBatchWise); p.AddWithValue("@ProcessPerformID", processPerformID);
            }));

        /// <summary>The in-house process entry's own values, as the insert and the update pass them.</summary>
        private static void AddInhouseProcess(MySqlParameterCollection p, InsertInhouseProcess obj)
        {
            // Reads obj's members with no null check, so a null obj throws NullReferenceException
            // when the parameter lambda runs.
            p.AddWithValue("@MenuId", obj.MenuId); p.AddWithValue("@PartId", obj.PartId); p.AddWithValue("@PrevProcess", obj.PrevProcess);
            p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@CastingID", obj.CastingID); p.AddWithValue("@MetalID", obj.MetalID);
            // The model names differ from the parameter names: ProcessTransfer_Date binds as
            // @ProcessTransferDate, ProcessTransfer_End_Date as @ProcessTransferEndDate, and
            // Convert_PartID as @ConvertPartID. A rename must change both sides.
            p.AddWithValue("@TransferQty", obj.TransferQty); p.AddWithValue("@ProcessTransferDate", obj.ProcessTransfer_Date); p.AddWithValue("@ProcessTransferEndDate", obj.ProcessTransfer_End_Date);
            p.AddWithValue("@StartTime", obj.StartTime); p.AddWithValue("@EndTime", obj.EndTime); p.AddWithValue("@Weight", obj.Weight);
            p.AddWithValue("@ContractorID", obj.ContractorID); p.AddWithValue("@UserID", obj.UserID); p.AddWithValue("@EntityID", obj.EntityID);
            p.AddWithValue("@MachineId", obj.MachineId); p.AddWithValue("@ConvertPartID", obj.Convert_PartID); p.AddWithValue("@ProcessFrom", obj.ProcessFrom);
            p.AddWithValue("@ShiftId", obj.ShiftId); p.AddWithValue("@Toollifeflg", obj.Toollifeflg); p.AddWithValue("@DieID", obj.DieID);
            p.AddWithValue("@NoOfShots", obj.NoOfShots); p.AddWithValue("@TargetQty", obj.TargetQty); p.AddWithValue("@PageName", obj.PageName);
            p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@ProcessRemarks", obj.ProcessRemarks);
        }
    }
}

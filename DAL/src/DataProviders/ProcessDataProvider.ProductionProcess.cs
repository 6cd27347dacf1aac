/*
 * Process lookups for the transfer and process-perform screens, plus two writes that record a
 * stock transfer and a heat-wise in-house process entry. Each method passes a routine name and a
 * callback to the shared helpers, and the callback adds one named parameter per argument, in
 * argument order. Lookups return a DataTable, or typed rows for GetProcessAsync. The two writes
 * return ExecuteNonQuery's count inside an already-completed task, because the call runs before
 * the task is built. Batch-detail tables are sent as one JSON text parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace DAL
{
    public partial class ProcessDataProvider
    {
        /// <summary>
        /// The routine name string must match the database exactly as written. The three filters
        /// are passed through without conversion.
        /// </summary>
        public DataTable FetchPocessNameInhouseOrMachineShop(bool isMachineShop, int cycleId, int machineShopType) =>
            GetDataTable("FetchPocessNameInhouseOrMachineShop", p =>
            {
                p.AddWithValue("@IsMachineShop", isMachineShop); p.AddWithValue("@CycleId", cycleId); p.AddWithValue("@MachineShopType", machineShopType);
            });

        /// <summary>
        /// The transfer date and times arrive as strings and are passed unparsed, so their format
        /// is whatever the caller built. Because of Task.FromResult, the call finishes before the
        /// task is returned.
        /// </summary>
        public Task<int> ProcessStockTransferAsync(Guid castingID, Guid partId, long metalID, Guid transferFromProcessID, Guid transferToProcessID, int transferQty, string processTransferDate, string transferStartTime, string transferEndTime, long userId, long entityID, long contractorID, DataTable lstBatchDetails) =>
            Task.FromResult(ExecuteNonQuery("ProcessStockTransfer", p =>
            {
                p.AddWithValue("@CastingID", castingID); p.AddWithValue("@PartId", partId); p.AddWithValue("@MetalID", metalID);
                p.AddWithValue("@TransferFromProcessID", transferFromProcessID); p.AddWithValue("@TransferToProcessID", transferToProcessID); p.AddWithValue("@TransferQty", transferQty);
                p.AddWithValue("@ProcessTransferDate", processTransferDate); p.AddWithValue("@TransferStartTime", transferStartTime); p.AddWithValue("@TransferEndTime", transferEndTime);
                p.AddWithValue("@UserId", userId); p.AddWithValue("@EntityID", entityID); p.AddWithValue("@ContractorID", contractorID);
                // Newtonsoft writes a DataTable as a JSON array with one object per row, keyed by
                // column name. The grid's column names are therefore the keys the routine reads,
                // and renaming a column changes that input.
                p.AddWithValue("@LstBatchDetails", JsonConvert.SerializeObject(lstBatchDetails));
            }));

        /// <summary>
        /// Same shape as the stock transfer: string dates and times, batch rows as JSON, and the
        /// affected-row count in a completed task.
        /// </summary>
        public Task<int> InsertInhouseProcessPerformHeatWiseAsync(Guid processID, long contractorID, string processTransferDate, string processTransferEndDate, string startTime, string endTime, long userID, long entityID, bool isCastCodeEnable, Guid machineId, DataTable dgvlstBatchDetails, int plantId, string processRemarks, long shiftId, bool inspAgainstFinalRej) =>
            Task.FromResult(ExecuteNonQuery("InsertInhouseProcessPerformHeatWise", p =>
            {
                p.AddWithValue("@ProcessID", processID); p.AddWithValue("@ContractorID", contractorID); p.AddWithValue("@ProcessTransferDate", processTransferDate);
                p.AddWithValue("@ProcessTransferEndDate", processTransferEndDate); p.AddWithValue("@StartTime", startTime); p.AddWithValue("@EndTime", endTime);
                p.AddWithValue("@UserID", userID); p.AddWithValue("@EntityID", entityID); p.AddWithValue("@IsCastCodeEnable", isCastCodeEnable);
                // The batch grid is serialized the same way as in the transfer, as an array of row
                // objects whose keys are the column names.
                p.AddWithValue("@MachineId", machineId); p.AddWithValue("@DgvlstBatchDetails", JsonConvert.SerializeObject(dgvlstBatchDetails)); p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@ProcessRemarks", processRemarks); p.AddWithValue("@ShiftId", shiftId); p.AddWithValue("@InspAgainstFinalRej", inspAgainstFinalRej);
            }));

        /// <summary>
        /// Rows come back mapped to T by the shared list helper, and only the two flags are sent as
        /// filters.
        /// </summary>
        public Task<IEnumerable<T>> GetProcessAsync<T>(bool isAutoProcess, bool isDefault) =>
            GetListAsync<T>("GetProcessList", p => { p.AddWithValue("@IsAutoProcess", isAutoProcess); p.AddWithValue("@IsDefault", isDefault); });

        /// <summary>
        /// Unlike GetProcessAsync, this adds inspection and forging flags, calls a different
        /// routine and returns an untyped table.
        /// </summary>
        public DataTable GetProcess(bool isAutoProcess, bool isDefault, bool isInspProcess, bool isForging) =>
            GetDataTable("GetProcess", p =>
            {
                p.AddWithValue("@IsAutoProcess", isAutoProcess); p.AddWithValue("@IsDefault", isDefault); p.AddWithValue("@IsInspProcess", isInspProcess);
                p.AddWithValue("@IsForging", isForging);
            });

        /// <summary>
        /// isStockTransReq is an int while autoProcess is a bool; each is sent as its own type
        /// without conversion.
        /// </summary>
        public DataTable FetchToProcessNameAccrdingUser(int userId, bool autoProcess, int isStockTransReq, int cycleID, string userType) =>
            GetDataTable("FetchToProcessNameAccrdingUser", p =>
            {
                p.AddWithValue("@UserId", userId); p.AddWithValue("@AutoProcess", autoProcess); p.AddWithValue("@IsStockTransReq", isStockTransReq);
                p.AddWithValue("@CycleID", cycleID); p.AddWithValue("@UserType", userType);
            });

        /// <summary>
        /// Page code and short code are read from separate routines, both keyed only by the process
        /// id.
        /// </summary>
        public DataTable GetPageCode(Guid processId) =>
            GetDataTable("GetPageCode", p => { p.AddWithValue("@ProcessId", processId); });

        public DataTable GetShortCode(Guid processId) =>
            GetDataTable("GetShortCode", p => { p.AddWithValue("@ProcessId", processId); });
    }
}

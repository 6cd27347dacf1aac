/*
 * Reads metal and route-card process data for a casting from stored procedures.
 * GetMetalWisePrevProcessAsync maps rows to the caller's type asynchronously through GetListAsync,
 * and every other method blocks and returns a DataTable. Each method only fills procedure
 * parameters, so any selection logic lives in the procedures.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace DAL
{
    public partial class MetalDataProvider
    {
        /// <summary>The casting's route-card processes up to the given one (all of them when displayAllProcess).</summary>
        public Task<IEnumerable<T>> GetMetalWisePrevProcessAsync<T>(Guid castingId, long metalId, long userId, long menuId, bool isProcessTransferModule,
            bool isProcessInspection, bool displayAllProcess, bool lockRouteCardProcess, bool orderWisePouring, Guid processId, short plantId, int entityId) =>
            GetListAsync<T>("GetMetalWisePrevProcess", p =>
            {
                // All twelve arguments are passed unchanged, each to the parameter of the same
                // name, and none is checked or defaulted here.
                p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@UserId", userId); p.AddWithValue("@MenuId", menuId);
                p.AddWithValue("@IsProcessTransferModule", isProcessTransferModule); p.AddWithValue("@IsProcessInspection", isProcessInspection);
                p.AddWithValue("@DisplayAllProcess", displayAllProcess); p.AddWithValue("@LockRouteCardProcess", lockRouteCardProcess);
                p.AddWithValue("@OrderWisePouring", orderWisePouring); p.AddWithValue("@ProcessId", processId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@EntityId", entityId);
            });

        /// <summary>
        /// Uses the casting, menu, metal and process ids, with no entity.
        /// </summary>
        public DataTable GetMetalWiseWeight(Guid castingId, long menuId, long metalId, Guid processId) =>
            GetDataTable("GetMetalWiseWeight", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MenuId", menuId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@ProcessId", processId); });

        public DataTable GetMetalWiseCharge(long metalId, int entityId, int showDeleted) =>
            GetDataTable("GetMetalWiseCharge", p => { p.AddWithValue("@MetalId", metalId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ShowDeleted", showDeleted); });

        public DataTable GetMetalWisePrevProcessOnly(Guid castingId, long metalId, long menuId, Guid processId, int pst) =>
            GetDataTable("GetMetalWisePrevProcessOnly", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@MenuId", menuId); p.AddWithValue("@ProcessId", processId); p.AddWithValue("@PST", pst); });

        public DataTable FetchProdPrevMainProcess(Guid castingId, long metalId, long menuId, Guid processId) =>
            GetDataTable("FetchProdPrevMainProcess", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@MenuId", menuId); p.AddWithValue("@ProcessId", processId); });

        public DataTable GetMetalType(int entityId, int showDeleted) =>
            GetDataTable("GetMetalType", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ShowDeleted", showDeleted); });

        /// <summary>
        /// Keyed by batch only, with no entity or plant parameter.
        /// </summary>
        public DataTable GetMetalIDReport(int batchId) => GetDataTable("GetMetalIDReport", p => p.AddWithValue("@BatchId", batchId));
    }
}

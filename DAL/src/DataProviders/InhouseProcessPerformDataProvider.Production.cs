using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    /// <summary>Lookups of the in-house process entry: stock at the casting's process, heats, shifts, reasons and machine bookings.</summary>
    public partial class InhouseProcessPerformDataProvider
    {
        public Task<int> GetCastingGradeprocessStock(InhouseProcessPerformRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetCastingProcessStock", p => AddProcess(p, obj))));

        public async Task<T> GetCastingStockAsync<T>(InhouseProcessPerformRequestContext obj) =>
            (await GetListAsync<T>("GetCastingProcessStock", p => AddProcess(p, obj))).FirstOrDefault();

        /// <summary>Heats of the casting in stock at the process; with the cast code and the order number when asked.</summary>
        public Task<DataTable> GetBatchDetails(InhouseProcessPerformRequestContext obj, int methodFlag, bool isCastCodeEnable, bool printOrderNo) =>
            GetDataTableAsync("GetProcessBatchDetails", p => { AddProcess(p, obj); p.AddWithValue("@MethodFlag", methodFlag); p.AddWithValue("@IsCastCodeEnable", isCastCodeEnable); p.AddWithValue("@PrintOrderNo", printOrderNo); });

        public Task<DataTable> GetRejectionReworkProcess(InhouseProcessPerformRequestContext obj) => GetDataTableAsync("GetRejectionReworkProcess", p => AddProcess(p, obj));

        public Task<DataTable> GetShift(InhouseProcessPerformRequestContext obj) => GetDataTableAsync("GetProcessShift", p => { p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@EntityId", obj.EntityId); });

        public async Task<T> GetCastingProcessWeight<T>(InhouseProcessPerformRequestContext obj) =>
            (await GetListAsync<T>("GetCastingProcessWeight", p => AddProcess(p, obj))).FirstOrDefault();

        public Task<DataTable> GetRouteCardEarlierProcessDefaultInspection(InhouseProcessPerformRequestContext obj) => GetDataTableAsync("GetRouteCardEarlierProcessDefaultInspection", p => AddProcess(p, obj));

        public Task<DataTable> GetAllCastingDetailsForSelectedProcessAndHeat(InhouseProcessPerformRequestContext obj, bool printOrderNo, int methodFlag) =>
            GetDataTableAsync("GetAllCastingDetailsForSelectedProcessAndHeat", p => { AddProcess(p, obj); p.AddWithValue("@PrintOrderNo", printOrderNo); p.AddWithValue("@MethodFlag", methodFlag); });

        public Task<DataTable> GetShiftStartEndTime(InhouseProcessPerformRequestContext obj) => GetDataTableAsync("GetShiftStartEndTime", p => p.AddWithValue("@ShiftId", obj.ShiftId));

        public Task<DataTable> GetDrawingNo(InhouseProcessPerformRequestContext obj) => GetDataTableAsync("GetProcessDrawingNo", p => AddProcess(p, obj));

        /// <summary>Reasons of the entity for the process; the four flags pick rejection (1), rework (1) and the machine-shop (1) or foundry (2) kind, 2 meaning any.</summary>
        public Task<DataTable> GetReason(int entityId, Guid processId, int isRejection, int isRework, int isFoundry, int isMachineShop) =>
            GetDataTableAsync("GetProcessReason", p =>
            {
                p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ProcessId", processId); p.AddWithValue("@IsRejection", isRejection);
                p.AddWithValue("@IsRework", isRework); p.AddWithValue("@IsFoundry", isFoundry); p.AddWithValue("@IsMachineShop", isMachineShop);
            });

        /// <summary>Items on the shop floor of the plant (batch by batch when stock is kept batch-wise).</summary>
        public Task<DataTable> GetFloorInventoryDet(InhouseProcessPerformRequestContext obj, bool isInwardBatchWise) =>
            GetDataTableAsync("GetFloorInventoryDet", p => { p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@IsInwardBatchWise", isInwardBatchWise); });

        /// <summary>Number of entries already booked on the machine in the time span (other than the entry itself).</summary>
        public Task<int> CheckBookTime(GetMachineShopEntry obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckBookTime", p =>
            {
                p.AddWithValue("@MachineId", obj.MachineId); p.AddWithValue("@StartTime", obj.StartTime); p.AddWithValue("@EndTime", obj.EndTime);
                p.AddWithValue("@MachineShopEntryId", obj.MachineShopEntryId); p.AddWithValue("@EntityId", obj.EntityID);
            })));

        private static void AddProcess(MySqlParameterCollection p, InhouseProcessPerformRequestContext obj)
        {
            p.AddWithValue("@CastingId", obj.CastingID); p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@MetalId", obj.MetalID);
            p.AddWithValue("@HeatNo", obj.HeatNo); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
        }
    }
}

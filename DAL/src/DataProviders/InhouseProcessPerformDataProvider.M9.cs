using System;
using System.Collections.Generic;
using System.Data;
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

        public async Task<T> GetCastingStockAsync<T>(InhouseProcessPerformRequestContext obj)
        {
            foreach (var row in await GetListAsync<T>("GetCastingProcessStock", p => AddProcess(p, obj))) return row;
            return default(T);
        }

        /// <summary>Heats of the casting in stock at the process; with the cast code and the order number when asked.</summary>
        public Task<DataTable> GetBatchDetails(InhouseProcessPerformRequestContext obj, int methodFlag, bool isCastCodeEnable, bool printOrderNo) =>
            Table("GetProcessBatchDetails", p => { AddProcess(p, obj); p.AddWithValue("@MethodFlag", methodFlag); p.AddWithValue("@IsCastCodeEnable", isCastCodeEnable); p.AddWithValue("@PrintOrderNo", printOrderNo); });

        public Task<DataTable> GetRejectionReworkProcess(InhouseProcessPerformRequestContext obj) => Table("GetRejectionReworkProcess", p => AddProcess(p, obj));

        public Task<DataTable> GetShift(InhouseProcessPerformRequestContext obj) => Table("GetProcessShift", p => { p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@EntityId", obj.EntityId); });

        public async Task<T> GetCastingProcessWeight<T>(InhouseProcessPerformRequestContext obj)
        {
            foreach (var row in await GetListAsync<T>("GetCastingProcessWeight", p => AddProcess(p, obj))) return row;
            return default(T);
        }

        public Task<DataTable> GetRouteCardEarlierProcessDefaultInspection(InhouseProcessPerformRequestContext obj) => Table("GetRouteCardEarlierProcessDefaultInspection", p => AddProcess(p, obj));

        public Task<DataTable> GetAllCastingDetailsForSelectedProcessAndHeat(InhouseProcessPerformRequestContext obj, bool printOrderNo, int methodFlag) =>
            Table("GetAllCastingDetailsForSelectedProcessAndHeat", p => { AddProcess(p, obj); p.AddWithValue("@PrintOrderNo", printOrderNo); p.AddWithValue("@MethodFlag", methodFlag); });

        public Task<DataTable> GetShiftStartEndTime(InhouseProcessPerformRequestContext obj) => Table("GetShiftStartEndTime", p => p.AddWithValue("@ShiftId", obj.ShiftId));

        public Task<DataTable> GetDrawingNo(InhouseProcessPerformRequestContext obj) => Table("GetProcessDrawingNo", p => AddProcess(p, obj));

        /// <summary>Reasons of the entity for the process; the four flags pick rejection (1), rework (1) and the machine-shop (1) or foundry (2) kind, 2 meaning any.</summary>
        public Task<DataTable> GetReason(int entityId, Guid processId, int isRejection, int isRework, int isFoundry, int isMachineShop) =>
            Table("GetProcessReason", p =>
            {
                p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ProcessId", processId); p.AddWithValue("@IsRejection", isRejection);
                p.AddWithValue("@IsRework", isRework); p.AddWithValue("@IsFoundry", isFoundry); p.AddWithValue("@IsMachineShop", isMachineShop);
            });

        /// <summary>Items on the shop floor of the plant (batch by batch when stock is kept batch-wise).</summary>
        public Task<DataTable> GetFloorInventoryDet(InhouseProcessPerformRequestContext obj, bool isInwardBatchWise) =>
            Table("GetFloorInventoryDet", p => { p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@IsInwardBatchWise", isInwardBatchWise); });

        /// <summary>Number of entries already booked on the machine in the time span (other than the entry itself).</summary>
        public Task<int> CheckBookTime(GetMachineShopEntry obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckBookTime", p =>
            {
                p.AddWithValue("@MachineId", obj.MachineId); p.AddWithValue("@StartTime", obj.StartTime); p.AddWithValue("@EndTime", obj.EndTime);
                p.AddWithValue("@MachineShopEntryId", obj.MachineShopEntryId); p.AddWithValue("@EntityId", obj.EntityID);
            })));

        private Task<DataTable> Table(string procedure, Action<MySqlParameterCollection> add) => Task.FromResult(GetDataTable(procedure, add));

        private static void AddProcess(MySqlParameterCollection p, InhouseProcessPerformRequestContext obj)
        {
            p.AddWithValue("@CastingId", obj.CastingID); p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@MetalId", obj.MetalID);
            p.AddWithValue("@HeatNo", obj.HeatNo); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
        }
    }
}

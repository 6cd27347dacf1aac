using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;

namespace DAL
{
    public partial class ProductionDataProvider
    {
        /// <summary>
        /// Heat numbers (parameter 1) or heat codes (otherwise) of the machine shop entries in the date range.
        /// </summary>
        public DataTable GetHeatCode_MachineShop_Register(int entityId, DateTime dateFrom, DateTime dateTo, Guid castingId, int parameter) =>
            GetDataTable("GetHeatCode_MachineShop_Register", p =>
            {
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@DateFrom", dateFrom);
                p.AddWithValue("@DateTo", dateTo);
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@Parameter", parameter);
            });

        public DataTable GetHeatCode_ProcessPerform_Register(int entityId, DateTime dateFrom, DateTime dateTo, Guid castingId, int parameter, Guid processId) =>
            GetDataTable("GetHeatCode_ProcessPerform_Register", p =>
            {
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@DateFrom", dateFrom);
                p.AddWithValue("@DateTo", dateTo);
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@Parameter", parameter);
                p.AddWithValue("@ProcessId", processId);
            });

        /// <summary>
        /// The item's batches in the plant, each with what the entry (ProductionBatchId) took from it; ConsumptionID is '0' where it took nothing.
        /// </summary>
        public Task<DataTable> GetMSConsumptionBatchDet(GetMachineShopEntry obj) =>
            Task.FromResult(GetDataTable("GetMSConsumptionBatchDet", p =>
            {
                p.AddWithValue("@PurchaseItemId", obj.purchaseItemId);
                p.AddWithValue("@PlantId", obj.PlantId);
                p.AddWithValue("@ReferenceId", obj.ProductionBatchId);
                p.AddWithValue("@EntityId", obj.EntityID);
            }));

        /// <summary>
        /// Heat numbers of rejected castings: page type 1 the machine shop's rejections, otherwise the foundry's.
        /// </summary>
        public DataTable GetRejectionHeatNo(HeatNumber obj) =>
            GetDataTable("GetRejectionHeatNo", p =>
            {
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@PageType", obj.PageType);
            });

        public Task<DataTable> CheckProcessTypeasync(MachineShopReworkRequestContext obj) =>
            Task.FromResult(GetDataTable("CheckProcessType", p => p.AddWithValue("@ProcessId", obj.ProcessID)));

        public Task<DataTable> FetchUserNameasync(MachineShopReworkRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchUserName", p => p.AddWithValue("@UserId", obj.UserId)));

        public Task<DataTable> GetConsumptionAsync(MachineShopReworkRequestContext obj) =>
            Task.FromResult(GetDataTable("GetConsumption", p =>
            {
                p.AddWithValue("@ReferenceId", obj.MSProcessPerformID);
                p.AddWithValue("@PurchaseItemId", null);
                p.AddWithValue("@PlantId", 0);
                p.AddWithValue("@EntityId", obj.EntityID);
            }));

        /// <summary>
        /// 1 when the entry's stock was still at its process and the entry is deleted, 0 when the stock has moved on, -1 when there is no such entry.
        /// </summary>
        public Task<int> CheckStockForDeleteAndDeleteProcessPerformAsync(MachineShopReworkRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckStockForDeleteAndDeleteProcessPerform", p =>
            {
                p.AddWithValue("@MSProcessPerformID", obj.MSProcessPerformID);
                p.AddWithValue("@UserId", obj.UserId);
            })));
    }
}

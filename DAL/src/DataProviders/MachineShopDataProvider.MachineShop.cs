/*
 * Queries the machine-shop process-perform entries. Register-style methods bind a
 * MachineShopRequestContext's filters through AddFilters, while single-entry lookups bind
 * @MSProcessPerformID. Results are computed synchronously and wrapped with Task.FromResult, so a
 * query failure throws from the call itself rather than from the await. AddFilters passes isRework
 * false to AddProcessPerformFilters and MachineShopReworkDataProvider passes true, so both
 * registers can share query names and differ only by @IsRework.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class MachineShopDataProvider
    {
        /// <summary>
        /// Binds no parameters; nothing from the caller narrows the list.
        /// </summary>
        public Task<DataTable> GetProcessPerformProcess() => Task.FromResult(GetDataTable("GetProcessPerformProcess"));

        /// <summary>
        /// Paging values go before the shared filters; GetTotalrecords sends those filters without
        /// them, so its count matches the pages.
        /// </summary>
        public Task<DataTable> GetProcessPerformDetail(MachineShopRequestContext obj) =>
            Task.FromResult(GetDataTable("GetProcessPerformDetail", p =>
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
                AddFilters(p, obj);
            }));

        public Task<int> GetTotalrecords(MachineShopRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetProcessPerformTotalRecords", p => AddFilters(p, obj))));

        public Task<DataTable> GetProcessPerformDataForDownload(MachineShopRequestContext obj) =>
            Task.FromResult(GetDataTable("GetProcessPerformDataForDownload", p => AddFilters(p, obj)));

        public Task<DataTable> GeteditlogMachineShop(MachineShopRequestContext obj) =>
            Task.FromResult(GetDataTable("GeteditlogMachineShop", p => p.AddWithValue("@MSProcessPerformID", obj.MSProcessPerformID)));

        /// <summary>
        /// Binds only the entity and casting; no plant or date narrows the dropdown.
        /// </summary>
        public Task<DataTable> GetProcessPerformProcessDropDown(MachineShopRequestContext obj) =>
            Task.FromResult(GetDataTable("GetProcessPerformProcessDropDown", p =>
            {
                p.AddWithValue("@EntityId", obj.EntityID);
                p.AddWithValue("@CastingId", obj.castingID);
            }));

        public Task<DataTable> GetMachineShopEditData(MachineShopRequestContext obj) =>
            Task.FromResult(GetDataTable("GetMachineShopEditData", p => p.AddWithValue("@MSProcessPerformID", obj.MSProcessPerformID)));

        /// <summary>
        /// The items the entry consumed, batch by batch. The screen (menu 8: machine shop) does not change the rows;
        /// an empty item, plant or entity (null, 0) means any.
        /// </summary>
        public Task<DataTable> GetConsumption(Guid referenceId, int menuId, string purchaseItemId, int plantId, int entityId) =>
            Task.FromResult(GetDataTable("GetConsumption", p =>
            {
                p.AddWithValue("@ReferenceId", referenceId);
                p.AddWithValue("@PurchaseItemId", purchaseItemId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@EntityId", entityId);
            }));

        /// <summary>
        /// The delays booked against the entry; a plant or entity of 0 means any.
        /// </summary>
        public Task<DataTable> FetchProcessPerformData_Change_Time(Guid msProcessPerformId, int plantId, int entityId) =>
            Task.FromResult(GetDataTable("FetchProcessPerformData_Change_Time", p =>
            {
                p.AddWithValue("@MSProcessPerformID", msProcessPerformId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@EntityId", entityId);
            }));

        /// <summary>
        /// 1 when the entry's stock was still at its process and the entry is deleted, 0 when the stock has moved on, -1 when there is no such entry.
        /// </summary>
        public Task<int> CheckStockForDeleteAndDeleteProcessPerformAsync(MachineShopReworkRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckStockForDeleteAndDeleteProcessPerform", p =>
            {
                // @UserId is bound with the delete. A null scalar would also read as 0 through
                // Convert.ToInt32, the same value as stock that has moved on.
                p.AddWithValue("@MSProcessPerformID", obj.MSProcessPerformID);
                p.AddWithValue("@UserId", obj.UserId);
            })));

        /// <summary>
        /// Returns a DataSet rather than a table and is keyed by casting, process, entity and
        /// plant, not by the request's date or heat filters.
        /// </summary>
        public Task<DataSet> MsProcessPerformTransferStock(MachineShopRequestContext obj) =>
            Task.FromResult(GetDataSet("MsProcessPerformTransferStock", p =>
            {
                p.AddWithValue("@CastingId", obj.castingID);
                p.AddWithValue("@ProcessId", obj.ProcessID);
                p.AddWithValue("@EntityId", obj.EntityID);
                p.AddWithValue("@PlantId", obj.PlantId);
            }));

        /// <summary>
        /// Heat swap, heat code and heat rejection details reuse the register filters, so they
        /// follow the same date, casting, process and heat code choice as the paged list.
        /// </summary>
        public Task<DataTable> GetHeatSwapDetail(MachineShopRequestContext obj) =>
            Task.FromResult(GetDataTable("GetHeatSwapDetail", p => AddFilters(p, obj)));

        public Task<DataTable> GetProcessPerformHeatDetail(MachineShopRequestContext obj) =>
            Task.FromResult(GetDataTable("GetProcessPerformHeatDetail", p => p.AddWithValue("@MSProcessPerformID", obj.MSProcessPerformID)));

        public Task<DataTable> GetProcessPerformDetailHeatCode(MachineShopRequestContext obj) =>
            Task.FromResult(GetDataTable("GetProcessPerformDetailHeatCode", p => AddFilters(p, obj)));

        public Task<DataTable> GetProcessPerformHeatRejDetail(MachineShopRequestContext obj) =>
            Task.FromResult(GetDataTable("GetProcessPerformHeatRejDetail", p => AddFilters(p, obj)));

        /// <summary>
        /// Always passes isRework false; the rework provider's AddFilters passes true to the same
        /// helper.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, MachineShopRequestContext obj) =>
            AddProcessPerformFilters(p, obj.EntityID, obj.PlantId, obj.DateFrom, obj.DateTo, obj.castingID, obj.ProcessID, obj.HeatCode, false);

        /// <summary>
        /// The filters of the process-perform registers, machine shop (isRework false) and rework alike.
        /// </summary>
        internal static void AddProcessPerformFilters(MySqlParameterCollection p, int entityId, string plantId, DateTime dateFrom, DateTime dateTo,
            Guid castingId, Guid processId, string heatCode, bool isRework)
        {
            p.AddWithValue("@EntityId", entityId);
            p.AddWithValue("@PlantId", plantId);
            p.AddWithValue("@DateFrom", dateFrom);
            p.AddWithValue("@DateTo", dateTo);
            p.AddWithValue("@CastingId", castingId);
            p.AddWithValue("@ProcessId", processId);
            p.AddWithValue("@HeatCode", heatCode);
            // Bound last; this flag is what separates machine-shop and rework calls that share a
            // query name.
            p.AddWithValue("@IsRework", isRework);
        }
    }
}

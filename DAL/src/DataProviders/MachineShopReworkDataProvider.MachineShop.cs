/*
 * Queries the machine-shop rework register with a MachineShopReworkRequestContext. Its AddFilters
 * hands the context to MachineShopDataProvider.AddProcessPerformFilters with isRework true, so the
 * count, download and heat swap calls reuse the machine-shop query names and are told apart only
 * by @IsRework. Results are computed synchronously and returned in completed Tasks.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class MachineShopReworkDataProvider
    {
        /// <summary>
        /// Pages the rework list: page values first, then the shared filters that GetTotalrecords
        /// also sends.
        /// </summary>
        public Task<DataTable> GetDataMsRework(MachineShopReworkRequestContext obj) =>
            Task.FromResult(GetDataTable("GetDataMsRework", p =>
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
                AddFilters(p, obj);
            }));

        public Task<int> GetTotalrecords(MachineShopReworkRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetProcessPerformTotalRecords", p => AddFilters(p, obj))));

        public Task<DataTable> GetProcessPerformDataForDownload(MachineShopReworkRequestContext obj) =>
            Task.FromResult(GetDataTable("GetProcessPerformDataForDownload", p => AddFilters(p, obj)));

        /// <summary>
        /// Named ProcessPerformTransferStock, not the machine-shop MsProcessPerformTransferStock,
        /// and bound with casting, process, entity and plant only.
        /// </summary>
        public Task<DataSet> ProcessPerformTransferStock(MachineShopReworkRequestContext obj) =>
            Task.FromResult(GetDataSet("ProcessPerformTransferStock", p =>
            {
                p.AddWithValue("@CastingId", obj.CastingID);
                p.AddWithValue("@ProcessId", obj.ProcessID);
                p.AddWithValue("@EntityId", obj.EntityID);
                p.AddWithValue("@PlantId", obj.PlantId);
            }));

        public Task<DataTable> GetHeatSwapDetail(MachineShopReworkRequestContext obj) =>
            Task.FromResult(GetDataTable("GetHeatSwapDetail", p => AddFilters(p, obj)));

        public Task<DataTable> GetProcessPerformHeatDetail(MachineShopReworkRequestContext obj) =>
            Task.FromResult(GetDataTable("GetProcessPerformHeatDetail", p => p.AddWithValue("@MSProcessPerformID", obj.MSProcessPerformID)));

        public Task<DataTable> GetProcessPerformHeatCode(MachineShopReworkRequestContext obj) =>
            Task.FromResult(GetDataTable("GetProcessPerformHeatCode", p => AddFilters(p, obj)));

        public Task<DataTable> GeteditlogProcessPerform(MachineShopReworkRequestContext obj) =>
            Task.FromResult(GetDataTable("GeteditlogProcessPerform", p => p.AddWithValue("@MSProcessPerformID", obj.MSProcessPerformID)));

        /// <summary>
        /// Reads CastingID (capital ID) from this context, where the machine-shop context has
        /// castingID.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, MachineShopReworkRequestContext obj) =>
            MachineShopDataProvider.AddProcessPerformFilters(p, obj.EntityID, obj.PlantId, obj.DateFrom, obj.DateTo, obj.CastingID, obj.ProcessID, obj.HeatCode, true);
    }
}

/*
 * Reads and changes the melting register through stored procedures. Each call to GetDataTable,
 * ExecuteScalar or ExecuteNonQuery is wrapped in Task.FromResult, so the database work runs on the
 * calling thread before the task is returned. Two static helpers hold the shared parameter sets:
 * AddFilters carries the register's search filters, and AddBatch carries only a batch and an
 * entity. The register page and its total count both use AddFilters, so they see the same rows,
 * and the page adds only paging. The Check methods turn a scalar into an int, and deleting the
 * sand production runs none of them itself.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    /// <summary>
    /// The melting entry register: its rows and count, images, edit log, and the checks run before
    /// a melting is deleted.
    /// </summary>
    public partial class MeltingEntryRegisterProvider
    {
        /// <summary>
        /// Parameter names must match those the procedures declare. GetDataForRegisterMelting,
        /// GetTotalRecords and the sand Excel export all send this same set.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, MeltingRegisterRequestContext obj)
        {
            p.AddWithValue("@DateFrom", obj.DateFrom);
            p.AddWithValue("@DateTo", obj.DateTo);
            p.AddWithValue("@PlantIdString", obj.PlantIdString);
            p.AddWithValue("@EntityId", obj.EntityID);
            p.AddWithValue("@BatchId", obj.Batch_Id);
            p.AddWithValue("@Furnace", obj.Furnace);
            p.AddWithValue("@Shift", obj.Shift);
            p.AddWithValue("@HeatCode", obj.HeatCode);
        }

        private static void AddBatch(MySqlParameterCollection p, MeltingRegisterRequestContext obj)
        {
            p.AddWithValue("@BatchId", obj.Batch_Id);
            p.AddWithValue("@EntityId", obj.EntityID);
        }

        /// <summary>
        /// Shared by the per-batch reads, which differ only in the procedure name.
        /// </summary>
        private Task<DataTable> ByBatch(string procedure, MeltingRegisterRequestContext obj) => Task.FromResult(GetDataTable(procedure, p => AddBatch(p, obj)));

        /// <summary>
        /// Convert.ToInt32 gives 0 when the scalar comes back as a null reference.
        /// </summary>
        private Task<int> Check(string procedure, MeltingRegisterRequestContext obj) => Task.FromResult(Convert.ToInt32(ExecuteScalar(procedure, p => AddBatch(p, obj))));

        public Task<DataTable> GetDataForRegisterMelting(MeltingRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetDataForRegisterMelting", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); }));

        /// <summary>
        /// Sends no paging values, so the count covers every row the filters match rather than one
        /// page.
        /// </summary>
        public Task<int> GetTotalRecords(MeltingRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetTotalRecordsMelting", p => AddFilters(p, obj))));

        /// <summary>
        /// The images of a batch; type tells which entry they belong to (3: melting).
        /// </summary>
        public Task<DataTable> GetImageByIntId(MeltingRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetImageByIntId", p => { p.AddWithValue("@IntId", obj.Batch_Id); p.AddWithValue("@Type", obj.type); }));

        public Task<DataTable> FetchConsumptionDataProductionMeltingForPouring(MeltingRegisterRequestContext obj) => ByBatch("FetchConsumptionDataProductionMeltingForPouring", obj);

        public Task<DataTable> FetchPatternCodeAsync(MeltingRegisterRequestContext obj) => ByBatch("FetchPatternCode", obj);

        /// <summary>
        /// Filtered like the register but without paging, so the export holds all matching rows.
        /// </summary>
        public Task<DataTable> GetProductionDetailsSandExcelAsync(MeltingRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetProductionDetailsSandExcel", p => AddFilters(p, obj)));

        public Task<DataTable> Fetch_edit_log_MeltingEntry(MeltingRegisterRequestContext obj) => ByBatch("Fetch_edit_log_MeltingEntry", obj);

        public Task<int> CheckPhysicalStockUpdateAsync(MeltingRegisterRequestContext obj) => Check("CheckPhysicalStockUpdate", obj);

        public Task<int> DeleteProductionSandAsync(MeltingRegisterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteProductionSand", p => AddBatch(p, obj)));

        public Task<int> CheckStockAsync(MeltingRegisterRequestContext obj) => Check("CheckStockMelting", obj);

        public Task<int> CheckMakePouringForMeltingAsync(MeltingRegisterRequestContext obj) => Check("CheckMakePouringForMelting", obj);
    }
}

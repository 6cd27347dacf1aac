/*
 * Fills the pouring register's procedures from a PouringRegisterRequestContext. AddFilters carries
 * the date range, plant list, entity, casting, customer and heat code shared by the page read, its
 * count and the heat code list. AddBatch carries the batch and entity keys for calls about a
 * single pouring. ByBatch and Check wrap batch-keyed table reads and scalar checks.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    /// <summary>
    /// The pouring register: its rows and count, castings, helpers, edit log, heat codes, and the
    /// checks run before a pouring is deleted.
    /// </summary>
    public partial class PouringRegisterProvider
    {
        /// <summary>
        /// Shared by the page read, its count and the heat code list, so all three receive the same
        /// filter values.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, PouringRegisterRequestContext obj)
        {
            p.AddWithValue("@DateFrom", obj.DateFrom);
            p.AddWithValue("@DateTo", obj.DateTo);
            p.AddWithValue("@PlantIdString", obj.PlantIdString);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@CastingId", obj.CastingId);
            p.AddWithValue("@CustomerId", obj.CustomerId);
            p.AddWithValue("@HeatCode", obj.HeatCode);
        }

        /// <summary>
        /// Unlike the pouring entry's AddBatch, sends no plant id.
        /// </summary>
        private static void AddBatch(MySqlParameterCollection p, PouringRegisterRequestContext obj)
        {
            p.AddWithValue("@BatchId", obj.BatchId);
            p.AddWithValue("@EntityId", obj.EntityId);
        }

        private Task<DataTable> ByBatch(string procedure, PouringRegisterRequestContext obj) => Task.FromResult(GetDataTable(procedure, p => AddBatch(p, obj)));

        /// <summary>
        /// A null scalar gives 0 through Convert.ToInt32; a DBNull value makes it throw.
        /// </summary>
        private Task<int> Check(string procedure, PouringRegisterRequestContext obj) => Task.FromResult(Convert.ToInt32(ExecuteScalar(procedure, p => AddBatch(p, obj))));

        /// <summary>
        /// Page number and size go only to this read; the count call sends the same filters without
        /// them.
        /// </summary>
        public Task<DataTable> FetchProductionDetailsSandAsync(PouringRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchProductionDetailsSand", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); }));

        public Task<int> FetchTotalProductionRecordsSandAsync(PouringRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("FetchTotalProductionRecordsSand", p => AddFilters(p, obj))));

        public Task<int> CheckMoldingHeatCodeExistsAsync(PouringRegisterRequestContext obj) => Check("CheckMoldingHeatCodeExists", obj);

        public Task<int> CheckStockAsync(PouringRegisterRequestContext obj) => Check("CheckStockPouring", obj);

        public Task<int> CheckOnFloorStockDeleteAsync(PouringRegisterRequestContext obj) => Check("CheckOnFloorStockDelete", obj);

        /// <summary>
        /// Runs none of the Check methods itself; each check is a separate call.
        /// </summary>
        public Task<int> DeleteProductionSandAsync(PouringRegisterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteProductionSand", p => AddBatch(p, obj)));

        public Task<DataTable> FetchEditLogPouringEntryAsync(PouringRegisterRequestContext obj) => ByBatch("FetchEditLogPouringEntry", obj);

        public Task<DataTable> FetchProductionCastingDetailsSandAsync(PouringRegisterRequestContext obj) => ByBatch("FetchProductionCastingDetailsSand", obj);

        /// <summary>
        /// Sets the customer code of the batch's heat and returns the batch as stored.
        /// </summary>
        public Task<DataTable> UpdateCustomerCodeAsync(PouringRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("UpdateCustomerCode", p => { AddBatch(p, obj); p.AddWithValue("@CustomerCode", obj.CustomerCode); }));

        public Task<DataTable> FetchHelperListAsync(PouringRegisterRequestContext obj) => ByBatch("FetchHelperList", obj);

        /// <summary>
        /// Sends the register filters but no paging.
        /// </summary>
        public Task<DataTable> GetHeatCodePouringRegister(PouringRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetHeatCodePouringRegister", p => AddFilters(p, obj)));
    }
}

/*
 * Exposes the production register queries as Task-returning methods. Each one gets its DataTable
 * or scalar before returning and wraps it with Task.FromResult. Most listing queries go through
 * Table, which sends the shared filter set built by AddFilters. The paged details query adds page
 * number and size. The count query sends the same filters through ExecuteScalar, so a page and its
 * total see identical criteria. The edit log and cavity lookups send only the entry id, delete
 * sends the entry and user ids, and the metal lookups send only metal and entity.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    /// <summary>Register of production entries (CastingProduction rows grouped by EntryId).</summary>
    public partial class ProductionRegisterDataProvider
    {
        /// <summary>
        /// This lookup, the four after it and the die Excel export differ only in procedure name,
        /// and all of them receive the full filter set.
        /// </summary>
        public Task<DataTable> GetDieCodeProductionAsync(ProductionRegisterRequestContext obj) => Table("GetDieCodeProduction", obj);

        public Task<DataTable> GetDieNameProductionAsync(ProductionRegisterRequestContext obj) => Table("GetDieNameProduction", obj);

        public Task<DataTable> GetCastingCodeAsync(ProductionRegisterRequestContext obj) => Table("GetProductionCastingCode", obj);

        public Task<DataTable> GetBatchNoDataAsync(ProductionRegisterRequestContext obj) => Table("GetProductionBatchNoData", obj);

        public Task<DataTable> GetProductionCastingDetailsAsync(ProductionRegisterRequestContext obj) => Table("GetProductionCastingDetails", obj);

        /// <summary>
        /// The paging values are added after the ten filter values.
        /// </summary>
        public Task<DataTable> GetProductionDetailsAsync(ProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetProductionDetails", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); }));

        /// <summary>
        /// Convert.ToInt32 turns a null result into 0, but a DBNull.Value result throws
        /// InvalidCastException.
        /// </summary>
        public Task<int> GetTotalProductionRecordsAsync(ProductionRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetTotalProductionRecords", p => AddFilters(p, obj))));

        public Task<DataTable> GetProductionDetailsDieExcelAsync(ProductionRegisterRequestContext obj) => Table("GetProductionDetailsDieExcel", obj);

        /// <summary>Flags the entry's lines deleted and takes their OK quantity out of the casting stock; returns the lines deleted.</summary>
        public Task<int> DeleteProductionAsync(ProductionRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("DeleteProduction", p => { p.AddWithValue("@EntryId", obj.EntryId); p.AddWithValue("@UserId", obj.UserId); })));

        /// <summary>
        /// Keyed on the entry id alone, so any other filters on the request have no effect.
        /// </summary>
        public Task<DataTable> GetEditLogProductionEntryAsync(ProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetEditLogProductionEntry", p => p.AddWithValue("@EntryId", obj.EntryId)));

        public Task<DataTable> GetProductionCavityDetailsAsync(ProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetProductionCavityDetails", p => p.AddWithValue("@EntryId", obj.EntryId)));

        /// <summary>
        /// Only metal and entity are sent, so date, plant and search filters on the request are not
        /// used.
        /// </summary>
        public Task<DataTable> FetchDieCodeFromMetalAsync(ProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchDieCodeFromMetal", p => { p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@EntityId", obj.EntityId); }));

        public Task<DataTable> FetchDieNameFromMetalAsync(ProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchDieNameFromMetal", p => { p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@EntityId", obj.EntityId); }));

        /// <summary>
        /// Shared helper for the plain filter queries: it adds the filter parameters and wraps the
        /// finished table in a completed task.
        /// </summary>
        private Task<DataTable> Table(string procedure, ProductionRegisterRequestContext obj) => Task.FromResult(GetDataTable(procedure, p => AddFilters(p, obj)));

        /// <summary>
        /// Adds the same ten named parameters from the request on every call, each value passed as
        /// it stands. Because the count query and every listing query use this one method, they
        /// always filter the same way.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, ProductionRegisterRequestContext obj)
        {
            p.AddWithValue("@EntryId", obj.EntryId); p.AddWithValue("@DieId", obj.DieId); p.AddWithValue("@CastingId", obj.CastingId);
            p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@BatchId", obj.BatchId); p.AddWithValue("@SearchText", obj.SearchText);
            p.AddWithValue("@DateFrom", obj.DateFrom); p.AddWithValue("@DateTo", obj.DateTo); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
        }
    }
}

/*
 * Reads casting-to-process mapping data for a register screen. Each method names one database
 * command and fills its MySqlParameterCollection through a callback. The paged list and its total
 * count both call AddFilters, so the count matches the rows the pager slices, and only the list
 * adds page number and size. The download takes the same filters with no paging. The remaining
 * lookups pass only the casting, code or entity keys they need.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class PartProcessMappingRegisterDataProvider
    {
        public DataTable GetCastingProcessMasterDetail(PartProcessMappingRegisterRequestContext obj) =>
            GetDataTable("GetCastingProcessMasterDetail", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); });

        /// <summary>
        /// ExecuteScalar finishes before Task.FromResult wraps the number, so awaiting this adds no
        /// asynchrony. Convert.ToInt32 turns a null result into 0 and throws if the value is past
        /// int range.
        /// </summary>
        public Task<int> GetTotalCastingProcessMappingRecords(PartProcessMappingRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetTotalCastingProcessMappingRecords", p => AddFilters(p, obj))));

        public DataTable GetCastingProcessTransactionDetail(PartProcessMappingRegisterRequestContext obj) =>
            GetDataTable("GetCastingProcessTransactionDetail", p => p.AddWithValue("@CastingId", obj.CastingId));

        public DataTable GetCastingProcessDetailForDownload(PartProcessMappingRegisterRequestContext obj) =>
            GetDataTable("GetCastingProcessDetailForDownload", p => AddFilters(p, obj));

        public DataTable GetCastingNameAllDetailsByCode(PartProcessMappingRegisterRequestContext obj) =>
            GetDataTable("GetCastingNameAllDetailsByCode", p => { p.AddWithValue("@CastingCode", obj.CastingCode); p.AddWithValue("@EntityId", obj.EntityId); });

        public DataTable GetCastingFromCastingMaster(PartProcessMappingRegisterRequestContext obj) =>
            GetDataTable("GetCastingFromCastingMaster", p => p.AddWithValue("@EntityId", obj.EntityId));

        private static void AddFilters(MySqlParameterCollection p, PartProcessMappingRegisterRequestContext obj)
        {
            p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@CastingName", obj.CastingName);
            p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
        }
    }
}

/*
 * Every call sends the same seven filters through AddFilters; only the register page appends
 * PageNumber and PageSize after them, so the count and the heat, casting and pouring queries get
 * the filters alone. Each runs synchronously and is wrapped with Task.FromResult, so a database
 * error throws from the method itself.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    /// <summary>
    /// The mechanical inspection register: its rows and count and the heat and casting lookups.
    /// </summary>
    public partial class MechanicalInspectionProvider
    {
        /// <summary>
        /// Seven filter values, sent as given with no defaults; a zero or null is passed on for the
        /// procedure to handle.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, MechanicalInspectionRequestContext obj)
        {
            p.AddWithValue("@DateFrom", obj.DateFrom);
            p.AddWithValue("@DateTo", obj.DateTo);
            p.AddWithValue("@PlantIdString", obj.PlantIdString);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@BatchId", obj.BatchId);
            p.AddWithValue("@CastingId", obj.CastingId);
            p.AddWithValue("@HeatCode", obj.HeatCode);
        }

        public Task<DataTable> GetDataForRegister(MechanicalInspectionRequestContext obj) =>
            Task.FromResult(GetDataTable("MechanicalInspection_GetDataForRegister", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); }));

        /// <summary>
        /// A null scalar becomes 0; DBNull throws in Convert.ToInt32.
        /// </summary>
        public Task<int> GetTotalRecords(MechanicalInspectionRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("MechanicalInspection_GetTotalRecords", p => AddFilters(p, obj))));

        public Task<DataTable> GetHeatNo(MechanicalInspectionRequestContext obj) =>
            Task.FromResult(GetDataTable("MechanicalInspection_GetHeatNo", p => AddFilters(p, obj)));

        public Task<DataTable> GetHeatCode(MechanicalInspectionRequestContext obj) =>
            Task.FromResult(GetDataTable("MechanicalInspection_GetHeatCode", p => AddFilters(p, obj)));

        public Task<DataTable> GetCastingDetail(MechanicalInspectionRequestContext obj) =>
            Task.FromResult(GetDataTable("MechanicalInspection_GetCastingDetail", p => AddFilters(p, obj)));

        /// <summary>
        /// Returns the scalar as an int rather than a bool; a null result reads as 0, and callers
        /// decide what a nonzero value means.
        /// </summary>
        public Task<int> CheckPouringExists(MechanicalInspectionRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("MechanicalInspection_CheckPouringExists", p => AddFilters(p, obj))));
    }
}

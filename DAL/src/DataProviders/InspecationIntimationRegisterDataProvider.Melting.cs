/*
 * Runs the inspection intimation queries, each filtered by the same seven request values set in
 * AddFilters. Every method wraps a synchronous call in Task.FromResult, so the query has finished
 * before the Task is returned. Only the data query adds paging; the total count uses the filters
 * alone, so the page and the count describe the same row set.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    /// <summary>
    /// The inspection intimation register: its rows, count, GRN and slip numbers and report data.
    /// </summary>
    public partial class InspecationIntimationRegisterDataProvider
    {
        private static void AddFilters(MySqlParameterCollection p, InspecationIntimationRegisterRequestContext obj)
        {
            p.AddWithValue("@DateFrom", obj.DateFrom);
            p.AddWithValue("@DateTo", obj.DateTo);
            p.AddWithValue("@PlantIdString", obj.PlantIdString);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@GRNNo", obj.GRNNo);
            p.AddWithValue("@SlipNo", obj.SlipNo);
            p.AddWithValue("@SupplierId", obj.SupplierId);
        }

        public Task<DataTable> GetGRNNo(InspecationIntimationRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("InspectionIntimation_GetGRNNo", p => AddFilters(p, obj)));

        public Task<DataTable> GetSlipNo(InspecationIntimationRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("InspectionIntimation_GetSlipNo", p => AddFilters(p, obj)));

        /// <summary>
        /// PageNumber and PageSize follow the shared filters; GetTotalRecords gives the count for
        /// the same filters.
        /// </summary>
        public Task<DataTable> GetInspectionIntimationData(InspecationIntimationRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("InspectionIntimation_GetData", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); }));

        /// <summary>
        /// A null scalar converts to 0; DBNull or an out-of-range value throws.
        /// </summary>
        public Task<int> GetTotalRecords(InspecationIntimationRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("InspectionIntimation_GetTotalRecords", p => AddFilters(p, obj))));

        /// <summary>
        /// Report rows use the filters without paging, so the whole filtered set is returned.
        /// </summary>
        public Task<DataTable> GetDataForRDLC(InspecationIntimationRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("InspectionIntimation_GetDataForRDLC", p => AddFilters(p, obj)));
    }
}

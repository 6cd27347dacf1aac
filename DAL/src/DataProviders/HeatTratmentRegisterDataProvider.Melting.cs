/*
 * Reads the heat treatment register through HeatTreatment_ routines, using
 * HeatPropertiesRegisterRequestContext for every call that takes a request. AddFilters carries the
 * list filters: dates, plant string, entity, batch, cycle number and cycle type. The page, the
 * total and the download all share these filters, so all three see the same rows; only the page
 * adds the page number and size. AddEntry carries a treatment id and the entity for the detail
 * reads: castings, log sheet, times and edit log.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    /// <summary>
    /// The heat treatment register: its rows, count, cycles, log sheet, times and edit log.
    /// </summary>
    public partial class HeatTratmentRegisterDataProvider
    {
        /// <summary>
        /// A change here moves the page, the total and the download together.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, HeatPropertiesRegisterRequestContext obj)
        {
            p.AddWithValue("@DateFrom", obj.DateFrom);
            p.AddWithValue("@DateTo", obj.DateTo);
            p.AddWithValue("@PlantIdString", obj.PlantIdString);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@BatchId", obj.BatchId);
            p.AddWithValue("@CycleNo", obj.CycleNo);
            p.AddWithValue("@CycleType", obj.CycleType);
        }

        /// <summary>
        /// Every detail read keys on one treatment within the entity.
        /// </summary>
        private static void AddEntry(MySqlParameterCollection p, HeatPropertiesRegisterRequestContext obj)
        {
            p.AddWithValue("@HeatTreatmentId", obj.HeatTreatmentId);
            p.AddWithValue("@EntityId", obj.EntityId);
        }

        /// <summary>
        /// The paging parameters go after the shared filters, and only on this call.
        /// </summary>
        public Task<DataTable> GetDataForRegister(HeatPropertiesRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("HeatTreatment_GetDataForRegister", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); }));

        /// <summary>
        /// Same filters as the page, without paging, so the total fits the pages: 45 rows at a page
        /// size of 20 fill 3 pages.
        /// </summary>
        public Task<int> GetTotalRecords(HeatPropertiesRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("HeatTreatment_GetTotalRecords", p => AddFilters(p, obj))));

        public Task<DataTable> GetCycleType(HeatPropertiesRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("HeatTreatment_GetCycleType", p => p.AddWithValue("@EntityId", obj.EntityId)));

        /// <summary>
        /// The only call here that takes no parameters at all, not even the entity.
        /// </summary>
        public Task<DataTable> GetCycleNo() => Task.FromResult(GetDataTable("HeatTreatment_GetCycleNo"));

        public Task<DataTable> GetCastingHTDetail(HeatPropertiesRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("HeatTreatment_GetCastingHTDetail", p => AddEntry(p, obj)));

        /// <summary>
        /// The treatment (Tables[0]) and its castings (Tables[1]).
        /// </summary>
        public Task<DataSet> GetHeatTreatmentLogSheet(HeatPropertiesRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("HeatTreatment_GetLogSheet", p => AddEntry(p, obj)));

        public Task<DataTable> GetTimeDetails(HeatPropertiesRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("HeatTreatment_GetTimeDetails", p => AddEntry(p, obj)));

        public Task<DataTable> GetEditLogHeatTreatment(HeatPropertiesRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("HeatTreatment_GetEditLog", p => AddEntry(p, obj)));

        /// <summary>
        /// All matching rows, unpaged, under the same filters as the page.
        /// </summary>
        public Task<DataTable> GetDataForDownload(HeatPropertiesRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("HeatTreatment_GetDataForDownload", p => AddFilters(p, obj)));
    }
}

/*
 * Serves the gate in/out register: party names, a paged list, its total, a full download, and
 * per-inward detail and challan sets. The list, count and download all build their parameters
 * through Filters. Filters sends the entity, plant, date range and party name, and adds the page
 * only when paged is true. The count and download therefore see the same rows as the list, without
 * paging. The per-inward calls take only InwardId and return DataSets.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class GateInOutRegisterDataProvider
    {
        public Task<DataTable> GetPartyNames(GateInOutRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GateInOutGetPartyNames", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetInAllDetails(GateInOutRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GateInOutGetInAllDetails", p => Filters(p, obj, true)));

        /// <summary>
        /// Uses the list's filters unpaged, so the total matches the rows the list pages through.
        /// </summary>
        public Task<int> GetTotalRecords(GateInOutRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GateInOutTotalRecords", p => Filters(p, obj, false))));

        /// <summary>
        /// Unpaged, so the download holds every matching row rather than one page.
        /// </summary>
        public Task<DataTable> GateInOutDownload(GateInOutRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GateInOutDownload", p => Filters(p, obj, false)));

        public Task<DataSet> GetInIDWiseDetails(GateInOutRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("GateInOutGetInIDWiseDetails", p => p.AddWithValue("@InwardId", obj.InwardId)));

        public Task<DataSet> GetInRegisterChallanReport(GateInOutRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("GateInOutGetInRegisterChallanReport", p => p.AddWithValue("@InwardId", obj.InwardId)));

        public Task<DataSet> GetInRegisterChallanTrans(GateInOutRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("GateInOutGetInRegisterChallanTrans", p => p.AddWithValue("@InwardId", obj.InwardId)));

        /// <summary>
        /// Builds the parameters shared by the list, count and download; paged adds the page number
        /// and size at the end.
        /// </summary>
        private static void Filters(MySqlParameterCollection p, GateInOutRegisterRequestContext obj, bool paged)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@PartyName", obj.PartyName);
            // The count and download pass false, so the page fields are never sent to them.
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}

/*
 * Queries the raw material rejection register through DataProviderBase, wrapping each synchronous
 * result in an already completed task. The grid, total count and report download share Filters for
 * entity, plant, dates, rejection code and purchase item. The flag given to Filters decides
 * whether page number and size are added, and only the grid passes true.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class RawMaterialRejectionRegisterDataProvider
    {
        public Task<DataTable> GetAllRejectionCode(RawMaterialRejectionRequestContext obj) =>
            Task.FromResult(GetDataTable("RMRejectionGetAllRejectionCode", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetItemName(RawMaterialRejectionRequestContext obj) =>
            Task.FromResult(GetDataTable("RMRejectionGetItemName", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetAllRecord(RawMaterialRejectionRequestContext obj) =>
            Task.FromResult(GetDataTable("RMRejectionGetAllRecord", p => Filters(p, obj, true)));

        /// <summary>
        /// Filters runs with paged false, so the count is not tied to a page; Convert.ToInt32 turns
        /// a null scalar into 0 and throws InvalidCastException on DBNull.
        /// </summary>
        public Task<int> GetTotalRecords(RawMaterialRejectionRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("RMRejectionTotalRecords", p => Filters(p, obj, false))));

        public Task<DataTable> GetAllReportRecord(RawMaterialRejectionRequestContext obj) =>
            Task.FromResult(GetDataTable("RMRejectionGetAllReportRecord", p => Filters(p, obj, false)));

        /// <summary>
        /// Keyed on RejectionId alone, unlike the list queries, which are scoped by entity.
        /// </summary>
        public Task<DataTable> GetCoatDetail(RawMaterialRejectionRequestContext obj) =>
            Task.FromResult(GetDataTable("RMRejectionGetCoatDetail", p => p.AddWithValue("@RejectionId", obj.RejectionId)));

        private static void Filters(MySqlParameterCollection p, RawMaterialRejectionRequestContext obj, bool paged)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@RejectionCode", obj.RejectionCode);
            p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId);
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}

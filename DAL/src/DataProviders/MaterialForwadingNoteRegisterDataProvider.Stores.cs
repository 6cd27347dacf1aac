/*
 * Reads the material issue register: an item lookup by entity, one page of rows, and the total for
 * the same filters. The page and the count share Filters, so they always send identical filter
 * values; only the page query also sends paging.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class MaterialForwadingNoteRegisterDataProvider
    {
        public Task<DataTable> GetItemCodeItemNameMaterialIssue(MaterialForwadingNoteRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetItemCodeItemNameMaterialIssue", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetAllDataMaterialIssue(MaterialForwadingNoteRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetAllDataMaterialIssue", p => Filters(p, obj, true)));

        /// <summary>
        /// Convert.ToInt32 turns a null scalar into 0 but throws on DBNull.
        /// </summary>
        public Task<int> GetTotalRecords(MaterialForwadingNoteRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("MaterialIssueNoteTotalRecords", p => Filters(p, obj, false))));

        private static void Filters(MySqlParameterCollection p, MaterialForwadingNoteRegisterRequestContext obj, bool paged)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId);
            // Paging goes only to the page query, so the count gets five parameters and the page
            // seven.
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}

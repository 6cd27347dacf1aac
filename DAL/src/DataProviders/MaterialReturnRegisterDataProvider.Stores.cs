/*
 * Reads the store return register: item and issue-number lookups by entity, one page of returns,
 * the matching count and an unpaged download. The last three share Filters with six filter values,
 * so they filter alike; only the page query adds paging.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class MaterialReturnRegisterDataProvider
    {
        public Task<DataTable> GetItemData(MaterialReturnRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("StoreReturnGetItemData", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> StoreReturnGetIssueNo(MaterialReturnRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("StoreReturnGetIssueNo", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetStoreReturnDetails(MaterialReturnRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetStoreReturnDetails", p => Filters(p, obj, true)));

        /// <summary>
        /// A null scalar gives 0; DBNull makes Convert.ToInt32 throw.
        /// </summary>
        public Task<int> GetTotalRecords(MaterialReturnRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("StoreReturnTotalRecords", p => Filters(p, obj, false))));

        /// <summary>
        /// Same six parameters as the count, so no paging is sent.
        /// </summary>
        public Task<DataTable> GetStoreReturnDataForDownload(MaterialReturnRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetStoreReturnDataForDownload", p => Filters(p, obj, false)));

        private static void Filters(MySqlParameterCollection p, MaterialReturnRegisterRequestContext obj, bool paged)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId);
            p.AddWithValue("@IssueNo", obj.IssueNo);
            // Example: the page query sends eight parameters, the count and the download six.
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}

/*
 * Serves the foundry return register: a page of items, the total count, lookups for names, metals
 * and return types, and a delete. The page and count calls both build their filters through
 * AddFilters. Both filter by the same purchase item, metal and entity, so their results agree;
 * only the page call adds the page number and size. Some methods return a DataTable directly,
 * while others wrap a synchronous result in Task.FromResult.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class FoundryReturnsRegisterDataProvider
    {
        public DataTable GetFoundryReturnMasterDetails(GetFoundryReturnRequestContext obj) =>
            GetDataTable("GetFoundryReturnMasterDetails", p =>
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
                AddFilters(p, obj);
            });

        /// <summary>
        /// Uses the page call's filters without paging, so the total covers every matching row; a
        /// null scalar converts to 0.
        /// </summary>
        public Task<int> GetTotalRecordsFoundryReturn(GetFoundryReturnRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetTotalRecordsFoundryReturn", p => AddFilters(p, obj))));

        public DataTable GetPurchaseMetalDetailsByPurchaseItemID(GetFoundryReturnRequestContext obj) =>
            GetDataTable("GetPurchaseMetalDetailsByPurchaseItemID", p => p.AddWithValue("@PurchaseItemID", obj.PurchaseItemID));

        public DataTable GetItemNameItemCodeFoundryReturn(GetFoundryReturnRequestContext obj) =>
            GetDataTable("GetItemNameItemCodeFoundryReturn", p => p.AddWithValue("@EntityId", obj.EntityId));

        public DataTable GetMetalMasterunblock(GetFoundryReturnRequestContext obj) =>
            GetDataTable("GetMetalMasterunblock", p => p.AddWithValue("@EntityId", obj.EntityId));

        public DataTable GetRRType() => GetDataTable("GetRRType");

        /// <summary>
        /// Sends the entity id along with the item id, and turns the scalar result into an int.
        /// </summary>
        public Task<int> Delete_From_PurchaseItemMaster_Foundry_Return(GetFoundryReturnRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("Delete_From_PurchaseItemMaster_Foundry_Return", p =>
            {
                p.AddWithValue("@PurchaseItemID", obj.PurchaseItemID);
                p.AddWithValue("@EntityId", obj.EntityId);
            })));

        /// <summary>
        /// Filters shared by the page and count calls; a change here changes both and keeps the
        /// total in line with the pages.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, GetFoundryReturnRequestContext obj)
        {
            p.AddWithValue("@PurchaseItemID", obj.PurchaseItemID);
            p.AddWithValue("@MetalId", obj.MetalId);
            p.AddWithValue("@EntityId", obj.EntityId);
        }
    }
}

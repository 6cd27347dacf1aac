/*
 * Saves and looks up foundry return items. Insert and update share AddItem for the item fields;
 * update also sends PurchaseItemID first to pick the row. Both turn the scalar into an int status.
 * The Task-returning methods run the database call synchronously and wrap the finished result with
 * Task.FromResult, so awaiting them does not free the thread while the query runs.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request.Masters;
using MySqlConnector;

namespace DAL
{
    public partial class FoundryReturnMasterDataProvider
    {
        /// <summary>
        /// 1 when stored, -1 when the entity already holds an item of that name.
        /// </summary>
        public Task<int> InsertFoundryReturnsAsync(FoundryReturnRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("InsertFoundryReturns", p => AddItem(p, obj))));

        /// <summary>
        /// 1 when changed, 0 when no such item, -1 when another item has that name.
        /// </summary>
        public Task<int> UpdateFoundryReturnsAsync(FoundryReturnRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("UpdateFoundryReturns", p =>
            {
                // The item id picks the row to change; the remaining fields come from AddItem, the
                // same as on insert.
                p.AddWithValue("@PurchaseItemID", obj.PurchaseItemID);
                AddItem(p, obj);
            })));

        public Task<DataTable> GetRRMetalPurchaseItem(FoundryReturnRequestContext obj) =>
            Task.FromResult(GetDataTable("GetRRMetalPurchaseItem", p =>
            {
                p.AddWithValue("@MetalId", obj.MetalId);
                p.AddWithValue("@EntityId", obj.EntityId);
            }));

        public Task<DataTable> FetchColorCode(FoundryReturnRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchColorCode"));

        /// <summary>
        /// Adds the item fields that insert and update both send, so a field added here reaches
        /// both calls.
        /// </summary>
        private static void AddItem(MySqlParameterCollection p, FoundryReturnRequestContext obj)
        {
            p.AddWithValue("@ItemCode", obj.ItemCode);
            p.AddWithValue("@ItemName", obj.ItemName);
            p.AddWithValue("@MetalId", obj.MetalId);
            p.AddWithValue("@RRType", obj.RRType);
            p.AddWithValue("@ColorCode", obj.ColorCode);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@UserId", obj.UserId);
        }
    }
}

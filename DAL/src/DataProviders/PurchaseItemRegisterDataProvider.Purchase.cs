/*
 * Queries the purchase item register. A paged list, its total and an Excel export share
 * AddFilters, while the per-item calls send only the item id plus entity or user where needed.
 * Table methods return DataTable directly, while the count and delete wrap their synchronous
 * result in a completed task.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class PurchaseItemRegisterDataProvider
    {
        /// <summary>
        /// Paging comes first, then the six shared filters; the total and Excel calls send the same
        /// filters without paging.
        /// </summary>
        public DataTable GetPurchaseItemMasterDetails(PurchaseItemRegisterRequestContext obj) =>
            GetDataTable("GetPurchaseItemMasterDetails", p => { p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); AddFilters(p, obj); });

        /// <summary>
        /// A null scalar converts to 0; DBNull would throw.
        /// </summary>
        public Task<int> GetTotalPurchaseItemMasterDetails(PurchaseItemRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetTotalPurchaseItemMasterDetails", p => AddFilters(p, obj))));

        public DataTable GetPurchaseItemDetailsExcel(PurchaseItemRegisterRequestContext obj) =>
            GetDataTable("GetPurchaseItemDetailsExcel", p => AddFilters(p, obj));

        /// <summary>
        /// Sends the six filters as held in the request, with no null or blank mapping.
        /// </summary>
        private static void AddFilters(MySqlConnector.MySqlParameterCollection p, PurchaseItemRegisterRequestContext obj)
        {
            p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId); p.AddWithValue("@PurchaseItemGroupId", obj.PurchaseItemGroupId);
            p.AddWithValue("@PurchaseItemCategoryId", obj.PurchaseItemCategoryId); p.AddWithValue("@PurchaseItemTypeId", obj.PurchaseItemTypeId); p.AddWithValue("@IsActive", obj.IsActive);
        }

        public DataTable GetDetailsFromPurchaseItemMaster(PurchaseItemRegisterRequestContext obj) =>
            GetDataTable("GetDetailsFromPurchaseItemMaster", p => p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId));

        public DataTable GetCustomersFromCustomerPurchaseitemMappping(PurchaseItemRegisterRequestContext obj) =>
            GetDataTable("GetCustomersFromCustomerPurchaseitemMappping", p => p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId));

        /// <summary>
        /// Stock for one item, narrowed by entity as well as the item id.
        /// </summary>
        public DataTable Fetch_Item_Stock(PurchaseItemRegisterRequestContext obj) =>
            GetDataTable("Fetch_Item_Stock", p => { p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId); p.AddWithValue("@EntityId", obj.EntityId); });

        /// <summary>
        /// Sends the acting user along with the item id; the returned int is whatever
        /// ExecuteNonQuery reports.
        /// </summary>
        public Task<int> Delete_From_PurchaseItemMaster(PurchaseItemRegisterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("Delete_From_PurchaseItemMaster", p => { p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId); p.AddWithValue("@UserId", obj.UserId); }));
    }
}

/*
 * Serves a paged register of service items and the lookup lists that go with it. The page query
 * and the total-count query both call AddFilters, so they apply the same filter values and the
 * total matches the pages. Only the page query adds PageNumber and PageSize.
 */
using System;
using System.Data;
using System.Threading.Tasks;

namespace DAL
{
    public partial class ServiceItemRegisterDataProvider
    {
        /// <summary>
        /// The paging values go in first, then the filters from AddFilters, which is the same set
        /// the total count sends.
        /// </summary>
        public DataTable GetServiceItemMasterDetails(ServiceItemRegisterRequestContext obj) =>
            GetDataTable("GetServiceItemMasterDetails", p => { p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); AddFilters(p, obj); });

        /// <summary>
        /// A null scalar converts to 0, so a result with no rows reads as zero records.
        /// </summary>
        public Task<int> GetTotalRecords(ServiceItemRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetServiceItemTotalRecords", p => AddFilters(p, obj))));

        /// <summary>
        /// A filter added or changed here alters both the page query and its total, which keeps the
        /// two consistent.
        /// </summary>
        private static void AddFilters(MySqlConnector.MySqlParameterCollection p, ServiceItemRegisterRequestContext obj)
        {
            p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@ServiceItemId", obj.ServiceItemId); p.AddWithValue("@ServiceCode", obj.ServiceCode); p.AddWithValue("@PurchaseItemTypeId", obj.PurchaseItemTypeId);
        }

        public DataTable GetServiceItemName(ServiceItemRegisterRequestContext obj) =>
            GetDataTable("GetServiceItemName", p => p.AddWithValue("@EntityId", obj.EntityId));

        public DataTable GetServiceCode(ServiceItemRegisterRequestContext obj) =>
            GetDataTable("GetServiceCode", p => p.AddWithValue("@EntityId", obj.EntityId));

        public DataTable GetItemTypeForServiceItem(ServiceItemRegisterRequestContext obj) =>
            GetDataTable("GetItemTypeForServiceItem", p => p.AddWithValue("@EntityId", obj.EntityId));

        public DataTable GetServiceItemMasterDetailsById(ServiceItemRegisterRequestContext obj) =>
            GetDataTable("GetServiceItemMasterDetailsById", p => p.AddWithValue("@ServiceItemId", obj.ServiceItemId));
    }
}

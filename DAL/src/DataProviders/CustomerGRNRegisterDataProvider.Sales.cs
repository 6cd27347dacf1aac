/*
 * Reads the customer GRN register: a paged list, its total count, an unpaged download and the item
 * lines of one GRN. The first three share AddGRNFilters, so they filter by the same six values,
 * and only the list adds @PageNumber and @PageSize. Each result is computed synchronously and
 * returned as a completed task.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class CustomerGRNRegisterDataProvider
    {
        public Task<DataTable> GetAllRecordCustomerGRN(CustomerGRNRegister obj) =>
            Task.FromResult(GetDataTable("GetAllRecordCustomerGRN", p => { AddGRNFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); }));

        public Task<int> GetTotalRecords(CustomerGRNRegister obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetTotalRecordsCustomerGRN", p => AddGRNFilters(p, obj))));

        public Task<DataTable> DownloadCustomerGRN(CustomerGRNRegister obj) =>
            Task.FromResult(GetDataTable("DownloadCustomerGRN", p => AddGRNFilters(p, obj)));

        public Task<DataTable> ItemDetailCustomerGRN(CustomerGRNRegister obj) =>
            Task.FromResult(GetDataTable("ItemDetailCustomerGRN", p => p.AddWithValue("@GRNId", obj.GRNId)));

        /// <summary>
        /// Sends six values. The GRN id acts as a filter here, and it is also the only key
        /// ItemDetailCustomerGRN sends.
        /// </summary>
        private static void AddGRNFilters(MySqlParameterCollection p, CustomerGRNRegister obj)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@CustomerId", obj.CustomerId);
            p.AddWithValue("@GRNId", obj.GRNId);
            p.AddWithValue("@DateFrom", obj.DateFrom);
            p.AddWithValue("@DateTo", obj.DateTo);
        }
    }
}

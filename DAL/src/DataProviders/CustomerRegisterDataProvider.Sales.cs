/*
 * Serves the customer register: a paged list with its total count, address, contact and bank rows,
 * an export table, per-customer lookups by Guid and a delete. The filtered calls share
 * AddCustomerFilters. Because of that, the list, count and export receive identical filter
 * parameters, and the count matches the pages.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class CustomerRegisterDataProvider
    {
        /// <summary>
        /// Only the list takes paging: the filters are added first, then page number and size.
        /// </summary>
        public DataTable GetCustomerDetail(CustomerRegisterRequestContext obj) =>
            GetDataTable("GetCustomerDetail", p => { AddCustomerFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); });

        /// <summary>
        /// Convert.ToInt32 turns a null scalar into 0 but throws on DBNull.
        /// </summary>
        public Task<int> GetTotalCustomerRecords(CustomerRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetTotalCustomerRecords", p => AddCustomerFilters(p, obj))));

        public DataTable FetchCustomerAddressDetail(CustomerRegisterRequestContext obj) =>
            GetDataTable("FetchCustomerAddressDetail", p => AddCustomerFilters(p, obj));

        public DataTable FetchCustomerContactDetail(CustomerRegisterRequestContext obj) =>
            GetDataTable("FetchCustomerContactDetail", p => AddCustomerFilters(p, obj));

        public DataTable FetchCustomerBankDetail(CustomerRegisterRequestContext obj) =>
            GetDataTable("FetchCustomerBankDetail", p => AddCustomerFilters(p, obj));

        public DataTable CustomerDetailExcel(CustomerRegisterRequestContext obj) =>
            GetDataTable("CustomerDetailExcel", p => AddCustomerFilters(p, obj));

        /// <summary>
        /// These four lookups take just the customer id and skip the name, code, active and
        /// location filters.
        /// </summary>
        public DataTable GetCustomerContactDetail(Guid customerId) => GetDataTable("GetCustomerContactDetail", p => p.AddWithValue("@CustomerId", customerId));

        public DataTable GetCustomerBankDetail(Guid customerId) => GetDataTable("GetCustomerBankDetail", p => p.AddWithValue("@CustomerId", customerId));

        public DataTable GetTestingChargeDetail(Guid customerId) => GetDataTable("GetTestingChargeDetail", p => p.AddWithValue("@CustomerId", customerId));

        public DataTable GetTDDetail(Guid customerId) => GetDataTable("GetTDDetail", p => p.AddWithValue("@CustomerId", customerId));

        /// <summary>Flags the customer deleted; returns the rows changed.</summary>
        public Task<int> DeleteCustomerMaster(CustomerRegisterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteCustomerMaster", p => { p.AddWithValue("@CustomerId", obj.CustomerId); p.AddWithValue("@UserId", obj.UserId); }));

        private static void AddCustomerFilters(MySqlParameterCollection p, CustomerRegisterRequestContext obj)
        {
            p.AddWithValue("@CustomerId", obj.CustomerId);
            p.AddWithValue("@CustomerName", obj.CustomerName);
            p.AddWithValue("@CustomerCode", obj.CustomerCode);
            p.AddWithValue("@Active", obj.Active);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
        }
    }
}

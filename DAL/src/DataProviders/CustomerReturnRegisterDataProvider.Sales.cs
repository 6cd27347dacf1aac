/*
 * Serves the customer return register: lookups for casting code, casting name and return number, a
 * paged search with its total count, a full download, per-return checks and the report layout
 * name. The lookups, search, count and download all go through AddReturnFilters, so they receive
 * the same seven filter parameters. Only the search adds paging.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class CustomerReturnRegisterDataProvider
    {
        public Task<DataTable> GetCastingCode_Cusreturn(CustomerReturnRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCastingCode_Cusreturn", p => AddReturnFilters(p, obj)));

        public Task<DataTable> GetCastingName_Cusreturn(CustomerReturnRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCastingName_Cusreturn", p => AddReturnFilters(p, obj)));

        public Task<DataTable> GetCusreturnno(CustomerReturnRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCusreturnno", p => AddReturnFilters(p, obj)));

        public Task<DataTable> SearchingAllRecords(CustomerReturnRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("SearchingAllRecordsCusreturn", p => { AddReturnFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); }));

        /// <summary>
        /// Uses the same filters without paging, so the total covers every match the search pages
        /// through.
        /// </summary>
        public Task<int> GetTotalRecords(CustomerReturnRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetTotalRecordsCusreturn", p => AddReturnFilters(p, obj))));

        public Task<DataTable> CheckInwardtakenForcusreturn(CustomerReturnRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CheckInwardtakenForcusreturn", p => p.AddWithValue("@CustomerReturnId", obj.CustomerReturnId)));

        /// <summary>
        /// The scalar goes through Convert.ToInt32: a null result gives 0, while DBNull throws.
        /// </summary>
        public Task<int> CheckForMakeInvoice(CustomerReturnRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckForMakeInvoice", p => p.AddWithValue("@CustomerReturnId", obj.CustomerReturnId))));

        public Task<DataTable> GetingCustomerReturnEntry(CustomerReturnRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetingCustomerReturnEntry", p => p.AddWithValue("@CustomerReturnId", obj.CustomerReturnId)));

        /// <summary>The report layout name configured for the page code.</summary>
        public Task<string> GetDynamicRdlcName(CustomerReturnRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToString(ExecuteScalar("GetDynamicRdlcName", p => { p.AddWithValue("@PageCode", obj.PageCode); p.AddWithValue("@EntityId", obj.EntityId); })));

        /// <summary>
        /// Uses the same filters as the search but no page parameters, so every matching row comes
        /// back in one table.
        /// </summary>
        public Task<DataTable> DownloadAllRecords(CustomerReturnRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("DownloadAllRecordsCusreturn", p => AddReturnFilters(p, obj)));

        private static void AddReturnFilters(MySqlParameterCollection p, CustomerReturnRegisterRequestContext obj)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@CastingId", obj.CastingID);
            p.AddWithValue("@CustomerId", obj.CustomerId);
            p.AddWithValue("@CustomerReturnId", obj.CustomerReturnId);
            p.AddWithValue("@DateFrom", obj.DateFrom);
            p.AddWithValue("@DateTo", obj.DateTo);
        }
    }
}

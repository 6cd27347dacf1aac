/*
 * Serves the gate pass inward register. It offers supplier, return number and party lookups by
 * entity, a paged inward list, its count, a report and the outward challan set. The list, count
 * and report borrow GetpassRegisterDataProvider.Filters, so this register filters on the same
 * eight fields as the return register. A change to Filters changes both registers.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class GatepassInOutRegisterDataProvider
    {
        public Task<DataTable> GetSupplierName(GetpassRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GatepassGetSupplierName", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetReturnNo(GetpassRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GatepassGetReturnNo", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetInwardDetails(GetpassRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GatepassGetInwardDetails", p => GetpassRegisterDataProvider.Filters(p, obj, true)));

        /// <summary>
        /// Same filters as the inward list but unpaged, so the count covers all matching rows.
        /// </summary>
        public Task<int> GetTotalRecords(GetpassRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GatepassInwardTotalRecords", p => GetpassRegisterDataProvider.Filters(p, obj, false))));

        public Task<DataTable> GetInwardDetailsReport(GetpassRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GatepassGetInwardDetailsReport", p => GetpassRegisterDataProvider.Filters(p, obj, false)));

        public Task<DataTable> GetPartyName(GetpassRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GatepassGetPartyName", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataSet> GetOutwardDetailsForChallan(GetpassRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("GatepassGetOutwardDetailsForChallan", p => p.AddWithValue("@GatePassId", obj.GatePassId)));
    }
}

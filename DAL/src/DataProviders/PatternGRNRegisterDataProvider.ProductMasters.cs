/*
 * Reads pattern GRN register data for combos, a paged list, its count, a report and reference
 * lookups. AddFilters feeds the list, the count and the report, so the nine filters stay identical
 * across them and the count matches the pages. Four reference lookups go through ByInward and
 * differ only in the command they name. The supplier lookups pass just the supplier id, plus the
 * entity for PO numbers.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class PatternGRNRegisterDataProvider
    {
        public DataTable InwardRegisterComboFill(PatternGRNRegisterRequestContext obj) =>
            GetDataTable("PatternInwardRegisterComboFill", p => p.AddWithValue("@EntityId", obj.EntityId));

        /// <summary>
        /// Filters come first, then page number and size. The count below uses the same filters
        /// without paging.
        /// </summary>
        public DataTable GetAllData(PatternGRNRegisterRequestContext obj) =>
            GetDataTable("PatternGRN_GetAllData", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); });

        /// <summary>
        /// ExecuteScalar runs before the task is made, so awaiting this adds no asynchrony.
        /// Convert.ToInt32 turns a null result into 0.
        /// </summary>
        public Task<int> GetTotalRecords(PatternGRNRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("PatternGRN_GetTotalRecords", p => AddFilters(p, obj))));

        public DataTable GetPONo(PatternGRNRegisterRequestContext obj) =>
            GetDataTable("PatternGRN_GetPONo", p => { p.AddWithValue("@SupplierId", obj.SupplierId); p.AddWithValue("@EntityId", obj.EntityId); });

        public DataTable GetInwadNo(PatternGRNRegisterRequestContext obj) =>
            GetDataTable("PatternGRN_GetInwadNo", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); });

        public DataTable GetAgainstRefNo(PatternGRNRegisterRequestContext obj) => ByInward("PatternGRN_GetAgainstRefNo", obj);

        public DataTable GetAgainstRefRate(PatternGRNRegisterRequestContext obj) => ByInward("PatternGRN_GetAgainstRefRate", obj);

        /// <summary>
        /// Despite the raw material name, this runs PatternGRN_GetInwardRegisterReport with every
        /// filter and no paging.
        /// </summary>
        public DataTable GetRawMaterialInwardRegisterReport(PatternGRNRegisterRequestContext obj) =>
            GetDataTable("PatternGRN_GetInwardRegisterReport", p => AddFilters(p, obj));

        public DataTable GetCustomerFlag(PatternGRNRegisterRequestContext obj) =>
            GetDataTable("PatternGRN_GetCustomerFlag", p => p.AddWithValue("@SupplierId", obj.SupplierId));

        public DataTable GetAgainstRefNoPurchaseReturn(PatternGRNRegisterRequestContext obj) => ByInward("PatternGRN_GetAgainstRefNoPurchaseReturn", obj);

        public DataTable GetAgainstRefRatePurchaseReturn(PatternGRNRegisterRequestContext obj) => ByInward("PatternGRN_GetAgainstRefRatePurchaseReturn", obj);

        /// <summary>
        /// Shared by the against-ref number and rate lookups, for purchases and purchase returns
        /// alike. Both keys come from the request.
        /// </summary>
        private DataTable ByInward(string procedureName, PatternGRNRegisterRequestContext obj) =>
            GetDataTable(procedureName, p => { p.AddWithValue("@InwardId", obj.InwardId); p.AddWithValue("@EntityId", obj.EntityId); });

        private static void AddFilters(MySqlParameterCollection p, PatternGRNRegisterRequestContext obj)
        {
            p.AddWithValue("@InwardId", obj.InwardId); p.AddWithValue("@PatternId", obj.PatternId); p.AddWithValue("@SupplierId", obj.SupplierId);
            p.AddWithValue("@PurchaseOrderId", obj.PurchaseOrderId); p.AddWithValue("@CustomerFlag", obj.CustomerFlag); p.AddWithValue("@DateFrom", obj.DateFrom);
            p.AddWithValue("@DateTo", obj.DateTo); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
        }
    }
}

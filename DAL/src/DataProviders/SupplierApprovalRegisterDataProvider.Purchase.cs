/*
 * Serves the supplier approval register: lookup lists, a paged evaluation list with a matching
 * total, and each evaluation's uploaded files and criteria. The page and total queries both call
 * AddFilters, so they apply identical entity, supplier, item, GRN and date filters. Only the page
 * query adds PageNumber and PageSize. Every method runs synchronously and returns the base's
 * result directly.
 */
using System;
using System.Data;
using DAL.Models.Request;

namespace DAL
{
    public partial class SupplierApprovalRegisterDataProvider
    {
        public DataTable GetGRNNo(SupplierApprovalRegister obj) =>
            GetDataTable("SupplierApprovalGetGRNNo", p => p.AddWithValue("@EntityId", obj.EntityId));

        public DataTable GetOnlySampleItemNameCode(SupplierApprovalRegister obj) =>
            GetDataTable("SupplierApprovalGetOnlySampleItemNameCode", p => p.AddWithValue("@EntityId", obj.EntityId));

        /// <summary>
        /// The paging values go first, then the filters shared with the total count.
        /// </summary>
        public DataTable GetEvaluationDetailsRegister(SupplierApprovalRegister obj) =>
            GetDataTable("GetEvaluationDetailsRegister", p => { p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); AddFilters(p, obj); });

        /// <summary>
        /// This is the total for GetEvaluationDetailsRegister. A null scalar converts to 0, so an
        /// empty result reads as zero records.
        /// </summary>
        public int GetTotalEvaluationRegister(SupplierApprovalRegister obj) =>
            Convert.ToInt32(ExecuteScalar("GetTotalEvaluationRegister", p => AddFilters(p, obj)));

        /// <summary>
        /// A filter changed here changes both the page and its total, which keeps the page count
        /// consistent with the rows.
        /// </summary>
        private static void AddFilters(MySqlConnector.MySqlParameterCollection p, SupplierApprovalRegister obj)
        {
            p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@SupplierId", obj.SupplierId); p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId); p.AddWithValue("@GRNNo", obj.GRNNo);
            p.AddWithValue("@FromDate", obj.FromDate); p.AddWithValue("@ToDate", obj.ToDate);
        }

        /// <summary>
        /// Keyed only by the evaluation id, as is the criteria lookup below.
        /// </summary>
        public DataTable GetSampleInspUploadedFiles(SupplierApprovalRegister obj) =>
            GetDataTable("GetSampleInspUploadedFiles", p => p.AddWithValue("@EvaluationId", obj.EvaluationId));

        public DataTable GetCrieteriaDetailsForSampleReports(SupplierApprovalRegister obj) =>
            GetDataTable("GetCrieteriaDetailsForSampleReports", p => p.AddWithValue("@EvaluationId", obj.EvaluationId));

        public DataTable GetCustomerAddress(SupplierApprovalRegister obj) =>
            GetDataTable("SupplierApprovalGetCustomerAddress", p => p.AddWithValue("@SupplierId", obj.SupplierId));

        public DataTable GetCriteriaPercentage(SupplierApprovalRegister obj) =>
            GetDataTable("GetCriteriaPercentage", p => p.AddWithValue("@EntityId", obj.EntityId));
    }
}

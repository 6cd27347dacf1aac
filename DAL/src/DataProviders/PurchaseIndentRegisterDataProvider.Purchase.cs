/*
 * Reads the purchase indent register from stored procedures. Each method takes a
 * PurchaseIndentRegisterRequestContext and returns its result inside an already completed task.
 * The list page, its total and the download share AddFilters, so a change there reaches all three;
 * the per-indent lookups read only IndentID from the request.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class PurchaseIndentRegisterDataProvider
    {
        public Task<DataTable> IndentRegisterComboFill(PurchaseIndentRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("IndentRegisterComboFill", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@Type", obj.Type); }));

        /// <summary>
        /// Paging values are added before the shared filters and are the only difference from the
        /// total and download calls.
        /// </summary>
        public Task<DataTable> GetIndentData(PurchaseIndentRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetPurchaseIndentData", p => { p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); AddFilters(p, obj); }));

        /// <summary>
        /// A null scalar becomes 0 through Convert.ToInt32; DBNull would throw.
        /// </summary>
        public Task<int> GetTotalRecords(PurchaseIndentRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetPurchaseIndentTotalRecords", p => AddFilters(p, obj))));

        public Task<DataTable> GetIndentDataForDownload(PurchaseIndentRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetPurchaseIndentDataForDownload", p => AddFilters(p, obj)));

        /// <summary>
        /// Sends the request's eleven filter fields exactly as held, with no blank-to-DBNull
        /// mapping, so the procedure receives whatever defaults the request object carries.
        /// </summary>
        private static void AddFilters(MySqlConnector.MySqlParameterCollection p, PurchaseIndentRegisterRequestContext obj)
        {
            p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@StartDate", obj.StartDate); p.AddWithValue("@EndDate", obj.EndDate);
            p.AddWithValue("@IndentID", obj.IndentID); p.AddWithValue("@EmployeeId", obj.EmployeeId); p.AddWithValue("@DepartmentId", obj.DepartmentId); p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId);
            p.AddWithValue("@IsDelivered", obj.IsDelivered); p.AddWithValue("@IsShortClose", obj.IsShortClose); p.AddWithValue("@IsALL", obj.IsALL);
        }

        public Task<DataTable> GetIndentByIndentId(PurchaseIndentRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetIndentByIndentId", p => p.AddWithValue("@IndentID", obj.IndentID)));

        public Task<DataTable> GetIndentTransByIndentId(PurchaseIndentRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetIndentTransByIndentId", p => p.AddWithValue("@IndentID", obj.IndentID)));

        public Task<DataTable> GetIndentDataById(PurchaseIndentRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetIndentDataById", p => p.AddWithValue("@IndentID", obj.IndentID)));
    }
}

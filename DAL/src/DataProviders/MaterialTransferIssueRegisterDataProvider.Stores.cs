/*
 * Reads the material issue register and its filter lookups. Most lookups send the entity alone;
 * the category list also sends the chosen group, the item list takes an ItemRequestContext with
 * group, subgroup and type, and the department list sends nothing. The page, the count and three
 * reports all use Filters with the same twelve filter values, and only the page query adds paging,
 * so the count and the reports are sent no page values. Each call runs synchronously and is
 * wrapped with Task.FromResult.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class MaterialTransferIssueRegisterDataProvider
    {
        public Task<DataTable> GetSeries(MaterialTransferIssueRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MaterialIssueGetSeries", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetPurchaseItemGroupDetails(MaterialTransferIssueRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MaterialIssueGetPurchaseItemGroupDetails", p => p.AddWithValue("@EntityId", obj.EntityId)));

        /// <summary>
        /// The only register lookup that sends a second value: the group, taken from the same
        /// request object as the entity.
        /// </summary>
        public Task<DataTable> GetPurchaseItemCategoryDetails(MaterialTransferIssueRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MaterialIssueGetPurchaseItemCategoryDetails", p =>
            {
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@PurchaseItemGroupId", obj.PurchaseItemGroupId);
            }));

        public Task<DataTable> GetPurchaseItemTypeDetails(MaterialTransferIssueRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MaterialIssueGetPurchaseItemTypeDetails", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetEmployeeRecord(MaterialTransferIssueRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MaterialIssueGetEmployeeRecord", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetItemNameItemCodeDetails(ItemRequestContext obj) =>
            Task.FromResult(GetDataTable("MaterialIssueGetItemNameItemCodeDetails", p =>
            {
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@ItemGroupId", obj.ItemGroupId);
                p.AddWithValue("@ItemSubGroupId", obj.ItemSubGroupId);
                p.AddWithValue("@ItemTypeId", obj.ItemTypeId);
            }));

        /// <summary>
        /// Sends no parameters at all, not even the entity the other lookups send.
        /// </summary>
        public Task<DataTable> GetDepartment() => Task.FromResult(GetDataTable("MaterialIssueGetDepartment"));

        public Task<DataTable> GetMaterialIssueno(MaterialTransferIssueRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetMaterialIssueno", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetAllRecord(MaterialTransferIssueRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MaterialIssueGetAllRecord", p => Filters(p, obj, true)));

        /// <summary>
        /// Convert.ToInt32 maps a null scalar to 0 and throws on DBNull.
        /// </summary>
        public Task<int> GetTotalRecords(MaterialTransferIssueRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("MaterialIssueTotalRecords", p => Filters(p, obj, false))));

        /// <summary>
        /// This report, the heat-and-batch consumption and the department-wise report all send the
        /// twelve filters without paging.
        /// </summary>
        public Task<DataTable> MaterialIssueRegisterReport(MaterialTransferIssueRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MaterialIssueRegisterReport", p => Filters(p, obj, false)));

        public Task<DataTable> GetHeatWiseBatchWIseIssueConsumption(MaterialTransferIssueRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetHeatWiseBatchWIseIssueConsumption", p => Filters(p, obj, false)));

        public Task<DataTable> DepartmentWiseMaterialIssueReport(MaterialTransferIssueRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("DepartmentWiseMaterialIssueReport", p => Filters(p, obj, false)));

        /// <summary>
        /// One issue by its ID; none of the filters, not even the entity, is sent.
        /// </summary>
        public Task<DataTable> GetMaterialIssueById(MaterialTransferIssueRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetMaterialIssueById", p => p.AddWithValue("@IssueId", obj.IssueId)));

        /// <summary>
        /// Adds twelve filter values from the request in a fixed order; a filter added here reaches
        /// the page, the count and all three reports at once.
        /// </summary>
        private static void Filters(MySqlParameterCollection p, MaterialTransferIssueRegisterRequestContext obj, bool paged)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@SeriesId", obj.SeriesId);
            p.AddWithValue("@PurchaseItemGroupId", obj.PurchaseItemGroupId);
            p.AddWithValue("@PurchaseItemCategoryId", obj.PurchaseItemCategoryId);
            p.AddWithValue("@PurchaseItemTypeId", obj.PurchaseItemTypeId);
            p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId);
            p.AddWithValue("@DepartmentId", obj.DepartmentId);
            p.AddWithValue("@EmployeeId", obj.EmployeeId);
            p.AddWithValue("@IssueNo", obj.IssueNo);
            // Example: the page query sends fourteen parameters, every other Filters call twelve.
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}

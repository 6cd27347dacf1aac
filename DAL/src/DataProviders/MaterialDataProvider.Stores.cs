/*
 * Runs the material requisition procedures: two register lists, the items of one requisition, and
 * approve or disapprove. Every call except the item list does its database work first and only
 * then wraps the result with Task.FromResult, so a failure throws straight out of the method
 * instead of faulting the returned task. Both register lists build their fourteen parameters
 * through ListFilters, so they send the same names in the same order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using MySqlConnector;

namespace DAL
{
    public partial class MaterialDataProvider
    {
        /// <summary>
        /// All fourteen values are passed as given and none is checked or defaulted here, so a zero
        /// or Guid.Empty reaches the procedure as that value.
        /// </summary>
        public Task<DataTable> GetMaterialRequisitionRegisterListAsync(long pageNumber, long pageSize, string dateFrom, string dateTo, long employeeId, string mrStatus, Guid purchaseItemId, long entityId, string plantId, int mra, string mrCode, Guid purchaseItemGroupId, Guid purchaseItemSubGroupId, Guid purchaseItemTypeId) =>
            Task.FromResult(GetDataTable("GetMaterialRequisitionRegisterList", p => ListFilters(p, pageNumber, pageSize, dateFrom, dateTo, employeeId, mrStatus, purchaseItemId, entityId, plantId, mra, mrCode, purchaseItemGroupId, purchaseItemSubGroupId, purchaseItemTypeId)));

        /// <summary>
        /// Same parameters as the web list but a different procedure, so a change to ListFilters
        /// reaches both lists.
        /// </summary>
        public Task<DataTable> GetDesktopMaterialRequisitionRegisterListAsync(long pageNumber, long pageSize, string dateFrom, string dateTo, long employeeId, string mrStatus, Guid purchaseItemId, long entityId, string plantId, int mra, string mrCode, Guid purchaseItemGroupId, Guid purchaseItemSubGroupId, Guid purchaseItemTypeId) =>
            Task.FromResult(GetDataTable("GetDesktopMaterialRequisitionRegisterList", p => ListFilters(p, pageNumber, pageSize, dateFrom, dateTo, employeeId, mrStatus, purchaseItemId, entityId, plantId, mra, mrCode, purchaseItemGroupId, purchaseItemSubGroupId, purchaseItemTypeId)));

        /// <summary>
        /// Item rows of one requisition, mapped to T by the base class; the only method here that
        /// returns the base call's own task rather than one made by Task.FromResult.
        /// </summary>
        public Task<IEnumerable<T>> GetMaterialRequisitionItemListAsync<T>(long mrId) =>
            GetListAsync<T>("GetMaterialRequisitionItemList", p => p.AddWithValue("@MRID", mrId));

        /// <summary>
        /// Returns ExecuteNonQuery's count unchanged rather than a bool, so callers test the number
        /// themselves.
        /// </summary>
        public Task<int> ApproveMaterialRequisitionAsync(long mrId, long userId) =>
            Task.FromResult(ExecuteNonQuery("ApproveMaterialRequisition", p =>
            {
                p.AddWithValue("@MRID", mrId);
                p.AddWithValue("@UserId", userId);
            }));

        /// <summary>
        /// The reason goes exactly as given; null or empty text is not rejected here.
        /// </summary>
        public Task<int> DisapproveMaterialRequisitionAsync(long mrId, long userId, string reason) =>
            Task.FromResult(ExecuteNonQuery("DisapproveMaterialRequisition", p =>
            {
                p.AddWithValue("@MRID", mrId);
                p.AddWithValue("@UserId", userId);
                p.AddWithValue("@Reason", reason);
            }));

        private static void ListFilters(MySqlParameterCollection p, long pageNumber, long pageSize, string dateFrom, string dateTo, long employeeId, string mrStatus, Guid purchaseItemId, long entityId, string plantId, int mra, string mrCode, Guid purchaseItemGroupId, Guid purchaseItemSubGroupId, Guid purchaseItemTypeId)
        {
            p.AddWithValue("@PageNumber", pageNumber);
            p.AddWithValue("@PageSize", pageSize);
            p.AddWithValue("@DateFrom", dateFrom);
            p.AddWithValue("@DateTo", dateTo);
            p.AddWithValue("@EmployeeId", employeeId);
            p.AddWithValue("@MR_Status", mrStatus);
            p.AddWithValue("@PurchaseItemId", purchaseItemId);
            p.AddWithValue("@EntityID", entityId);
            p.AddWithValue("@PlantId", plantId);
            p.AddWithValue("@MRA", mra);
            p.AddWithValue("@MRCode", mrCode);
            p.AddWithValue("@PurchaseItemGroupId", purchaseItemGroupId);
            p.AddWithValue("@PurchaseItemSubGroupId", purchaseItemSubGroupId);
            p.AddWithValue("@PurchaseItemTypeId", purchaseItemTypeId);
        }
    }
}

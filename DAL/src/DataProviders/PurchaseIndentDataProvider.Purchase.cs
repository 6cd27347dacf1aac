/*
 * Wraps the purchase indent stored procedures. Each public method names one procedure and supplies
 * a lambda that fills its MySqlConnector parameter collection, then returns the base class's list,
 * table, scalar or affected count. The indent-wise purchase order methods (a page, its total and a
 * full download) share AddIndentWiseFilters, so all three see the same eleven filters. Methods
 * returning Task do their database work synchronously and hand back an already completed task.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace DAL
{
    public partial class PurchaseIndentDataProvider
    {
        /// <summary>
        /// Returns a paged indent register. The two date strings are the only inputs mapped to
        /// DBNull; ids, Guids and status text go through as given, so Guid.Empty or a zero id
        /// reaches the procedure as an ordinary value.
        /// </summary>
        public Task<IEnumerable<T>> GetPurchaseIndentRegisterListAsync<T>(long pageNumber, long pageSize, string dateFrom, string dateTo, long employeeId, string indentStatus, Guid purchaseItemId, int entityId, string plantId, int pia, string indentCode, Guid purchaseItemGroupId, Guid purchaseItemSubGroupId, Guid purchaseItemTypeId) =>
            GetListAsync<T>("GetPurchaseIndentRegisterList", p =>
            {
                p.AddWithValue("@PageNumber", pageNumber); p.AddWithValue("@PageSize", pageSize);
                // DateTime.TryParse uses the current culture. Null, empty or unparseable text such
                // as "abc" fails and sends DBNull instead of a date, and the same holds for
                // @DateTo below.
                p.AddWithValue("@DateFrom", DateTime.TryParse(dateFrom, out var from) ? from : (object)DBNull.Value);
                p.AddWithValue("@DateTo", DateTime.TryParse(dateTo, out var to) ? to : (object)DBNull.Value);
                p.AddWithValue("@EmployeeId", employeeId); p.AddWithValue("@IndentStatus", indentStatus); p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId); p.AddWithValue("@PIA", pia); p.AddWithValue("@IndentCode", indentCode); p.AddWithValue("@PurchaseItemGroupId", purchaseItemGroupId);
                p.AddWithValue("@PurchaseItemSubGroupId", purchaseItemSubGroupId); p.AddWithValue("@PurchaseItemTypeId", purchaseItemTypeId);
            });

        public Task<IEnumerable<T>> GetPurchaseIndentItemListAsync<T>(long indentId) =>
            GetListAsync<T>("GetPurchaseIndentItemList", p => p.AddWithValue("@IndentID", indentId));

        /// <summary>
        /// ExecuteNonQuery runs before Task.FromResult is reached, so a database error is thrown
        /// from this call itself rather than being stored in the returned task.
        /// </summary>
        public Task<int> ApprovePurchaseIndentAsync(long indentId, long userId) =>
            Task.FromResult(ExecuteNonQuery("ApprovePurchaseIndent", p => { p.AddWithValue("@IndentID", indentId); p.AddWithValue("@UserId", userId); }));

        /// <summary>
        /// Uses the same synchronous pattern as approval, with the reason text added as it stands.
        /// </summary>
        public Task<int> DisapprovePurchaseIndentAsync(long indentId, long userId, string reason) =>
            Task.FromResult(ExecuteNonQuery("DisapprovePurchaseIndent", p => { p.AddWithValue("@IndentID", indentId); p.AddWithValue("@UserId", userId); p.AddWithValue("@Reason", reason); }));

        /// <summary>
        /// Returns a DataTable directly with no task wrapper, sending only entity and plant, as
        /// GetReferenceDocNumber below also does.
        /// </summary>
        public DataTable GetIndentCode(int entityId, string plantId) =>
            GetDataTable("GetPurchaseIndentCode", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetReferenceDocNumber(int entityId, string plantId) =>
            GetDataTable("GetReferenceDocNumber", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetIndentWisePurchaseOrder(int pageNumber, int pageSize, int initialLoad, Guid purchaseItemId, string indentCode, string poNumber, string referenceDocNo, Guid customerId, DateTime startDate, DateTime endDate, DateTime orderDateFrom, DateTime orderDateTo, int entityId, string plantId) =>
            GetDataTable("GetIndentWisePurchaseOrder", p => { p.AddWithValue("@PageNumber", pageNumber); p.AddWithValue("@PageSize", pageSize); p.AddWithValue("@InitialLoad", initialLoad); AddIndentWiseFilters(p, purchaseItemId, indentCode, poNumber, referenceDocNo, customerId, startDate, endDate, orderDateFrom, orderDateTo, entityId, plantId); });

        /// <summary>
        /// Convert.ToInt32 turns a null scalar into 0 but throws on DBNull, so an empty result
        /// depends on which of the two the procedure returns.
        /// </summary>
        public int GetIndentWisePurchaseOrderTotalRecords(Guid purchaseItemId, string indentCode, string poNumber, string referenceDocNo, Guid customerId, DateTime startDate, DateTime endDate, DateTime orderDateFrom, DateTime orderDateTo, int entityId, string plantId) =>
            Convert.ToInt32(ExecuteScalar("GetIndentWisePurchaseOrderTotalRecords", p => AddIndentWiseFilters(p, purchaseItemId, indentCode, poNumber, referenceDocNo, customerId, startDate, endDate, orderDateFrom, orderDateTo, entityId, plantId)));

        /// <summary>
        /// Uses the same filters without paging, so every matching row is returned for export.
        /// </summary>
        public DataTable GetIndentWisePurchaseOrderDownload(Guid purchaseItemId, string indentCode, string poNumber, string referenceDocNo, Guid customerId, DateTime startDate, DateTime endDate, DateTime orderDateFrom, DateTime orderDateTo, int entityId, string plantId) =>
            GetDataTable("GetIndentWisePurchaseOrderDownload", p => AddIndentWiseFilters(p, purchaseItemId, indentCode, poNumber, referenceDocNo, customerId, startDate, endDate, orderDateFrom, orderDateTo, entityId, plantId));

        /// <summary>
        /// Adds the eleven filters in one fixed order. The DateTime arguments are value types and
        /// are always sent as dates, so unlike the register's string dates there is no DBNull path
        /// here.
        /// </summary>
        private static void AddIndentWiseFilters(MySqlConnector.MySqlParameterCollection p, Guid purchaseItemId, string indentCode, string poNumber, string referenceDocNo, Guid customerId, DateTime startDate, DateTime endDate, DateTime orderDateFrom, DateTime orderDateTo, int entityId, string plantId)
        {
            p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@IndentCode", indentCode); p.AddWithValue("@PoNumber", poNumber); p.AddWithValue("@ReferenceDocNo", referenceDocNo);
            p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@OrderDateFrom", orderDateFrom);
            p.AddWithValue("@OrderDateTo", orderDateTo); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId);
        }
    }
}

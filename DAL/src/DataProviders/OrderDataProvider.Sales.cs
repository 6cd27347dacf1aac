/*
 * Queries and changes customer orders through named procedures, returning results synchronously
 * except for GerOrderRepoertDetail. The order list, its record count and its download all pass
 * their filters through AddOrderFilters, so the three send the same filter names; the list adds
 * paging first and the download fixes two filters. The calls keyed by a single order send its id
 * as @OrderID.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class OrderDataProvider
    {
        public DataTable GetOrderDetails(int pageNumber, int pageSize, int initialLoad, Guid castingId, Guid customerId, string customerOrderNo, long customerOrderId, string castingName, string otherName, DateTime startDate, DateTime endDate, int orderStatus, bool all, bool active, bool cancel, int seriesId, string oaSRNo, int entityId, string plantId, string pageName, int condOfSupply, int metalId) =>
            GetDataTable("GetOrderDetails", p =>
            {
                p.AddWithValue("@PageNumber", pageNumber);
                p.AddWithValue("@PageSize", pageSize);
                p.AddWithValue("@InitialLoad", initialLoad);
                AddOrderFilters(p, castingId, customerId, customerOrderNo, customerOrderId, castingName, otherName, startDate, endDate, orderStatus, all, active, cancel, seriesId, oaSRNo, entityId, plantId, pageName, condOfSupply, metalId);
            });

        /// <summary>
        /// Convert.ToInt32 gives 0 when the scalar is null and throws InvalidCastException on
        /// DBNull.
        /// </summary>
        public int GetOrderDetailsTotalRecords(Guid castingId, Guid customerId, string customerOrderNo, long customerOrderId, string castingName, string otherName, DateTime startDate, DateTime endDate, int orderStatus, bool all, bool active, bool cancel, int seriesId, string oaSRNo, int entityId, string plantId, string pageName, int condOfSupply, int metalId) =>
            Convert.ToInt32(ExecuteScalar("GetOrderDetailsTotalRecords", p => AddOrderFilters(p, castingId, customerId, customerOrderNo, customerOrderId, castingName, otherName, startDate, endDate, orderStatus, all, active, cancel, seriesId, oaSRNo, entityId, plantId, pageName, condOfSupply, metalId)));

        public DataTable GetOrderDetailsDownload(Guid castingId, Guid customerId, string customerOrderNo, string castingName, DateTime startDate, DateTime endDate, int orderStatus, bool all, bool active, bool cancel, int seriesId, string oaSRNo, int entityId, string plantId, string pageName, int condOfSupply, int metalId) =>
            GetDataTable("GetOrderDetailsDownload", p => AddOrderFilters(p, castingId, customerId, customerOrderNo, 0, castingName, null, startDate, endDate, orderStatus, all, active, cancel, seriesId, oaSRNo, entityId, plantId, pageName, condOfSupply, metalId));

        public DataTable GetImage(long orderId) => GetDataTable("GetOrderImage", p => p.AddWithValue("@OrderID", orderId));

        public DataTable GetShowReason(long orderId) => GetDataTable("GetShowReason", p => p.AddWithValue("@OrderID", orderId));

        /// <summary>
        /// Keyed by user, not by order.
        /// </summary>
        public DataTable GetDepartmentUserWise(int userId) => GetDataTable("GetDepartmentUserWise", p => p.AddWithValue("@UserId", userId));

        /// <summary>The order (Tables[0]) and its items (Tables[1]) for the order report.</summary>
        public Task<DataSet> GerOrderRepoertDetail(CustomerOrderRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("GerOrderRepoertDetail", p => p.AddWithValue("@OrderID", obj.OrderID)));

        /// <summary>
        /// The scalar becomes an int through Convert.ToInt32, so a null result reads as 0;
        /// CheckOrderPlacedForCasting does the same.
        /// </summary>
        public int CheckOrderPlacedForSchedule(long orderId) => Convert.ToInt32(ExecuteScalar("CheckOrderPlacedForSchedule", p => p.AddWithValue("@OrderID", orderId)));

        public int CheckOrderPlacedForCasting(long orderId) => Convert.ToInt32(ExecuteScalar("CheckOrderPlacedForCasting", p => p.AddWithValue("@OrderID", orderId)));

        public DataTable GetDispatchForOrder(long orderId) => GetDataTable("GetDispatchForOrder", p => p.AddWithValue("@OrderID", orderId));

        public int DeleteFromOrderMaster(long orderId, int userId, DateTime deletedOn) =>
            ExecuteNonQuery("DeleteFromOrderMaster", p => { p.AddWithValue("@OrderID", orderId); p.AddWithValue("@UserId", userId); p.AddWithValue("@DeletedOn", deletedOn); });

        public int UnblockFromOrderMaster(long orderId, int userId, DateTime deletedOn) =>
            ExecuteNonQuery("UnblockFromOrderMaster", p => { p.AddWithValue("@OrderID", orderId); p.AddWithValue("@UserId", userId); p.AddWithValue("@DeletedOn", deletedOn); });

        public DataTable GetOrderDetail(long customerOrderId) => GetDataTable("GetOrderDetail", p => p.AddWithValue("@OrderID", customerOrderId));

        public DataTable GetOrderItemDetail(long customerOrderId) => GetDataTable("GetOrderItemDetail", p => p.AddWithValue("@OrderID", customerOrderId));

        private static void AddOrderFilters(MySqlParameterCollection p, Guid castingId, Guid customerId, string customerOrderNo, long customerOrderId, string castingName, string otherName, DateTime startDate, DateTime endDate, int orderStatus, bool all, bool active, bool cancel, int seriesId, string oaSRNo, int entityId, string plantId, string pageName, int condOfSupply, int metalId)
        {
            p.AddWithValue("@CastingId", castingId);
            p.AddWithValue("@CustomerId", customerId);
            p.AddWithValue("@CustomerOrderNo", customerOrderNo);
            p.AddWithValue("@OrderID", customerOrderId);
            p.AddWithValue("@CastingName", castingName);
            p.AddWithValue("@OtherName", otherName);
            p.AddWithValue("@StartDate", startDate);
            p.AddWithValue("@EndDate", endDate);
            p.AddWithValue("@OrderStatus", orderStatus);
            p.AddWithValue("@IsAll", all);
            p.AddWithValue("@Active", active);
            p.AddWithValue("@Cancel", cancel);
            p.AddWithValue("@SeriesId", seriesId);
            p.AddWithValue("@OaSRNo", oaSRNo);
            p.AddWithValue("@EntityId", entityId);
            p.AddWithValue("@PlantId", plantId);
            p.AddWithValue("@PageName", pageName);
            p.AddWithValue("@CondOfSupply", condOfSupply);
            p.AddWithValue("@MetalId", metalId);
        }
    }
}

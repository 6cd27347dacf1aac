/*
 * Reads purchase orders for paged lists, totals, exports and lookups. Each method names a
 * procedure and fills its parameters by name in a callback handed to GetDataTable, ExecuteScalar
 * or GetDataSet. The list, total and download methods share AddPOFilters, so one filter set
 * reaches all three procedures. The list adds paging values, the total drops them, and the
 * download also drops the customer order number. A pager's page and its total agree only when both
 * calls get the same filter arguments.
 */
using System;
using System.Data;
using DAL.Models;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class PurchaseDataProvider
    {
        /// <summary>
        /// Returns one page. pageNumber, pageSize and initialLoad are sent as they are, after the
        /// shared filters, and no page arithmetic happens in this method.
        /// </summary>
        public DataTable GetPurchaseOrderDetails(int pageNumber, int pageSize, int initialLoad, bool orderStatus, bool showAll, bool cancelStatus, Guid itemId, Guid customerId,
            string customerOrderNo, Guid purchaseOrderId, string itemName, DateTime dateFrom, DateTime dateTo, int seriesId, int entityId, string plantId) =>
            GetDataTable("GetPurchaseOrderDetails", p =>
            {
                // The shared filters come first, and the two parameters this list has beyond the
                // download follow them.
                AddPOFilters(p, orderStatus, showAll, cancelStatus, itemId, customerId, itemName, dateFrom, dateTo, seriesId, entityId, plantId);
                p.AddWithValue("@CustomerOrderNo", customerOrderNo); p.AddWithValue("@PurchaseOrderId", purchaseOrderId);
                p.AddWithValue("@PageNumber", pageNumber); p.AddWithValue("@PageSize", pageSize); p.AddWithValue("@InitialLoad", initialLoad);
            });

        /// <summary>
        /// Counts the rows for the same filters as GetPurchaseOrderDetails, without paging.
        /// Convert.ToInt32 turns a null scalar into 0, but a DBNull.Value scalar throws
        /// InvalidCastException.
        /// </summary>
        public int GetPurchaseOrderDetailsTotalRecords(bool orderStatus, bool showAll, bool cancelStatus, Guid itemId, Guid customerId, string customerOrderNo,
            Guid purchaseOrderId, string itemName, DateTime dateFrom, DateTime dateTo, int seriesId, int entityId, string plantId) =>
            Convert.ToInt32(ExecuteScalar("GetPurchaseOrderDetailsTotalRecords", p =>
            {
                AddPOFilters(p, orderStatus, showAll, cancelStatus, itemId, customerId, itemName, dateFrom, dateTo, seriesId, entityId, plantId);
                p.AddWithValue("@CustomerOrderNo", customerOrderNo); p.AddWithValue("@PurchaseOrderId", purchaseOrderId);
            }));

        /// <summary>
        /// Reads the reason rows for one order, keyed only by its id.
        /// </summary>
        public DataTable GetReason(Guid purchaseOrderId) => GetDataTable("GetPurchaseOrderReason", p => p.AddWithValue("@PurchaseOrderId", purchaseOrderId));

        /// <summary>The amendment letter: the order's header, then its lines.</summary>
        public DataSet GetAmendLetterDetail(PatternPORegisterRequestContext obj) =>
            GetDataSet("GetAmendLetterDetail", p => p.AddWithValue("@PurchaseOrderId", obj.PurchaseOrderId));

        public DataTable GetPurchaseOrderDetailsDownload(bool orderStatus, bool showAll, bool cancelStatus, Guid itemId, Guid customerId, Guid purchaseOrderId,
            string itemName, DateTime dateFrom, DateTime dateTo, int seriesId, int entityId, string plantId) =>
            GetDataTable("GetPurchaseOrderDetailsDownload", p =>
            {
                AddPOFilters(p, orderStatus, showAll, cancelStatus, itemId, customerId, itemName, dateFrom, dateTo, seriesId, entityId, plantId);
                p.AddWithValue("@PurchaseOrderId", purchaseOrderId);
            });

        /// <summary>
        /// Item lookup for the register, scoped only by the request's entity and plant.
        /// </summary>
        public DataTable GetItem_PORegister(PatternPORegisterRequestContext obj) =>
            GetDataTable("GetItem_PORegister", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); });

        /// <summary>
        /// Order-number lookup bounded by the request's order date range as well as its entity and
        /// plant.
        /// </summary>
        public DataTable GetPONo(PODetailsRequestContext obj) =>
            GetDataTable("GetPONo", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@OrderDateFrom", obj.OrderDateFrom); p.AddWithValue("@OrderDateTo", obj.OrderDateTo); });

        /// <summary>
        /// Reads the lines of one order, keyed only by its id.
        /// </summary>
        public DataTable GetItemDetails(Guid purchaseOrderId) => GetDataTable("GetPurchaseOrderItemDetails", p => p.AddWithValue("@PurchaseOrderId", purchaseOrderId));

        /// <summary>
        /// Adds the eleven parameters common to the list, total and download calls. A filter added
        /// or renamed here reaches all three procedures at once, so each of them has to accept it.
        /// </summary>
        private static void AddPOFilters(MySqlParameterCollection p, bool orderStatus, bool showAll, bool cancelStatus, Guid itemId, Guid customerId, string itemName,
            DateTime dateFrom, DateTime dateTo, int seriesId, int entityId, string plantId)
        {
            // The three flags go as bools, so there is no third "unset" state for them.
            p.AddWithValue("@OrderStatus", orderStatus); p.AddWithValue("@ShowAll", showAll); p.AddWithValue("@CancelStatus", cancelStatus);
            p.AddWithValue("@ItemId", itemId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@ItemName", itemName);
            p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@SeriesId", seriesId);
            p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId);
        }
    }
}

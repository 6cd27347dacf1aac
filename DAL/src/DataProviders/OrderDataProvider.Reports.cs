/*
 * Builds order report queries, each method mapping its arguments one to one onto "@"-prefixed
 * parameters of a same-named or near-named procedure. Most return a DataTable or DataSet
 * synchronously; the two pending-order methods go through GetListAsync and return rows typed as
 * the caller's T. Dates arrive as strings in some methods and as DateTime in others, so where
 * strings are used the caller controls their format. No helper is shared, so each parameter list
 * is written out in full per method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;

namespace DAL
{
    public partial class OrderDataProvider
    {
        /// <summary>
        /// Sends castingName as well as castingId, and fromDate and toDate as caller-formatted
        /// strings; orderApprovalRequire goes as a boolean.
        /// </summary>
        public DataTable CustomerOrderSplit(string castingName, Guid castingId, Guid customerId, int entityId, string plantId, string fromDate, string toDate, bool orderApprovalRequire) =>
            GetDataTable("CustomerOrderSplit", p => { p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate); p.AddWithValue("@OrderApprovalRequire", orderApprovalRequire); });

        /// <summary>
        /// Reads only EntityId, PlantId and CustomerId from the request context.
        /// </summary>
        public DataTable GetCustomerOrderNo(CustomerOrderNoRequestContext customerOrderNoRequestContext) =>
            GetDataTable("GetCustomerOrderNo", p => { p.AddWithValue("@EntityId", customerOrderNoRequestContext.EntityId); p.AddWithValue("@PlantId", customerOrderNoRequestContext.PlantId); p.AddWithValue("@CustomerId", customerOrderNoRequestContext.CustomerId); });

        /// <summary>
        /// Takes two separate DateTime ranges, one for dispatch date and one for order date, sent
        /// as four parameters alongside the casting, customer and order number filters.
        /// </summary>
        public DataTable GetDeliveryStatus(Guid castingId, Guid customerId, string castingName, string customerOrderNumber, DateTime dispatchDateFrom, DateTime dispatchDateTo, DateTime orderDateFrom, DateTime orderDateTo, int entityId, string plantId) =>
            GetDataTable("GetDeliveryStatus", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CustomerOrderNumber", customerOrderNumber); p.AddWithValue("@DispatchDateFrom", dispatchDateFrom); p.AddWithValue("@DispatchDateTo", dispatchDateTo); p.AddWithValue("@OrderDateFrom", orderDateFrom); p.AddWithValue("@OrderDateTo", orderDateTo); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// isDeleted and assemblyNotFetch are sent as ints, not booleans, and metalType as a
        /// string.
        /// </summary>
        public DataTable GetMetalGrade(int entityId, int metalId, int assemblyNotFetch, string metalType, int isDeleted) =>
            GetDataTable("GetMetalGrade", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@AssemblyNotFetch", assemblyNotFetch); p.AddWithValue("@MetalType", metalType); p.AddWithValue("@IsDeleted", isDeleted); });

        public DataTable GetMetalType(int entityId, int assemblyNotFetch) =>
            GetDataTable("GetMetalType", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ShowDeleted", 0); });

        /// <summary>
        /// Sends the print flag alone, with no entity or plant filter.
        /// </summary>
        public DataTable GetOrderNumber(bool printOrderNumber) =>
            GetDataTable("GetOrderNumber", p => { p.AddWithValue("@PrintOrderNumber", printOrderNumber); });

        /// <summary>
        /// Sends twenty-one parameters identical in name and order to GetOrderStatusReportStock;
        /// the two methods differ only in the procedure they call.
        /// </summary>
        public DataTable GetOrderStatusReport(string customerOrderNo, string castingName, Guid castingId, Guid customerId, Guid moldLineId, int priority, int sandTypeId, int core, int seriesId, int entityId, string plantId, string isDelivered, string pageType, string fromDate, string toDate, string metalType, int metalId, string oStatus, string portCode, bool orderApprovalRequire, Guid customerGroupId) =>
            GetDataTable("GetOrderStatusReport", p => { p.AddWithValue("@CustomerOrderNo", customerOrderNo); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MoldLineId", moldLineId); p.AddWithValue("@Priority", priority); p.AddWithValue("@SandTypeId", sandTypeId); p.AddWithValue("@Core", core); p.AddWithValue("@SeriesId", seriesId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@IsDelivered", isDelivered); p.AddWithValue("@PageType", pageType); p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate); p.AddWithValue("@MetalType", metalType); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@OStatus", oStatus); p.AddWithValue("@PortCode", portCode); p.AddWithValue("@OrderApprovalRequire", orderApprovalRequire); p.AddWithValue("@CustomerGroupId", customerGroupId); });

        /// <summary>
        /// Same twenty-one parameters as GetOrderStatusReport, so a caller can switch between the
        /// two reports without changing its arguments.
        /// </summary>
        public DataTable GetOrderStatusReportStock(string customerOrderNo, string castingName, Guid castingId, Guid customerId, Guid moldLineId, int priority, int sandTypeId, int core, int seriesId, int entityId, string plantId, string isDelivered, string pageType, string fromDate, string toDate, string metalType, int metalId, string oStatus, string portCode, bool orderApprovalRequire, Guid customerGroupId) =>
            GetDataTable("GetOrderStatusReportStock", p => { p.AddWithValue("@CustomerOrderNo", customerOrderNo); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MoldLineId", moldLineId); p.AddWithValue("@Priority", priority); p.AddWithValue("@SandTypeId", sandTypeId); p.AddWithValue("@Core", core); p.AddWithValue("@SeriesId", seriesId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@IsDelivered", isDelivered); p.AddWithValue("@PageType", pageType); p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate); p.AddWithValue("@MetalType", metalType); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@OStatus", oStatus); p.AddWithValue("@PortCode", portCode); p.AddWithValue("@OrderApprovalRequire", orderApprovalRequire); p.AddWithValue("@CustomerGroupId", customerGroupId); });

        public Task<IEnumerable<T>> GetPendingOrderDetailsAsync<T>(string customerOrderNo, string castingName, Guid castingId, Guid customerId, Guid moldLineId, int priority, int sandTypeId, int core, int seriesId, int entityId, string plantId, string isDelivered, string pageType, string fromDate, string toDate, string metalType, int metalId, int userId, int printCustomerCode) =>
            GetListAsync<T>("GetPendingOrderDetails", p => { p.AddWithValue("@CustomerOrderNo", customerOrderNo); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MoldLineId", moldLineId); p.AddWithValue("@Priority", priority); p.AddWithValue("@SandTypeId", sandTypeId); p.AddWithValue("@Core", core); p.AddWithValue("@SeriesId", seriesId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@IsDelivered", isDelivered); p.AddWithValue("@PageType", pageType); p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate); p.AddWithValue("@MetalType", metalType); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@UserId", userId); p.AddWithValue("@PrintCustomerCode", printCustomerCode); });

        /// <summary>
        /// Identifies one order line by casting, order and serial number; results come back as T
        /// through GetListAsync.
        /// </summary>
        public Task<IEnumerable<T>> GetPendingOrderDispatchDetailsAsync<T>(Guid castingId, Guid customerOrderId, int serialNo) =>
            GetListAsync<T>("GetPendingOrderDispatchDetails", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerOrderId", customerOrderId); p.AddWithValue("@SerialNo", serialNo); });

        /// <summary>
        /// Entity is the only filter.
        /// </summary>
        public DataTable GetPortCodeFromOrder(int entityId) =>
            GetDataTable("GetPortCodeFromOrder", p => { p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// Keyed by a single order transaction Guid.
        /// </summary>
        public DataTable GetPurchaseOrderData(Guid orderTransId) =>
            GetDataTable("GetPurchaseOrderData", p => { p.AddWithValue("@OrderTransId", orderTransId); });

        public DataTable GetReadyForDispatchReport(Guid castingId, Guid customerId, int entityId, string plantId, int userId, int printCustomerCode) =>
            GetDataTable("GetReadyForDispatchReport", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@UserId", userId); p.AddWithValue("@PrintCustomerCode", printCustomerCode); });

        /// <summary>
        /// orderOrSchedule, isPending and orderApprovalRequire are booleans sent as they are; the
        /// delivery range is DateTime rather than string, unlike the status reports.
        /// </summary>
        public DataTable GetScheduleDeliveries(int entityId, string plantId, bool orderOrSchedule, Guid customerId, Guid castingId, string castingName, bool isPending, Guid customerOrderID, DateTime deliveryDateFrom, DateTime deliveryDateTo, bool orderApprovalRequire, Guid customerGroupId) =>
            GetDataTable("GetScheduleDeliveries", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@OrderOrSchedule", orderOrSchedule); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@IsPending", isPending); p.AddWithValue("@CustomerOrderID", customerOrderID); p.AddWithValue("@DeliveryDateFrom", deliveryDateFrom); p.AddWithValue("@DeliveryDateTo", deliveryDateTo); p.AddWithValue("@OrderApprovalRequire", orderApprovalRequire); p.AddWithValue("@CustomerGroupId", customerGroupId); });

        /// <summary>
        /// Calls GetSeriesType_Reports, a procedure name that differs from the method's; isBlock
        /// travels as a boolean.
        /// </summary>
        public DataTable GetSeriesType(string plantId, int seriesType, string pageName, bool isBlock) =>
            GetDataTable("GetSeriesType_Reports", p => { p.AddWithValue("@PlantId", plantId); p.AddWithValue("@SeriesType", seriesType); p.AddWithValue("@PageName", pageName); p.AddWithValue("@IsBlock", isBlock); });

        /// <summary>
        /// Returns a DataSet rather than a DataTable; the heat-wise, heat-code-wise and kg flags
        /// travel as three separate booleans next to the order, batch and heat code filters.
        /// </summary>
        public DataSet OrderWiseStockReport(Guid customerId, string castingName, Guid castingId, int metalId, bool showHeatWise, bool showHeatCodeWise, bool isKgCheck, Guid orderId, int batchId, bool printOrderNumber, int entityId, string plantId, string heatCode) =>
            GetDataSet("OrderWiseStockReport", p => { p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@ShowHeatWise", showHeatWise); p.AddWithValue("@ShowHeatCodeWise", showHeatCodeWise); p.AddWithValue("@IsKgCheck", isKgCheck); p.AddWithValue("@OrderId", orderId); p.AddWithValue("@BatchId", batchId); p.AddWithValue("@PrintOrderNumber", printOrderNumber); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@HeatCode", heatCode); });
    }
}

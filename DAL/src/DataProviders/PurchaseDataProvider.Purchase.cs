/*
 * Wraps the payable, BOM/BOQ, purchase order and supplier invoice procedures, each method naming
 * one routine and adding its parameters by name in a callback. The paged registers come as a page
 * fetch with PageNumber, PageSize and InitialLoad, a scalar total read through Convert.ToInt32,
 * and a download without paging. The BOQ and invoice sets share a filter helper across their three
 * calls, while the payment set repeats its five filters inline in each method. Methods that wrap
 * their result in Task.FromResult do their database work synchronously and return a task that is
 * already complete. The bulk order import flattens a DataTable into a JSON array and rewrites
 * culture-formatted date columns first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using Newtonsoft.Json;

namespace DAL
{
    public partial class PurchaseDataProvider
    {
        // Account payable register
        public DataTable GetPaymentDetails(int pageNumber, int pageSize, int initialLoad, Guid purchaseInvoiceId, Guid supplierId, DateTime startDate, DateTime endDate, int entityId) =>
            GetDataTable("GetPaymentDetails", p => { p.AddWithValue("@PageNumber", pageNumber); p.AddWithValue("@PageSize", pageSize); p.AddWithValue("@InitialLoad", initialLoad); p.AddWithValue("@PurchaseInvoiceId", purchaseInvoiceId); p.AddWithValue("@SupplierId", supplierId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// Has to get the same five filters as GetPaymentDetails for the pager total to match its
        /// pages. These filters are written inline, not in a helper, so a new filter must be added
        /// by hand here, in GetPaymentDetails and in GetPaymentDetailsDownload. A null scalar
        /// converts to 0.
        /// </summary>
        public int GetPaymentDetailsTotalRecords(Guid purchaseInvoiceId, Guid supplierId, DateTime startDate, DateTime endDate, int entityId) =>
            Convert.ToInt32(ExecuteScalar("GetPaymentDetailsTotalRecords", p => { p.AddWithValue("@PurchaseInvoiceId", purchaseInvoiceId); p.AddWithValue("@SupplierId", supplierId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@EntityId", entityId); }));

        /// <summary>
        /// Supplier invoice number lookup for one entity within a start–end range.
        /// </summary>
        public DataTable GetSupplierInvoiceNo(int entityId, DateTime startDate, DateTime endDate) =>
            GetDataTable("GetSupplierInvoiceNo", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); });

        public DataTable GetInvoiceDetails(Guid accountPaybleId) =>
            GetDataTable("GetPayableInvoiceDetails", p => p.AddWithValue("@AccountPaybleId", accountPaybleId));

        /// <summary>
        /// Uses the same five filters as the paged call but sends no paging values, so it returns
        /// the whole set for export.
        /// </summary>
        public DataTable GetPaymentDetailsDownload(Guid purchaseInvoiceId, Guid supplierId, DateTime startDate, DateTime endDate, int entityId) =>
            GetDataTable("GetPaymentDetailsDownload", p => { p.AddWithValue("@PurchaseInvoiceId", purchaseInvoiceId); p.AddWithValue("@SupplierId", supplierId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// Returns the integer from ExecuteNonQuery unchanged.
        /// </summary>
        public int DeletePaymentReceipt(Guid accountPaybleId) =>
            ExecuteNonQuery("DeletePaymentReceipt", p => p.AddWithValue("@AccountPaybleId", accountPaybleId));

        // BOM / BOQ register
        public DataTable GetBomCode(int entityId, Guid purchaseItemId, string pageType) =>
            GetDataTable("GetBomCode", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@PageType", pageType); });

        /// <summary>
        /// Reads only EntityId, CastingId and MetalId from the request, and ignores its other
        /// values here.
        /// </summary>
        public DataTable GetAllBOQItems(PODetailsRequestContext obj) =>
            GetDataTable("GetAllBOQItems", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@MetalId", obj.MetalId); });

        /// <summary>
        /// The three paging values are added first. AddBOQFilters then adds the thirteen filters
        /// that this call shares with the total and the download.
        /// </summary>
        public DataTable GetBOQDetails(int pageNumber, int pageSize, int initialLoad, Guid castingId, Guid purchaseItemId, string castingName, int metalId, int entityId, int isForPouring, string bomName, string bomCode, bool all, bool block, string plantString, string pageType, string otherName) =>
            GetDataTable("GetBOQDetails", p => { p.AddWithValue("@PageNumber", pageNumber); p.AddWithValue("@PageSize", pageSize); p.AddWithValue("@InitialLoad", initialLoad); AddBOQFilters(p, castingId, purchaseItemId, castingName, metalId, entityId, isForPouring, bomName, bomCode, all, block, plantString, pageType, otherName); });

        /// <summary>
        /// Totals the rows for the same thirteen filters, without paging, so it has to be called
        /// with the arguments given to GetBOQDetails.
        /// </summary>
        public int GetBOQDetailsTotalRecords(Guid castingId, Guid purchaseItemId, string castingName, int metalId, int entityId, int isForPouring, string bomName, string bomCode, bool all, bool block, string plantString, string pageType, string otherName) =>
            Convert.ToInt32(ExecuteScalar("GetBOQDetailsTotalRecords", p => AddBOQFilters(p, castingId, purchaseItemId, castingName, metalId, entityId, isForPouring, bomName, bomCode, all, block, plantString, pageType, otherName)));

        /// <summary>
        /// Adds the thirteen BOQ filter parameters. The download call passes null for castingName
        /// and plantString, so any change here has to cope with those two being null.
        /// </summary>
        private static void AddBOQFilters(MySqlConnector.MySqlParameterCollection p, Guid castingId, Guid purchaseItemId, string castingName, int metalId, int entityId, int isForPouring, string bomName, string bomCode, bool all, bool block, string plantString, string pageType, string otherName)
        {
            p.AddWithValue("@CastingId", castingId); p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@MetalId", metalId);
            p.AddWithValue("@EntityId", entityId); p.AddWithValue("@IsForPouring", isForPouring); p.AddWithValue("@BomName", bomName); p.AddWithValue("@BomCode", bomCode);
            p.AddWithValue("@All", all); p.AddWithValue("@Block", block); p.AddWithValue("@PlantString", plantString); p.AddWithValue("@PageType", pageType); p.AddWithValue("@OtherName", otherName);
        }

        /// <summary>
        /// The argument order differs from GetBOQDetails: metalId and entityId come before bomName,
        /// and isForPouring comes after bomCode. Positional calls copied from the list method
        /// therefore need reordering. This export has no casting name or plant string, so it sends
        /// null for both.
        /// </summary>
        public DataTable GetBOQDetailsDownload(Guid castingId, Guid purchaseItemId, int metalId, int entityId, string bomName, string bomCode, int isForPouring, bool all, bool block, string pageType, string otherName) =>
            GetDataTable("GetBOQDetailsDownload", p => AddBOQFilters(p, castingId, purchaseItemId, null, metalId, entityId, isForPouring, bomName, bomCode, all, block, null, pageType, otherName));

        /// <summary>
        /// Returns true only when the scalar converts to a positive number; 0, a negative value or
        /// a null result gives false. ExecuteScalar runs before Task.FromResult, so the query
        /// blocks the caller and any exception is thrown by this call, not when the task is
        /// awaited.
        /// </summary>
        public Task<bool> IsDeleteBOM(string boqId) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("IsDeleteBOM", p => p.AddWithValue("@BOQId", boqId))) > 0);

        /// <summary>
        /// All four values go straight through, with isDeleted as an int and isAssembly as a bool.
        /// The returned task is already complete, and its value is ExecuteNonQuery's integer.
        /// </summary>
        public Task<int> DeleteBOM(string boqId, int isDeleted, int deletedBy, bool isAssembly) =>
            Task.FromResult(ExecuteNonQuery("DeleteBOM", p => { p.AddWithValue("@BOQId", boqId); p.AddWithValue("@IsDeleted", isDeleted); p.AddWithValue("@DeletedBy", deletedBy); p.AddWithValue("@IsAssembly", isAssembly); }));

        // Purchase orders
        public Task<IEnumerable<T>> GetPurchaseOrderRegisterListAsync<T>(Guid purchaseItemId, Guid customerId, string customerOrderNo, Guid purchaseOrderId, string itemName, string dateFrom, string dateTo, long seriesId, long pageNumber, long pageSize, int initialLoad, bool showAll, bool orderStatus, bool cancelStatus, long userId, long entityId, string plantId, int app, int pageCon_ApproveLevel) =>
            GetListAsync<T>("GetPurchaseOrderRegisterList", p =>
            {
                // All nineteen arguments become parameters. The two date strings pass through
                // ToDate, so text that does not parse reaches the procedure as NULL instead of
                // throwing here.
                p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CustomerOrderNo", customerOrderNo); p.AddWithValue("@PurchaseOrderId", purchaseOrderId);
                p.AddWithValue("@ItemName", itemName); p.AddWithValue("@DateFrom", ToDate(dateFrom)); p.AddWithValue("@DateTo", ToDate(dateTo)); p.AddWithValue("@SeriesId", seriesId);
                p.AddWithValue("@PageNumber", pageNumber); p.AddWithValue("@PageSize", pageSize); p.AddWithValue("@InitialLoad", initialLoad); p.AddWithValue("@ShowAll", showAll);
                p.AddWithValue("@OrderStatus", orderStatus); p.AddWithValue("@CancelStatus", cancelStatus); p.AddWithValue("@UserId", userId); p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId); p.AddWithValue("@APP", app); p.AddWithValue("@PageCon_ApproveLevel", pageCon_ApproveLevel);
            });

        /// <summary>
        /// DateTime.TryParse uses the current culture, so the same text can parse differently on
        /// servers with different regional settings. A null value or text such as "n/a" fails to
        /// parse and yields DBNull.Value. The cast to object gives both branches of the conditional
        /// one type.
        /// </summary>
        private static object ToDate(string value) => DateTime.TryParse(value, out var date) ? date : (object)DBNull.Value;

        public DataTable GetPurchaseOrderItemList(Guid purchaseOrderId) =>
            GetDataTable("GetPurchaseOrderItemList", p => p.AddWithValue("@PurchaseOrderId", purchaseOrderId));

        /// <summary>
        /// The argument order differs from DisapprovePurchaseOrderAsync: userId is last here but
        /// second there, and pageCon_ApproveLevel moves too. Check positions when calling both.
        /// Both return an already completed task holding ExecuteNonQuery's integer.
        /// </summary>
        public Task<int> ApprovePurchaseOrderAsync(Guid purchaseOrderId, string userType, int pageCon_ApproveLevel, long userId) =>
            Task.FromResult(ExecuteNonQuery("ApprovePurchaseOrder", p => { p.AddWithValue("@PurchaseOrderId", purchaseOrderId); p.AddWithValue("@UserType", userType); p.AddWithValue("@PageCon_ApproveLevel", pageCon_ApproveLevel); p.AddWithValue("@UserId", userId); }));

        /// <summary>
        /// Sends the reason text along with the user and pageCon_ApproveLevel.
        /// </summary>
        public Task<int> DisapprovePurchaseOrderAsync(Guid purchaseOrderId, long userId, string reason, int pageCon_ApproveLevel) =>
            Task.FromResult(ExecuteNonQuery("DisapprovePurchaseOrder", p => { p.AddWithValue("@PurchaseOrderId", purchaseOrderId); p.AddWithValue("@UserId", userId); p.AddWithValue("@Reason", reason); p.AddWithValue("@PageCon_ApproveLevel", pageCon_ApproveLevel); }));

        /// <summary>
        /// The rows go to the procedure as one JSON array (MariaDB has no table-valued parameters);
        /// the signed-in user who imports them is the orders' creator.
        /// </summary>
        public Task<DataTable> BulkInsertPurchaseOrder(DataTable purchaseOrders) =>
            Task.FromResult(GetDataTable("BulkInsertPurchaseOrder", p =>
            {
                // Each row becomes a dictionary from column name to value, so the JSON is an array
                // of objects keyed by the table's column names, and an empty table gives "[]".
                // Every value goes through IsoDate with the table's Locale. A column such as
                // "InvoiceDate" whose text parses in that culture becomes yyyy-MM-dd HH:mm:ss
                // text, with 00:00:00 added to a date-only value. Unparsable text keeps its value,
                // and so does any column whose name does not end in "Date"; the suffix check is
                // case-sensitive, so "Invoicedate" is left as it is. Renaming a column changes
                // both its JSON key and whether it is converted.
                p.AddWithValue("@PurchaseOrders", JsonConvert.SerializeObject(purchaseOrders.Rows.Cast<DataRow>().Select(row =>
                    purchaseOrders.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => IsoDate(row[c], c.ColumnName, purchaseOrders.Locale)))));
                p.AddWithValue("@CreatedBy", SignedInUserId);
            }));

        // The service fills text columns, so a date arrives in the table's culture; the procedure reads ISO dates.
        private static object IsoDate(object value, string columnName, System.Globalization.CultureInfo culture) =>
            columnName.EndsWith("Date") && DateTime.TryParse(Convert.ToString(value, culture), culture, System.Globalization.DateTimeStyles.None, out var date) ? date.ToString("yyyy-MM-dd HH:mm:ss") : value;

        /// <summary>
        /// Lookup scoped by entity, plant and a from–to date range.
        /// </summary>
        public DataTable GetOASrNumber(int entityId, string plantId, DateTime dateFrom, DateTime dateTo) =>
            GetDataTable("GetOASrNumber", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); });

        /// <summary>
        /// Each of the thirteen arguments is sent under the matching parameter name. Nothing here
        /// turns an empty Guid or a null name into a missing parameter.
        /// </summary>
        public DataTable GetPendingInvoice(Guid supplierId, Guid itemId, string itemName, Guid purchaseOrderId, Guid castingId, string castingName, Guid groupId, Guid subGroupId, Guid typeId, DateTime inwardDateFrom, DateTime inwardDateTo, int entityId, string plantId) =>
            GetDataTable("GetPendingInvoice", p =>
            {
                p.AddWithValue("@SupplierId", supplierId); p.AddWithValue("@ItemId", itemId); p.AddWithValue("@ItemName", itemName); p.AddWithValue("@PurchaseOrderId", purchaseOrderId);
                p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@GroupId", groupId); p.AddWithValue("@SubGroupId", subGroupId); p.AddWithValue("@TypeId", typeId);
                p.AddWithValue("@InwardDateFrom", inwardDateFrom); p.AddWithValue("@InwardDateTo", inwardDateTo); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId);
            });

        /// <summary>
        /// Sends twenty-five parameters, including three separate date ranges: DateFrom/DateTo,
        /// StartDate/EndDate and OrderDateFrom/OrderDateTo. Every one is sent on each call, so a
        /// caller has to supply all of them.
        /// </summary>
        public DataTable GetPONoFilter(int entityId, string plantId, string pONo, Guid inwardId, Guid purchaseOrderId, DateTime dateFrom, DateTime dateTo, Guid supplierId, Guid purchaseItemId, Guid customerId, Guid purchaseItemGroupId, Guid purchaseItemSubGroupId, Guid purchaseItemTypeId, DateTime startDate, DateTime endDate, bool isPendingInward, int storeSummary, DateTime orderDateFrom, DateTime orderDateTo, Guid itemId, Guid castingId, string castingName, int seriesId, string itemName, string reportType) =>
            GetDataTable("GetPONoFilter", p =>
            {
                p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@PONo", pONo); p.AddWithValue("@InwardId", inwardId); p.AddWithValue("@PurchaseOrderId", purchaseOrderId);
                p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@SupplierId", supplierId); p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@CustomerId", customerId);
                p.AddWithValue("@PurchaseItemGroupId", purchaseItemGroupId); p.AddWithValue("@PurchaseItemSubGroupId", purchaseItemSubGroupId); p.AddWithValue("@PurchaseItemTypeId", purchaseItemTypeId);
                p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsPendingInward", isPendingInward); p.AddWithValue("@StoreSummary", storeSummary);
                p.AddWithValue("@OrderDateFrom", orderDateFrom); p.AddWithValue("@OrderDateTo", orderDateTo); p.AddWithValue("@ItemId", itemId); p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@CastingName", castingName); p.AddWithValue("@SeriesId", seriesId); p.AddWithValue("@ItemName", itemName); p.AddWithValue("@ReportType", reportType);
            });

        /// <summary>
        /// Calls the PurchaseAmountTrendMoMChart procedure. GetPurchaseAmountTrendMoMChart in the
        /// reports methods takes the same entity and plant but calls a differently named procedure.
        /// </summary>
        public DataTable PurchaseAmountTrendMoMChart(int entityId, string plantId) =>
            GetDataTable("PurchaseAmountTrendMoMChart", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetPurchaseAmountTrendChartDrillThrough(int startYear, string invoiceMonth, int entityId, string plantIdString) =>
            GetDataTable("GetPurchaseAmountTrendChartDrillThrough", p => { p.AddWithValue("@StartYear", startYear); p.AddWithValue("@InvoiceMonth", invoiceMonth); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantIdString", plantIdString); });

        /// <summary>
        /// Uses only EntityId, CastingId and SupplierId from the request.
        /// </summary>
        public DataTable GetRateContractBOMItems(PODetailsRequestContext obj) =>
            GetDataTable("GetRateContractBOMItems", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@SupplierId", obj.SupplierId); });

        // Supplier bill booking register
        public DataTable GetInvoiceBooking(DateTime startDate, DateTime endDate, string plantString, Guid customerId, int entityId, string type) =>
            GetDataTable("GetInvoiceBooking", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@PlantString", plantString); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@Type", type); });

        public DataSet GetPurchaseInvoiceRegister(int pagenumber, int pagesize, int initialload, Guid supplierid, Guid purchaseitemid, Guid purchaseinvoiceid, string itemname, int seriesid, DateTime startdate, DateTime enddate, int entityid, string plantid, Guid poid) =>
            GetDataSet("GetPurchaseInvoiceRegister", p => { p.AddWithValue("@PageNumber", pagenumber); p.AddWithValue("@PageSize", pagesize); p.AddWithValue("@InitialLoad", initialload); AddInvoiceFilters(p, supplierid, purchaseitemid, purchaseinvoiceid, itemname, seriesid, startdate, enddate, entityid, plantid, poid); });

        /// <summary>
        /// Has to be called with the arguments given to GetPurchaseInvoiceRegister so the total
        /// matches its pages. A null scalar converts to 0.
        /// </summary>
        public int GetPurchaseInvoiceRegisterTotalRecords(Guid supplierid, Guid purchaseitemid, Guid purchaseinvoiceid, string itemname, int seriesid, DateTime startdate, DateTime enddate, int entityid, string plantid, Guid poid) =>
            Convert.ToInt32(ExecuteScalar("GetPurchaseInvoiceRegisterTotalRecords", p => AddInvoiceFilters(p, supplierid, purchaseitemid, purchaseinvoiceid, itemname, seriesid, startdate, enddate, entityid, plantid, poid)));

        /// <summary>
        /// Tables[0] the invoices, [1] their charge amounts, [2] the charges that occur.
        /// </summary>
        public DataSet GetPurchaseInvoiceRegisterDownload(Guid supplierid, Guid purchaseitemid, Guid purchaseinvoiceid, string itemname, int seriesid, DateTime startdate, DateTime enddate, int entityid, string plantid, Guid poid) =>
            GetDataSet("GetPurchaseInvoiceRegisterDownload", p => AddInvoiceFilters(p, supplierid, purchaseitemid, purchaseinvoiceid, itemname, seriesid, startdate, enddate, entityid, plantid, poid));

        /// <summary>
        /// Adds the ten filter parameters shared by the register page, its total and its download.
        /// A filter added here has to be accepted by all three procedures.
        /// </summary>
        private static void AddInvoiceFilters(MySqlConnector.MySqlParameterCollection p, Guid supplierid, Guid purchaseitemid, Guid purchaseinvoiceid, string itemname, int seriesid, DateTime startdate, DateTime enddate, int entityid, string plantid, Guid poid)
        {
            p.AddWithValue("@SupplierId", supplierid); p.AddWithValue("@PurchaseItemId", purchaseitemid); p.AddWithValue("@PurchaseInvoiceId", purchaseinvoiceid); p.AddWithValue("@ItemName", itemname);
            p.AddWithValue("@SeriesId", seriesid); p.AddWithValue("@StartDate", startdate); p.AddWithValue("@EndDate", enddate); p.AddWithValue("@EntityId", entityid); p.AddWithValue("@PlantId", plantid); p.AddWithValue("@PoId", poid);
        }

        public DataTable GetDispatchItemDetailsForPurchaseRegister(Guid purchaseInvoiceId) =>
            GetDataTable("GetDispatchItemDetailsForPurchaseRegister", p => p.AddWithValue("@PurchaseInvoiceId", purchaseInvoiceId));

        /// <summary>
        /// Print data for one invoice within an entity, returned as a DataSet holding every result
        /// set the procedure yields.
        /// </summary>
        public DataSet GetDispatchDetailsPrint(Guid purchaseInvoiceId, int entityId) =>
            GetDataSet("GetDispatchDetailsPrint", p => { p.AddWithValue("@PurchaseInvoiceId", purchaseInvoiceId); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// Keyed by the invoice id alone, with the result returned as a DataSet.
        /// </summary>
        public DataSet GetPurchaseInvoiceReportTitle(Guid purchaseInvoiceId) =>
            GetDataSet("GetPurchaseInvoiceReportTitle", p => p.AddWithValue("@PurchaseInvoiceId", purchaseInvoiceId));

        /// <summary>
        /// Reads only PurchaseInvoiceId from the request. The query runs before Task.FromResult, so
        /// the task is already complete when returned.
        /// </summary>
        public Task<DataSet> GetEditLog(SupplierBillBookingRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("GetEditLog", p => p.AddWithValue("@PurchaseInvoiceId", obj.PurchaseInvoiceId)));

        /// <summary>
        /// Reads an integer scalar for one invoice within an entity, converted as in the total
        /// methods, so a null result gives 0.
        /// </summary>
        public int CheckAccountPayble(Guid purchaseInvoiceId, int entityId) =>
            Convert.ToInt32(ExecuteScalar("CheckAccountPayble", p => { p.AddWithValue("@PurchaseInvoiceId", purchaseInvoiceId); p.AddWithValue("@EntityId", entityId); }));

        /// <summary>
        /// userId travels with the invoice id, and the method returns ExecuteNonQuery's integer.
        /// </summary>
        public int DeleteDispatch(Guid purchaseInvoiceId, long userId) =>
            ExecuteNonQuery("DeleteDispatch", p => { p.AddWithValue("@PurchaseInvoiceId", purchaseInvoiceId); p.AddWithValue("@UserId", userId); });
    }
}

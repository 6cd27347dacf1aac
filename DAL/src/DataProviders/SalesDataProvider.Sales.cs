/*
 * Runs the sales-invoice stored procedures. Each method names a procedure, fills its parameters in
 * a callback and hands both to an inherited helper: ExecuteScalar, ExecuteNonQuery, GetDataTable
 * or GetDataSet. It then returns the count, row total, table or set that the helper produces. The
 * methods keep no fields of their own and do not call one another. Scalar results pass through
 * Convert.ToInt32, and write calls return the affected-row count straight from ExecuteNonQuery.
 */
using System;
using System.Data;
using System.Linq;
using DAL.Models;
using Newtonsoft.Json;

namespace DAL
{
    public partial class SalesDataProvider
    {
        /// <summary>Payment receipts booked against the invoice.</summary>
        public int CheckPaymentReceiptForInvoiceRegister(int dispatchId, int entityId) =>
            Convert.ToInt32(ExecuteScalar("CheckPaymentReceiptForInvoiceRegister", p => { p.AddWithValue("@DispatchID", dispatchId); p.AddWithValue("@EntityId", entityId); }));

        /// <summary>Entries of the series dated after the given date (other than the entry itself).</summary>
        public int CheckLaterDateValidation(int parameter, string no, DateTime date, int seriesId, long intId, int entityId, Guid? id) =>
            Convert.ToInt32(ExecuteScalar("CheckLaterDateValidation", p =>
            {
                p.AddWithValue("@Parameter", parameter);
                p.AddWithValue("@EntryNo", no);
                p.AddWithValue("@EntryDate", date);
                p.AddWithValue("@SeriesId", seriesId);
                p.AddWithValue("@IntId", intId);
                p.AddWithValue("@EntityId", entityId);
                // Only this id can be null here. With no id, the parameter value is a plain null,
                // not DBNull.Value as used for the empty date filters of the register list.
                p.AddWithValue("@Id", id);
            }));

        /// <summary>Cancels (isCancel) or deletes the invoice; returns the rows changed.</summary>
        public int DeleteDispatchForInvoiceRegister(int dispatchId, bool isHeatWise, int isBatchWise, bool isCastCodeEnable, int userId, bool isCancel, string pageName) =>
            ExecuteNonQuery("DeleteDispatchForInvoiceRegister", p =>
            {
                p.AddWithValue("@DispatchID", dispatchId);
                p.AddWithValue("@UserId", userId);
                // One procedure handles both cancel and delete, so callers must set isCancel on
                // purpose: false means delete.
                p.AddWithValue("@IsCancel", isCancel);
                p.AddWithValue("@PageName", pageName);
            });

        /// <summary>
        /// Paging is done inside the procedure. This method only forwards pageNumber and pageSize
        /// along with the filters.
        /// </summary>
        public DataTable GetSalesInvoiceRegisterList(Guid purchaseItemId, Guid customerId, long dispatchId, string itemName, string dateFrom, string dateTo, long seriesId, long pageNumber, long pageSize, long userId, long entityId, string plantId, int app, int printCustomerCode, int approveLevel, Guid castingId, string challanNo, string castingName, bool isExport, bool isCancel, int condOfSupply, int isProforma) =>
            GetDataTable("GetSalesInvoiceRegisterList", p =>
            {
                p.AddWithValue("@CustomerId", customerId);
                p.AddWithValue("@DispatchID", dispatchId);
                // An empty or null string becomes DBNull.Value, which sends SQL NULL instead of a
                // date. Any other text goes through DateTime.Parse with the current culture and
                // throws FormatException before the query runs if it is not a date.
                p.AddWithValue("@DateFrom", string.IsNullOrEmpty(dateFrom) ? (object)DBNull.Value : DateTime.Parse(dateFrom));
                // The upper bound uses the same conversion but on its own, so either bound can be
                // NULL while the other is set.
                p.AddWithValue("@DateTo", string.IsNullOrEmpty(dateTo) ? (object)DBNull.Value : DateTime.Parse(dateTo));
                p.AddWithValue("@SeriesId", seriesId);
                p.AddWithValue("@PageNumber", pageNumber);
                p.AddWithValue("@PageSize", pageSize);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@ApproveLevel", approveLevel);
                // castingId is a non-nullable Guid, so a caller with no casting filter can only
                // send Guid.Empty, never NULL.
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@ChallanNo", challanNo);
                p.AddWithValue("@CastingName", castingName);
                p.AddWithValue("@IsExport", isExport);
                p.AddWithValue("@IsCancel", isCancel);
                p.AddWithValue("@CondOfSupply", condOfSupply);
                p.AddWithValue("@IsProforma", isProforma);
            });

        /// <summary>
        /// Returns the line items of a single invoice, chosen by its dispatch id.
        /// </summary>
        public DataTable GetSalesInvoiceItemList(long dispatchId) => GetDataTable("GetSalesInvoiceItemList", p => p.AddWithValue("@DispatchID", dispatchId));

        /// <summary>
        /// Records an approval at the given level and returns whatever affected-row count
        /// ExecuteNonQuery reports.
        /// </summary>
        public int ApproveSalesInvoice(long dispatchId, long userId, string userType, int approveLevel) =>
            ExecuteNonQuery("ApproveSalesInvoice", p => { p.AddWithValue("@DispatchID", dispatchId); p.AddWithValue("@UserId", userId); p.AddWithValue("@UserType", userType); p.AddWithValue("@ApproveLevel", approveLevel); });

        /// <summary>
        /// Mirrors ApproveSalesInvoice with the same dispatch, user and level, but sends a reason
        /// in place of the user type.
        /// </summary>
        public int DisapproveSalesInvoice(long dispatchId, long userId, string reason, int approveLevel) =>
            ExecuteNonQuery("DisapproveSalesInvoice", p => { p.AddWithValue("@DispatchID", dispatchId); p.AddWithValue("@UserId", userId); p.AddWithValue("@Reason", reason); p.AddWithValue("@ApproveLevel", approveLevel); });

        /// <summary>
        /// Unlike the register list, both bounds here are DateTime values, so they are always sent
        /// and can never be NULL.
        /// </summary>
        public DataTable GetAllDispatchSlipNo(int entityId, string pageName, string plantId, DateTime dateFrom, DateTime dateTo, bool isExport, int isProforma) =>
            GetDataTable("GetAllDispatchSlipNo", p =>
            {
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PageName", pageName);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@DateFrom", dateFrom);
                p.AddWithValue("@DateTo", dateTo);
                p.AddWithValue("@IsExport", isExport);
                p.AddWithValue("@IsProforma", isProforma);
            });

        /// <summary>
        /// processId is nullable, and a null value goes into the parameter as null rather than
        /// DBNull.Value.
        /// </summary>
        public DataTable GetDispatchItemDetails(int dispatchId, int entityId, Guid? processId) =>
            GetDataTable("GetDispatchItemDetails", p => { p.AddWithValue("@DispatchID", dispatchId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ProcessId", processId); });

        public DataTable Fetch_InvoiceTitle(int typeOfInvoice) => GetDataTable("Fetch_InvoiceTitle", p => p.AddWithValue("@TypeOfInvoice", typeOfInvoice));

        /// <summary>Marks the invoice printed; returns the rows changed.</summary>
        public int Update_InvoiceReport(long entityId, long dispatchId) =>
            ExecuteNonQuery("Update_InvoiceReport", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@DispatchID", dispatchId); });

        /// <summary>The invoice (Tables[0]) and its items (Tables[1]), items per heat when isHeatwise.</summary>
        public DataSet Fetch_InvoiceReport(long entityId, long dispatchId, bool isCastCodeEnable, bool isHeatwise, bool isInwardBatchWise) =>
            GetDataSet("Fetch_InvoiceReport", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@DispatchID", dispatchId); p.AddWithValue("@IsHeatwise", isHeatwise); });

        /// <summary>
        /// This lookup and the two after it each take only the dispatch id and return one table.
        /// </summary>
        public DataTable Fetch_GSTDetails(long dispatchId) => GetDataTable("Fetch_GSTDetails", p => p.AddWithValue("@DispatchID", dispatchId));

        public DataTable Fetch_ChargeDetails(long dispatchId) => GetDataTable("Fetch_ChargeDetails", p => p.AddWithValue("@DispatchID", dispatchId));

        public DataTable Fetch_APCDetails(long dispatchId) => GetDataTable("Fetch_APCDetails", p => p.AddWithValue("@DispatchID", dispatchId));

        /// <summary>
        /// The procedure called is the ByModule variant, filtered by entity and module name, not a
        /// procedure matching the method name.
        /// </summary>
        public DataTable Fetch_CustomLabelText(long entityId, string moduleName) =>
            GetDataTable("Fetch_CustomLabelTextByModule", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ModuleName", moduleName); });

        public DataTable Fetch_CompanyDetail(long entityId) => GetDataTable("Fetch_CompanyDetail", p => p.AddWithValue("@EntityId", entityId));

        /// <summary>
        /// exportImageDisplayId, together with the entity, selects which sign settings rows come
        /// back.
        /// </summary>
        public DataTable FetchExportSignConfigarationSettings(long entityId, int exportImageDisplayId) =>
            GetDataTable("FetchExportSignConfigarationSettings", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ExportImageDisplayId", exportImageDisplayId); });

        /// <summary>Invoices not yet transferred to the outside intake, one row per invoice item.</summary>
        public DataTable GetDispatchData(InvoiceNoRequestContext obj) =>
            GetDataTable("GetDispatchData", p => { p.AddWithValue("@CompanyCode", obj.CompanyCode); p.AddWithValue("@EntityId", obj.EntityId); });

        /// <summary>
        /// A null InvoiceTransferDetails list is replaced by an empty one, so the procedure always
        /// receives a JSON array ("[]" in that case), never the JSON null. The whole list travels
        /// as a single string parameter.
        /// </summary>
        public int DispatchTransferStatusUpdate(InvoiceNoRequestContext obj) =>
            ExecuteNonQuery("DispatchTransferStatusUpdate", p => p.AddWithValue("@InvoiceTransferDetails", JsonConvert.SerializeObject(obj.InvoiceTransferDetails ?? Enumerable.Empty<InvoiceTransferDetails>().ToList())));
    }
}

/*
 * Wraps the purchase data provider for purchase-order listing, approval, disapproval and
 * order-number lookup, and validates a batch of combined purchase-order and goods-receipt rows
 * before inserting them in one call. Listing and approval calls pass their arguments straight
 * through, while the item list and order-number queries reshape provider results into response
 * lists. The bulk insert loads company, voucher series, supplier, purchase item and unit lookups
 * once per call and resolves each request's names to ids with case-insensitive matching. Rows that
 * pass every check go into a DataTable sent to the provider in one call, and the rest become
 * indexed error records that are logged through the base class.
 */
using System;
using System.Threading.Tasks;
using AutoMapper;
using System.Collections.Generic;
using DAL;
using DAL.Models;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Response;
using System.Data;
using synoNor.Common.Models;
using CommonUtilities;
using synoNor.Common.Models.Request;
using System.Linq;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// The mapper goes to ServiceBase; the remaining dependencies are held in fields set by the
    /// constructor.
    /// </summary>
    public class PurchaseOrderServiceAsync : ServiceBase, IPurchaseOrderServiceAsync
    {
        private readonly IGenericQueryServiceAsync _QueryService;
        private PurchaseDataProvider _purchaseDataProvider;
        private CustomerDataProvider _CustomerDataProvider;
        private CompanyDataProvider _companyDataProvider;
        private ItemDataProvider _ItemDataProvider;
        /// <summary>
        /// Stores each injected provider as given; no lookups are loaded here, since the bulk
        /// insert fetches its own on each call.
        /// </summary>
        public PurchaseOrderServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, PurchaseDataProvider purchaseDataProvider, CustomerDataProvider customerDataProvider, CompanyDataProvider companyDataProvider, ItemDataProvider itemDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _purchaseDataProvider = purchaseDataProvider;
            _CustomerDataProvider = customerDataProvider;
            _companyDataProvider = companyDataProvider;
            _ItemDataProvider = itemDataProvider;
        }

        /// <summary>
        /// Forwards every filter, paging and approval argument unchanged to the provider's generic
        /// async query and returns its result as is, with no mapping or checks here.
        /// </summary>
        public async Task<IEnumerable<SetPurchaseOrderList>> GetPurchaseOrderRegisterList(Guid purchaseItemId, Guid customerId, string customerOrderNo, Guid purchaseOrderId, string itemName, string dateFrom, string dateTo, long seriesId, long pageNumber, long pageSize, int initialLoad, bool showAll, bool orderStatus, bool cancelStatus, long userId, long entityId, string plantId, int app, int pageCon_ApproveLevel)
        {
            // ConfigureAwait(false) lets the rest of the method run without resuming on the
            // captured context.
            var dt = await _purchaseDataProvider.GetPurchaseOrderRegisterListAsync<SetPurchaseOrderList>(purchaseItemId, customerId, customerOrderNo, purchaseOrderId, itemName, dateFrom, dateTo, seriesId, pageNumber, pageSize, initialLoad, showAll, orderStatus, cancelStatus, userId, entityId, plantId, app, pageCon_ApproveLevel).ConfigureAwait(false);
            return dt;
        }
        /// <summary>
        /// The provider call is synchronous, so this method does all its work before returning a
        /// completed task. Each row becomes one item with every value turned into text; a DBNull
        /// value becomes an empty string, and a missing column name makes the row indexer throw.
        /// </summary>
        public async Task<IEnumerable<SetPurchaseOrderItemList>> GetPurchaseOrderItemList(Guid purchaseOrderId)
        {
            DataTable dt = _purchaseDataProvider.GetPurchaseOrderItemList(purchaseOrderId);
            List<SetPurchaseOrderItemList> response = new List<SetPurchaseOrderItemList>();
            foreach (DataRow row in dt.Rows)
            {
                SetPurchaseOrderItemList setPurchaseOrderItemList = new SetPurchaseOrderItemList();
                setPurchaseOrderItemList.ItemName = row["ItemName"].ToString();
                setPurchaseOrderItemList.POQty = row["POQty"].ToString();
                setPurchaseOrderItemList.PendingQty = row["PendingQty"].ToString();
                setPurchaseOrderItemList.Rates = row["Rates"].ToString();
                setPurchaseOrderItemList.Amount = row["Amount"].ToString();
                response.Add(setPurchaseOrderItemList);
            }
            // Task.FromResult only wraps the finished list so the method fits the async interface.
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Returns the provider's integer result unchanged; its meaning is decided by the provider.
        /// </summary>
        public async Task<int> ApprovePurchaseOrder(Guid purchaseOrderId, string userType, int pageCon_ApproveLevel,long UserId)
        {
            var dt = await _purchaseDataProvider.ApprovePurchaseOrderAsync(purchaseOrderId, userType, pageCon_ApproveLevel,UserId).ConfigureAwait(false);
            return dt;
        }
        /// <summary>
        /// Like approval, passes the reason and approve level through and returns the provider's
        /// integer unchanged.
        /// </summary>
        public async Task<int> DisapprovePurchaseOrder(Guid purchaseOrderId, long userId, string reason, int pageCon_ApproveLevel)
        {
            var dt = await _purchaseDataProvider.DisapprovePurchaseOrderAsync(purchaseOrderId, userId, reason, pageCon_ApproveLevel).ConfigureAwait(false);
            return dt;
        }

        /// <summary>
        /// Builds the request for the provider's order-number query from the entity, plant and an
        /// optional date range.
        /// </summary>
        public async Task<IEnumerable<SetPurchaseOrderList>> GetAllPoNo(long entityId, string plantId, string DateFrom, string DateTo)
        {
            PODetailsRequestContext POR = new PODetailsRequestContext();
            // Convert.ToInt32 throws OverflowException when entityId is outside the int range.
            POR.EntityId = Convert.ToInt32(entityId);
            POR.PlantId = plantId;
            // The dates are applied only as a pair: if either string is empty, or parses to
            // DateTime.MinValue or MaxValue, neither bound is set. For example, a valid DateFrom
            // with an empty DateTo leaves the query without dates. A non-empty string that cannot
            // be parsed makes Convert.ToDateTime throw FormatException.
            if ( !DateFrom.IsNullOrEmpty() && Convert.ToDateTime(DateFrom) != DateTime.MinValue && Convert.ToDateTime(DateFrom) != DateTime.MaxValue 
                && !DateTo.IsNullOrEmpty() && Convert.ToDateTime(DateTo) != DateTime.MinValue && Convert.ToDateTime(DateTo) != DateTime.MaxValue)
            {
                POR.OrderDateFrom = Convert.ToDateTime(DateFrom);
                POR.OrderDateTo = Convert.ToDateTime(DateTo);
            }
            var dt = _purchaseDataProvider.GetPONo(POR);
            // Converts the provider result into a list of SetPurchaseOrderList before wrapping it
            // in a completed task.
            List<SetPurchaseOrderList> response = dt.ToList<SetPurchaseOrderList>();
            return await Task.FromResult(response);
        }


        /// <summary>
        /// Validates every request row, inserts only the rows with no errors in one provider call,
        /// and returns a response holding a summary message and all error records; validation
        /// failures never stop the remaining rows.
        /// </summary>
        public async Task<ResponseVM> BulkInsertPurchaseOrder(List<PurchaseOrderInsertRequest> purchaseOrders)
        {

            ResponseVM responseVM = new ResponseVM();
            // A null list counts as zero rows and takes the "No records found to insert!" branch.
            int requestedItemCount = purchaseOrders != null ? purchaseOrders.Count : 0;
            if (requestedItemCount > 0)
            {
                // The columns are added without a type, so they default to string and each
                // assigned value is stored as text; a column left unassigned stays DBNull.
                DataTable dtPurchaseOrder = new DataTable();

                dtPurchaseOrder.Columns.Add("EntityId");
                dtPurchaseOrder.Columns.Add("SupplierId");
                dtPurchaseOrder.Columns.Add("SupplierAddress");
                dtPurchaseOrder.Columns.Add("POSeriesId");
                dtPurchaseOrder.Columns.Add("PONo");
                dtPurchaseOrder.Columns.Add("PODate");
                dtPurchaseOrder.Columns.Add("PurchaseItemId");
                dtPurchaseOrder.Columns.Add("UOMId");
                dtPurchaseOrder.Columns.Add("Rate");
                dtPurchaseOrder.Columns.Add("GRNSeriesId");
                dtPurchaseOrder.Columns.Add("GRNNo");
                dtPurchaseOrder.Columns.Add("GRNDate");
                dtPurchaseOrder.Columns.Add("ChallanNo");
                dtPurchaseOrder.Columns.Add("ChallanDate");
                dtPurchaseOrder.Columns.Add("InvoiceNo");
                dtPurchaseOrder.Columns.Add("InvoiceDate");
                dtPurchaseOrder.Columns.Add("VehicleNo");
                dtPurchaseOrder.Columns.Add("InwardQty");

                var todayDate = DateTime.Now;
                var companyMaster = await _companyDataProvider.GetAllCompany<SetCompanyLookup>().ConfigureAwait(false);
                var invoiceSeries = await _ItemDataProvider.GetInvoiceSeriesLookup<InvoiceSeriesLookup>().ConfigureAwait(false);
                // PO voucher types are resolved only against series of type 2 and GRN voucher
                // types only against type 3.
                var poInvoiceSeries = invoiceSeries.Where(a => a.SeriesType == 2).ToList();
                var grnInvoiceSeries = invoiceSeries.Where(a => a.SeriesType == 3).ToList();                

                // Keeps the first company for each EntityId, so when two companies share an
                // EntityId only the first one's name can be matched below.
                var companies = companyMaster.GroupBy(c => new { c.EntityId })
                                                      .Select(entityGroup => entityGroup.FirstOrDefault())
                                                      .ToList();
                List<SetSupplierLookup> suppliers = new List<SetSupplierLookup>();
                List<SetPurchaseItemCode> purchaseItems = new List<SetPurchaseItemCode>();
                // Suppliers and purchase items are gathered from every company with two sequential
                // provider calls per company, so the number of calls grows with the company count.
                foreach (var c in companies)
                {
                    IEnumerable<SetSupplierLookup> companysuppliers = await _CustomerDataProvider.GetSupplierLookup<SetSupplierLookup>(c.EntityId).ConfigureAwait(false);
                    IEnumerable<SetPurchaseItemCode> companyPurchaseItems = await _ItemDataProvider.GetPurchaseItemCodesByEntityId<SetPurchaseItemCode>(c.EntityId).ConfigureAwait(false);
                    if (companysuppliers.Count() > 0)
                    {
                        suppliers.AddRange(companysuppliers);
                    }
                    if(companyPurchaseItems.Count()>0)
                    {
                        purchaseItems.AddRange(companyPurchaseItems);
                    }
                }

                // Units of measure are fetched once with the argument 0 and shared by every row.
                var uomMaster = await _ItemDataProvider.GetUOMMasterLookup<SetUOMMasterLookup>(0).ConfigureAwait(false);

                string orderNo = "";
                double netAmount = 0;
                List<ErrorRecord> errorRecords = null;

                // i is the 1-based position of the row in the request, stored on its error records
                // as IndexNo.
                int i = 0;
                foreach (PurchaseOrderInsertRequest order in purchaseOrders)
                {
                    i++;
                    int entityId = -1;
                    Guid supplierId = Guid.Empty;
                    Guid purchaseItemId = Guid.Empty;
                    Guid uomId = Guid.Empty;
                    int poSeriesId = -1;
                    int grnSeriesId = -1;

                    // A fresh list for each row keeps one row's errors from being counted against
                    // the next.
                    errorRecords = new List<ErrorRecord>();
                    if (string.IsNullOrEmpty(order.CompanyName))
                    {
                        errorRecords.Add(new ErrorRecord { FieldName = "CompanyName", Message = "Company Name can't be null or empty" });
                    }
                    else
                    {
                        // The first company whose name matches, ignoring case, supplies the entity
                        // id.
                        SetCompanyLookup companyDetail = companies.FirstOrDefault(a => a.NameOfOrganization.Equals(order.CompanyName, StringComparison.OrdinalIgnoreCase));
                        if (companyDetail != null)
                        {
                            entityId = companyDetail.EntityId;
                        }
                        else
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "CompanyName", Message = "CompanyName '" + order.CompanyName + "' does not exist" });
                        }
                    }
                    // All remaining checks run only once the company is resolved, so a row with a
                    // bad company reports just that one error.
                    if (entityId != -1)
                    {

                        if (string.IsNullOrEmpty(order.SupplierName))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "SupplierName", Message = "SupplierName can't be null or empty" });
                        }
                        else
                        {
                            // The supplier must belong to the resolved entity; the same supplier
                            // name under another company does not match.
                            SetSupplierLookup supplierDetail = suppliers.FirstOrDefault(a => a.EntityId == entityId && a.SupplierName.Equals(order.SupplierName, StringComparison.OrdinalIgnoreCase));
                            if (supplierDetail != null)
                            {
                                supplierId = supplierDetail.SupplierId;
                            }
                            else
                            {
                                errorRecords.Add(new ErrorRecord { FieldName = "SupplierName", Message = "SupplierName '" + order.SupplierName + "' does not exist in company: '" + order.CompanyName + "'" });
                            }
                        }
                        if (string.IsNullOrEmpty(order.PONo))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "PONo", Message = "PONo can't be null or empty" });
                        }
                        // DateTime.MinValue, the default of an unset DateTime, is treated as a
                        // missing date.
                        if (order.PODate == DateTime.MinValue)
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "PODate", Message = "PODate is invalid" });
                        }

                        if (string.IsNullOrEmpty(order.ItemCode))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "ItemCode", Message = "ItemCode can't be null or empty" });
                        }
                        else
                        {
                            // Item codes are matched across the items of all companies, with no
                            // entity filter, and the first match wins.
                            SetPurchaseItemCode purchaseItem = purchaseItems.FirstOrDefault(a => a.ItemCode.Equals(order.ItemCode, StringComparison.OrdinalIgnoreCase));
                            if (purchaseItem != null)
                            {
                                purchaseItemId = purchaseItem.PurchaseItemId;
                            }
                            else
                            {
                                errorRecords.Add(new ErrorRecord { FieldName = "ItemCode", Message = "ItemCode '" + order.ItemCode + "' does not exist" });
                            }
                        }

                        if (string.IsNullOrEmpty(order.UOM))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "UOM", Message = "UOM can't be null or empty" });
                        }
                        else
                        {
                            SetUOMMasterLookup uomDetail = uomMaster.FirstOrDefault(a => a.UOM.Equals(order.UOM, StringComparison.OrdinalIgnoreCase));
                            if (uomDetail != null)
                            {
                                uomId = uomDetail.UOMId;
                            }
                            else
                            {
                                errorRecords.Add(new ErrorRecord { FieldName = "UOM", Message = "UOM '" + order.UOM + "' does not exists" });
                            }
                        }

                        // Zero and negative rates are rejected; any positive value such as 0.01
                        // passes.
                        if (order.Rate <= 0)
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "Rate", Message = "Rate is invalid, It should be greater than zero" });
                        }
                        if (string.IsNullOrEmpty(order.GRNNo))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "GRNNo", Message = "GRNNo can't be null or empty" });
                        }
                        if (order.GRNDate == DateTime.MinValue)
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "GRNDate", Message = "GRNDate is invalid" });
                        }
                        if (order.InwardQty <= 0)
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "InwardQty", Message = "InwardQty is invalid, It should be greater than zero" });
                        }

                        // The voucher type names must match a series name of the right type; the
                        // matched SeriesId becomes the row's series column.
                        if (string.IsNullOrEmpty(order.POVoucherType))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "POVoucherType", Message = "POVoucherType can't be null or empty." });
                        }
                        else
                        {
                            InvoiceSeriesLookup seriesDetail = poInvoiceSeries.FirstOrDefault(a => a.InvoiceSeriesName.Equals(order.POVoucherType, StringComparison.OrdinalIgnoreCase));
                            if(seriesDetail!=null)
                            {
                                poSeriesId = seriesDetail.SeriesId;
                            }
                            else
                            {
                                errorRecords.Add(new ErrorRecord { FieldName = "POVoucherType", Message = "POVoucherType '" + order.POVoucherType + "' does not exists" });
                            }
                        }

                        if(string.IsNullOrEmpty(order.GRNVoucherType))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "GRNVoucherType", Message = "GRNVoucherType can't be null or empty." });
                        }
                        else
                        {
                            InvoiceSeriesLookup seriesDetail = grnInvoiceSeries.FirstOrDefault(a => a.InvoiceSeriesName.Equals(order.GRNVoucherType, StringComparison.OrdinalIgnoreCase));
                            if (seriesDetail != null)
                            {
                                grnSeriesId = seriesDetail.SeriesId;
                            }
                            else
                            {
                                errorRecords.Add(new ErrorRecord { FieldName = "GRNVoucherType", Message = "GRNVoucherType '" + order.GRNVoucherType + "' does not exists" });
                            }
                        }
                    }
                    // Each error gets the row index and supplier name (empty when the name is
                    // null); the Select mutates the records and ToList forces that to run before
                    // they are added.
                    if (errorRecords.Count > 0)
                    {
                        errorRecords = errorRecords.Select(x => { x.IndexNo = i; x.CustName = order.SupplierName ?? ""; return x; }).ToList();
                        responseVM.ErrorRecords.AddRange(errorRecords);
                    }
                    else
                    {
                        // Every id used here was resolved above, because a row reaches this branch
                        // only when no check added an error.
                        DataRow dr = dtPurchaseOrder.NewRow();
                        dr["EntityId"] = entityId;
                        dr["SupplierId"] = supplierId;
                        dr["SupplierAddress"] = order.SupplierAddress;
                        dr["POSeriesId"] = poSeriesId;
                        dr["PONo"] = order.PONo;
                        dr["PODate"] = order.PODate;
                        dr["PurchaseItemId"] = purchaseItemId;
                        dr["UOMId"] = uomId;
                        dr["Rate"] = order.Rate;
                        dr["GRNSeriesId"] = grnSeriesId;
                        dr["GRNNo"] = order.GRNNo;
                        dr["GRNDate"] = order.GRNDate;
                        // Optional challan, invoice and vehicle fields are set only when present,
                        // so absent ones stay DBNull.
                        if (!string.IsNullOrEmpty(order.ChallanNo))
                            dr["ChallanNo"] = order.ChallanNo;
                        if (order.ChallanDate > DateTime.MinValue)
                            dr["ChallanDate"] = order.ChallanDate;
                        if (!string.IsNullOrEmpty(order.InvoiceNo))
                            dr["InvoiceNo"] = order.InvoiceNo;
                        if (order.InvoiceDate > DateTime.MinValue)
                            dr["InvoiceDate"] = order.InvoiceDate;
                        if (!string.IsNullOrEmpty(order.VehicleNo))
                            dr["VehicleNo"] = order.VehicleNo;
                        dr["InwardQty"] = order.InwardQty;
                        dtPurchaseOrder.Rows.Add(dr);
                    }
                }

                DataTable dtResult = new DataTable();
                // Counts only the rows that passed validation; the provider is called only when at
                // least one row passed.
                int recordToInsert = dtPurchaseOrder.Rows.Count;
                if (recordToInsert > 0)
                    dtResult =  await _purchaseDataProvider.BulkInsertPurchaseOrder(dtPurchaseOrder).ConfigureAwait(false);

                // Only the first result row is read. When nothing was inserted the table stays
                // empty, so no message is set here.
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    var dataRow = dtResult.Rows[0];
                    // The message compares inserted rows with requested rows; for example, 5
                    // requests with 2 rejected give "3 out of 5 Data Inserted Successfully!" while
                    // the 2 rejected rows stay in ErrorRecords.
                    if (dtResult.Columns.Contains("IsSuccess") && Convert.ToInt32(dataRow["IsSuccess"]) == 1)
                    {
                        responseVM.Data.Message = string.Format("{0} out of {1} Data Inserted Successfully!", recordToInsert, requestedItemCount);
                    }
                    else if (dtResult.Columns.Contains("ErrorMessage"))
                    {
                        string errorMessage = Convert.ToString(dataRow["ErrorMessage"]);
                        if (!string.IsNullOrEmpty(errorMessage))
                        {
                            responseVM.ErrorRecords.Add(new ErrorRecord { FieldName = "", Message = "Database Error : " + errorMessage });
                        }
                    }
                    else
                    {
                        // Reached when the result has neither a success flag of 1 nor an
                        // ErrorMessage column.
                        responseVM.ErrorRecords.Add(new ErrorRecord { FieldName = "", Message = "oops! Database operation was not successful." });
                    }
                }
            }
            else
            {
                responseVM.ErrorRecords.Add(new ErrorRecord { FieldName = "", Message = "No records found to insert!" });
            }

            // The count fills the message only when it is still empty, so a success message set
            // above is kept. The count is of error records, not rows: two rows with two errors
            // each give "4 errors found".
            if (responseVM.ErrorRecords.Count > 0)
            {
                if (String.IsNullOrEmpty(responseVM.Data.Message))
                    responseVM.Data.Message = string.Format("{0} errors found", responseVM.ErrorRecords.Count);
                // Every error record, validation or database, is passed to the base class logger
                // before returning.
                GenerateErrorLog(responseVM.ErrorRecords);
            }
            return responseVM;
        }

    }

}

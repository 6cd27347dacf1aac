/*
 * Reads and writes dispatch advice and invoice data by calling named database procedures, one
 * method per procedure, with parameters taken from a DispatchAdviceRequestContext or a similar
 * request. Customer-scoped lookups share AddCustomer, which adds the customer and entity ids.
 * Invoice insert and update share AddInvoice, so both procedures receive the same parameter set,
 * with the item list sent as one JSON array. Methods built on Task.FromResult finish their
 * database call synchronously before the task is returned. The insert and the grade stock check
 * convert their scalar result to int, while the update returns ExecuteNonQuery's value as it is.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;
using Newtonsoft.Json;

namespace DAL
{
    public partial class DispatchAdviceDataProvider
    {
        /// <summary>
        /// Takes its parameters only from AddCustomer, so the lookup is scoped by customer and
        /// entity and nothing else.
        /// </summary>
        public Task<DataTable> PendingUniqueCastingFromCustomerAsync(DispatchAdviceRequestContext obj) => GetDataTableAsync("PendingUniqueCastingFromCustomer", p => AddCustomer(p, obj));
        /// <summary>
        /// Uses the same customer and entity pair as the casting lookup above, with no further
        /// filter.
        /// </summary>
        public Task<DataTable> PendingOrderNoAsync(DispatchAdviceRequestContext obj) => GetDataTableAsync("PendingOrderNo", p => AddCustomer(p, obj));
        /// <summary>
        /// Uses the same customer and entity pair as PendingOrderNoAsync, narrowed by one casting
        /// id added after AddCustomer has run.
        /// </summary>
        public Task<DataTable> PendingOrderNoByCastingAsync(DispatchAdviceRequestContext obj) => GetDataTableAsync("PendingOrderNoByCasting", p => { AddCustomer(p, obj); p.AddWithValue("@CastingId", obj.CastingId); });
        public Task<DataTable> FetchCustomerTransporterAsync(DispatchAdviceRequestContext obj) => GetDataTableAsync("FetchCustomerTransporter", p => AddCustomer(p, obj));
        /// <summary>
        /// The tax percentage is looked up by ledger and entity, not by customer.
        /// </summary>
        public Task<DataTable> Fetch_Ledger_TaxPer(DispatchAdviceRequestContext obj) => GetDataTableAsync("Fetch_Ledger_TaxPer", p => { p.AddWithValue("@LedgerId", obj.LedgerId); p.AddWithValue("@EntityId", obj.EntityId); });
        /// <summary>
        /// Passes null instead of a parameter callback, so this method adds no parameters of its
        /// own.
        /// </summary>
        public Task<DataTable> FetchLastEnteredInvoice() => GetDataTableAsync("FetchLastEnteredInvoice", null);
        public Task<DataTable> GetTallyConfiguration(DispatchAdviceRequestContext obj) => GetDataTableAsync("GetTallyConfiguration", p => p.AddWithValue("@EntityId", obj.EntityId));
        /// <summary>
        /// Keyed by the dispatch id alone, with no entity or customer; the other DispatchID reads
        /// below follow the same pattern.
        /// </summary>
        public Task<DataTable> GetInvoiceDetails(DispatchAdviceRequestContext obj) => GetDataTableAsync("GetInvoiceDetails", p => p.AddWithValue("@DispatchID", obj.DispatchID));
        public Task<DataTable> Fetch_CompanyDetail(DispatchAdviceRequestContext obj) => GetDataTableAsync("Fetch_CompanyDetail", p => p.AddWithValue("@EntityId", obj.EntityId));
        public Task<DataTable> GetInvoiceCastingDetails(DispatchAdviceRequestContext obj) => GetDataTableAsync("GetInvoiceCastingDetails", p => p.AddWithValue("@DispatchID", obj.DispatchID));
        /// <summary>
        /// Sends the order and casting ids together; neither the entity nor the customer is passed.
        /// </summary>
        public Task<DataTable> QtyByOrderId(DispatchAdviceRequestContext obj) => GetDataTableAsync("QtyByOrderId", p => { p.AddWithValue("@OrderID", obj.OrderID); p.AddWithValue("@CastingId", obj.CastingId); });
        /// <summary>
        /// Uses its own request type and scopes the casting by entity and plant, not by customer.
        /// </summary>
        public Task<DataTable> FetchHeatwiseStockBreakupAsync(FetchHeatwiseStockBreakupRequest obj) =>
            GetDataTableAsync("FetchHeatwiseStockBreakup", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); });
        /// <summary>
        /// Sends CastingIds as one parameter after the customer and entity pair from AddCustomer.
        /// </summary>
        public Task<DataTable> Fetch_OrderDetails_MultipleCastingAsync(DispatchAdviceRequestContext obj) => GetDataTableAsync("Fetch_OrderDetails_MultipleCasting", p => { AddCustomer(p, obj); p.AddWithValue("@CastingIds", obj.CastingIds); });
        public Task<DataTable> Fetch_DispatchAdviceTransportDetails(DispatchAdviceRequestContext obj) => GetDataTableAsync("Fetch_DispatchAdviceTransportDetails", p => p.AddWithValue("@DispatchID", obj.DispatchID));
        public Task<DataTable> Fetch_Dispatch_Details(DispatchAdviceRequestContext obj) => GetDataTableAsync("Fetch_Dispatch_Details", p => p.AddWithValue("@DispatchID", obj.DispatchID));
        public Task<DataTable> Fetch_Dispatch_Trans(DispatchAdviceRequestContext obj) => GetDataTableAsync("Fetch_Dispatch_Trans", p => p.AddWithValue("@DispatchID", obj.DispatchID));
        public Task<DataTable> Fetch_DispatchHeatwiseStock(DispatchAdviceRequestContext obj) => GetDataTableAsync("Fetch_DispatchHeatwiseStock", p => p.AddWithValue("@DispatchID", obj.DispatchID));
        public Task<DataTable> Fetch_EwayDetails(DispatchAdviceRequestContext obj) => GetDataTableAsync("Fetch_EwayDetails", p => p.AddWithValue("@DispatchID", obj.DispatchID));

        /// <summary>Next export invoice number (column EntryNo) of the series.</summary>
        public Task<DataTable> GetEntryNumber(EntryNumberRequest obj) =>
            GetDataTableAsync("GetExportInvoiceEntryNumber", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@SeriesId", obj.SeriesId); p.AddWithValue("@EntryDate", obj.Date); p.AddWithValue("@IsExport", obj.IsExport); });

        /// <summary>Stores the invoice and its items; returns the new dispatch id.</summary>
        public Task<int> Insert_InvoiceAsync(DispatchAdviceRequestContext obj) => Task.FromResult(Convert.ToInt32(ExecuteScalar("Insert_Invoice", p => AddInvoice(p, obj))));

        /// <summary>
        /// Sends the same parameters as Insert_InvoiceAsync through AddInvoice, but returns
        /// ExecuteNonQuery's result directly instead of converting a scalar into a new dispatch id.
        /// </summary>
        public Task<int> Update_InvoiceAsync(DispatchAdviceRequestContext obj) => Task.FromResult(ExecuteNonQuery("Update_Invoice", p => AddInvoice(p, obj)));

        /// <summary>Stock of the casting in the grade, less what has been dispatched.</summary>
        public Task<int> FetchCastingGradeStock(DispatchAdviceRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("FetchCastingGradeStock", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@EntityId", obj.EntityId); })));

        /// <summary>
        /// Adds the customer and entity pair shared by the customer-scoped pending-order and
        /// transporter lookups; callers may append further parameters after this call.
        /// </summary>
        private static void AddCustomer(MySqlParameterCollection p, DispatchAdviceRequestContext obj)
        {
            p.AddWithValue("@CustomerId", obj.CustomerId);
            p.AddWithValue("@EntityId", obj.EntityId);
        }

        /// <summary>
        /// Builds the single parameter set shared by Insert_Invoice and Update_Invoice, so a field
        /// added here reaches both procedures; DispatchID is sent on insert as well.
        /// </summary>
        private static void AddInvoice(MySqlParameterCollection p, DispatchAdviceRequestContext obj)
        {
            p.AddWithValue("@DispatchID", obj.DispatchID);
            p.AddWithValue("@DispatchSlipNo", obj.DispatchSlipNo);
            p.AddWithValue("@DispatchDate", obj.DispatchDate);
            p.AddWithValue("@CustomerId", obj.CustomerId);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@SeriesId", obj.SeriesId);
            p.AddWithValue("@ChallanNo", obj.ChallanNo);
            p.AddWithValue("@TransporterName", obj.TransporterName);
            p.AddWithValue("@VehicleNo", obj.VehicleNo);
            p.AddWithValue("@LRNo", obj.LRNo);
            p.AddWithValue("@EwayBillNo", obj.EwayBillNo);
            p.AddWithValue("@EwayBillDate", obj.EwayBillDate);
            p.AddWithValue("@IsExport", obj.IsExport);
            p.AddWithValue("@IsProforma", obj.IsProforma);
            p.AddWithValue("@CondOfSupply", obj.CondOfSupply);
            p.AddWithValue("@TaxPer", obj.TaxPer);
            p.AddWithValue("@UserId", obj.userId);
            // A null Items list is serialized as an empty JSON array "[]" rather than the JSON
            // literal null, so the procedure receives an array either way.
            p.AddWithValue("@Items", JsonConvert.SerializeObject(obj.Items ?? Enumerable.Empty<DispatchItemDetail>()));
        }
    }
}

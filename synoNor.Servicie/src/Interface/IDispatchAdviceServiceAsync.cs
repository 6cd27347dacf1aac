/*
 * Declares dispatch and invoice operations, mostly asynchronous calls that take a
 * DispatchAdviceRequestContext and return IEnumerable<object> rows or an int.
 * FetchHeatwiseStockBreakupAsync, GetSeriesType and GetEntryNumber take their own request types,
 * and FetchLastEnteredInvoice takes none. Three members are synchronous and return an int
 * directly, so a call to them returns only once the result is ready.
 */
using DAL.Models;
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IDispatchAdviceServiceAsync
    {
        Task<IEnumerable<object>> PendingUniqueCastingFromCustomerAsync(DispatchAdviceRequestContext obj);
        Task<IEnumerable<object>> PendingOrderNoAsync(DispatchAdviceRequestContext obj);
        Task<IEnumerable<object>> PendingOrderNoByCastingAsync(DispatchAdviceRequestContext obj);
        Task<IEnumerable<object>> FetchCustomerTransporterAsync(DispatchAdviceRequestContext obj);
        Task<IEnumerable<object>> Fetch_Ledger_TaxPer(DispatchAdviceRequestContext obj);
        Task<IEnumerable<object>> FetchLastEnteredInvoice();
        Task<IEnumerable<object>> GetTallyConfiguration(DispatchAdviceRequestContext obj);
        Task<IEnumerable<object>> GetInvoiceDetails(DispatchAdviceRequestContext obj);
        Task<IEnumerable<object>> Fetch_CompanyDetail(DispatchAdviceRequestContext obj);
        Task<IEnumerable<object>> GetInvoiceCastingDetails(DispatchAdviceRequestContext obj);
        Task<IEnumerable<object>> QtyByOrderId(DispatchAdviceRequestContext obj);
        Task<IEnumerable<object>> FetchHeatwiseStockBreakupAsync(FetchHeatwiseStockBreakupRequest obj);
        Task<IEnumerable<object>> Fetch_OrderDetails_MultipleCastingAsync(DispatchAdviceRequestContext obj);
        Task<IEnumerable<object>> Fetch_DispatchAdviceTransportDetails(DispatchAdviceRequestContext obj);
        Task<int> Insert_InvoiceAsync(DispatchAdviceRequestContext context);
        Task<int> Update_InvoiceAsync(DispatchAdviceRequestContext context);
        /// <summary>
        /// Returns a scalar int, unlike the other Fetch members, which return rows.
        /// </summary>
        Task<int> FetchCastingGradeStock(DispatchAdviceRequestContext context);
        Task<IEnumerable<object>> GetSeriesType(SeriesTypes obj);
        int CheckPaymentReceiptForInvoiceRegister(int dispatchId, int EntityId);
        /// <summary>
        /// Takes each value as a separate argument. The Guid? id may be null, and intId is a long
        /// while entityId is an int.
        /// </summary>
        int CheckLaterDateValidation(int parameter, string no, System.DateTime date, int seriesId, long intId, int entityId, System.Guid? id);
        /// <summary>
        /// isBatchWise is an int while the other is-switches are bool, so callers pass a number,
        /// not true or false, for it.
        /// </summary>
        int DeleteDispatchForInvoiceRegister(int dispatchId, bool isHeatWise, int isBatchWise, bool isCastCodeEnable, int userId, bool isCancel, string ps_PageName);
        Task<IEnumerable<object>> GetEntryNumber(EntryNumberRequest obj);
        Task<IEnumerable<object>> Fetch_Dispatch_Details(DispatchAdviceRequestContext obj);
        Task<IEnumerable<object>> Fetch_Dispatch_Trans(DispatchAdviceRequestContext obj);
        Task<IEnumerable<object>> Fetch_DispatchHeatwiseStock(DispatchAdviceRequestContext obj);

        Task<IEnumerable<object>> Fetch_EwayDetails(DispatchAdviceRequestContext obj);
    }
}

/*
 * Serves dispatch advice and invoice screens by forwarding request contexts to data providers and
 * reshaping the results for callers. Most reads go to DispatchAdviceDataProvider, and their
 * results pass through GlobleFunctionsHelper.ConvertDataTableToDynamicList, so callers get a list
 * of dynamic row objects. The insert, update and grade-stock calls return the provider's int
 * unchanged. Series lookups use SeriesDataProvider, while payment-receipt checks, later-date
 * validation and dispatch deletion go synchronously to SalesDataProvider. The three providers are
 * set once in the constructor, and no method depends on another having run first.
 */
using AutoMapper;
using synoNor.Common.Helper;
using DAL.Models.Request;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DAL;
using synoNor.Servicie.Interface;
using DAL.Models;

namespace synoNor.Servicie.Concrete
{
    public class DispatchAdviceServiceAsync : ServiceBase, IDispatchAdviceServiceAsync
    {   
       
        /// <summary>
        /// Backs every fetch except GetSeriesType, and also the invoice insert, the invoice update
        /// and the grade-stock query.
        /// </summary>
        private DispatchAdviceDataProvider dispatchAdviceDataProvider;
        /// <summary>
        /// Used only by GetSeriesType.
        /// </summary>
        private SeriesDataProvider _seriesDataProvider;
        /// <summary>
        /// Used only by the three synchronous invoice-register methods: the payment-receipt check,
        /// the later-date validation and the dispatch deletion.
        /// </summary>
        private SalesDataProvider _salesDataProvider;
        /// <summary>
        /// Keeps the three providers for the lifetime of the instance; the mapper is passed only to
        /// ServiceBase.
        /// </summary>
        public DispatchAdviceServiceAsync(IMapper mapper, DispatchAdviceDataProvider dispatchAdviceDataProvider, SeriesDataProvider seriesDataProvider 
            ,SalesDataProvider salesDataProvider)
                : base(mapper)
        {

            this.dispatchAdviceDataProvider = dispatchAdviceDataProvider;
            _seriesDataProvider = seriesDataProvider;
            _salesDataProvider = salesDataProvider;
        }
        
        /// <summary>
        /// Like the other list fetches below, this awaits the provider, converts its rows with
        /// ConvertDataTableToDynamicList and returns the list. The final await on Task.FromResult
        /// completes at once and adds no further asynchronous work.
        /// </summary>
        public async Task<IEnumerable<object>> PendingUniqueCastingFromCustomerAsync(DispatchAdviceRequestContext obj)
        {
             var dt = await dispatchAdviceDataProvider.PendingUniqueCastingFromCustomerAsync(obj);

              var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        
        public async Task<IEnumerable<object>> PendingOrderNoAsync(DispatchAdviceRequestContext obj)
        {
             var dt = await dispatchAdviceDataProvider.PendingOrderNoAsync(obj);

              var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> PendingOrderNoByCastingAsync(DispatchAdviceRequestContext obj)
        {
             var dt = await dispatchAdviceDataProvider.PendingOrderNoByCastingAsync(obj);

              var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        
        public async Task<IEnumerable<object>> FetchCustomerTransporterAsync(DispatchAdviceRequestContext obj)
        {
             var dt = await dispatchAdviceDataProvider.FetchCustomerTransporterAsync(obj);

              var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }       
        
        public async Task<IEnumerable<object>> Fetch_Ledger_TaxPer(DispatchAdviceRequestContext obj)
        {
             var dt = await dispatchAdviceDataProvider.Fetch_Ledger_TaxPer(obj);

              var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        
        /// <summary>
        /// This is the only fetch here that takes no request context, and it passes no arguments to
        /// the provider.
        /// </summary>
        public async Task<IEnumerable<object>> FetchLastEnteredInvoice()
        {
             var dt = await dispatchAdviceDataProvider.FetchLastEnteredInvoice();

              var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        
        public async Task<IEnumerable<object>> GetTallyConfiguration(DispatchAdviceRequestContext obj)
        {
             var dt = await dispatchAdviceDataProvider.GetTallyConfiguration(obj);

              var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        
        public async Task<IEnumerable<object>> GetInvoiceDetails(DispatchAdviceRequestContext obj)
        {
            var dt = await dispatchAdviceDataProvider.GetInvoiceDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        
        public async Task<IEnumerable<object>> Fetch_CompanyDetail(DispatchAdviceRequestContext obj)
        {
            var dt = await dispatchAdviceDataProvider.Fetch_CompanyDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        
        public async Task<IEnumerable<object>> GetInvoiceCastingDetails(DispatchAdviceRequestContext obj)
        {
            var dt = await dispatchAdviceDataProvider.GetInvoiceCastingDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        
        public async Task<IEnumerable<object>> QtyByOrderId(DispatchAdviceRequestContext obj)
        {
            var dt = await dispatchAdviceDataProvider.QtyByOrderId(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        
        /// <summary>
        /// Takes its own FetchHeatwiseStockBreakupRequest rather than DispatchAdviceRequestContext.
        /// </summary>
        public async Task<IEnumerable<object>> FetchHeatwiseStockBreakupAsync(FetchHeatwiseStockBreakupRequest obj)
        {            
             var dt = await dispatchAdviceDataProvider.FetchHeatwiseStockBreakupAsync(obj);
              // This is the only method in this class that converts with
              // ConvertDataTableWithoutHeaderToDynamicList rather than
              // ConvertDataTableToDynamicList.
              var response = GlobleFunctionsHelper.ConvertDataTableWithoutHeaderToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> Fetch_OrderDetails_MultipleCastingAsync(DispatchAdviceRequestContext obj)
        {           
             var dt = await dispatchAdviceDataProvider.Fetch_OrderDetails_MultipleCastingAsync(obj);
              var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> Fetch_DispatchAdviceTransportDetails(DispatchAdviceRequestContext obj)
        {
             var dt = await dispatchAdviceDataProvider.Fetch_DispatchAdviceTransportDetails(obj);              
             var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Returns the provider's int as is; this layer adds no validation or mapping before the
        /// write.
        /// </summary>
        public async Task<int> Insert_InvoiceAsync(DispatchAdviceRequestContext context)
        {
            return await  dispatchAdviceDataProvider.Insert_InvoiceAsync(context);
        }

        public async Task<int> Update_InvoiceAsync(DispatchAdviceRequestContext context)
        {
            return await  dispatchAdviceDataProvider.Update_InvoiceAsync(context);
        }  

        /// <summary>
        /// Despite the Fetch prefix, it returns a single int from the provider rather than a list
        /// of rows.
        /// </summary>
        public async Task<int> FetchCastingGradeStock(DispatchAdviceRequestContext context)
        {
             return await dispatchAdviceDataProvider.FetchCastingGradeStock(context);
        }
        /// <summary>
        /// The provider call is not awaited; its result goes straight into the converter, and the
        /// method's only await is on the completed Task.FromResult.
        /// </summary>
        public async Task<IEnumerable<object>> GetSeriesType(SeriesTypes obj)
        {
            var dt = _seriesDataProvider.GetSeriesType(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Synchronous and passed straight to SalesDataProvider, so the calling thread blocks until
        /// the provider returns.
        /// </summary>
        public int CheckPaymentReceiptForInvoiceRegister(int dispatchId, int EntityId)
        {
            return _salesDataProvider.CheckPaymentReceiptForInvoiceRegister(dispatchId, EntityId);
        }
        /// <summary>
        /// Forwards all seven arguments in the same order; the nullable id is passed on as given,
        /// including when it is null.
        /// </summary>
        public int CheckLaterDateValidation(int parameter, string no, DateTime date, int seriesId, long intId, int entityId, Guid? id)
        {
            return _salesDataProvider.CheckLaterDateValidation(parameter, no, date, seriesId, intId, entityId, id);
        }
        /// <summary>
        /// Deletes through SalesDataProvider rather than the dispatch advice provider. The flags
        /// and ps_PageName are forwarded unchanged; note that isBatchWise is an int while the other
        /// flags are bool.
        /// </summary>
        public int DeleteDispatchForInvoiceRegister(int dispatchId, bool isHeatWise, int isBatchWise, bool isCastCodeEnable, int userId, bool isCancel, string ps_PageName)
        {
            return _salesDataProvider.DeleteDispatchForInvoiceRegister(dispatchId, isHeatWise, isBatchWise, isCastCodeEnable, userId, isCancel, ps_PageName);
        }
        /// <summary>
        /// Takes an EntryNumberRequest rather than the dispatch advice context, and converts the
        /// provider's rows the same way as the other fetches.
        /// </summary>
        public async Task<IEnumerable<object>> GetEntryNumber(EntryNumberRequest obj)
        {
            var dt = await dispatchAdviceDataProvider.GetEntryNumber(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// This fetch and the three after it follow the same await, convert and return pattern,
        /// each calling the provider method with the same name.
        /// </summary>
        public async Task<IEnumerable<object>> Fetch_Dispatch_Details(DispatchAdviceRequestContext obj)
        {
            var dt = await dispatchAdviceDataProvider.Fetch_Dispatch_Details(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> Fetch_Dispatch_Trans(DispatchAdviceRequestContext obj)
        {
            var dt = await dispatchAdviceDataProvider.Fetch_Dispatch_Trans(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> Fetch_DispatchHeatwiseStock(DispatchAdviceRequestContext obj)
        {
            var dt = await dispatchAdviceDataProvider.Fetch_DispatchHeatwiseStock(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> Fetch_EwayDetails(DispatchAdviceRequestContext obj)
        {
            var dt = await dispatchAdviceDataProvider.Fetch_EwayDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

    }
}

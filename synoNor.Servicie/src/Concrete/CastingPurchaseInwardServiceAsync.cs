/*
 * Wraps casting purchase inward queries in an async service. Each method forwards the request
 * context unchanged to the injected data provider and awaits the result. Table results pass
 * through the shared helper that turns a DataTable into a sequence of objects. Integer results are
 * returned exactly as the provider gives them. No state beyond the provider reference is kept, so
 * calls can come in any order.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Repository;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Takes its mapper through ServiceBase, and the data provider is the only collaborator it
    /// calls.
    /// </summary>
    public class CastingPurchaseInwardServiceAsync : ServiceBase, ICastingPurchaseInwardServiceAsync
    {
        private CastingPurchaseInwardDataProvider _CastingPurchaseInwardDataProvider;
        /// <summary>
        /// The provider is stored without a null check, so a null argument only surfaces as a
        /// NullReferenceException on the first method call.
        /// </summary>
        public CastingPurchaseInwardServiceAsync(IMapper mapper, CastingPurchaseInwardDataProvider castingPurchaseInwardDataProvider)
          : base(mapper)
        {
            _CastingPurchaseInwardDataProvider = castingPurchaseInwardDataProvider;
        }
        public async Task<IEnumerable<Object>> GetSeries(CastingPurchaseInwadRequestContext obj)
        {
            // The DataTable is awaited first, so the conversion below runs only after the query
            // finishes. Awaiting Task.FromResult on the already built list then completes at once
            // and adds no further asynchronous work.
            DataTable dt = await _CastingPurchaseInwardDataProvider.GetSeries(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Object>> SearchingAllDataforCastingPurchase(CastingPurchaseInwadRequestContext obj)
        {
            DataTable dt = await _CastingPurchaseInwardDataProvider.SearchingAllDataforCastingPurchase(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Unlike the table methods, integer results need no conversion and go straight back to the
        /// caller.
        /// </summary>
        public async Task<int> GetTotalRecordsforCastingPurchase(CastingPurchaseInwadRequestContext obj)
        {
            return await _CastingPurchaseInwardDataProvider.GetTotalRecordsforCastingPurchase(obj);
        }
        public async Task<IEnumerable<Object>> DownloadCastingPurchaseInward(CastingPurchaseInwadRequestContext obj)
        {
            DataTable dt = await _CastingPurchaseInwardDataProvider.DownloadCastingPurchaseInward(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> CheckForSeriesSalesReturorNot(CastingPurchaseInwadRequestContext obj)
        {
            return await _CastingPurchaseInwardDataProvider.CheckForSeriesSalesReturorNot(obj);
        }
        public async Task<int> CheckForChallanNoDoneReturnToCustomer(CastingPurchaseInwadRequestContext obj)
        {
            return await _CastingPurchaseInwardDataProvider.CheckForChallanNoDoneReturnToCustomer(obj);
        }
        public async Task<IEnumerable<Object>> CheckPurchaseInvoiceForInward(CastingPurchaseInwadRequestContext obj)
        {
            DataTable dt = await _CastingPurchaseInwardDataProvider.CheckPurchaseInvoiceForInward(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Object>> FillCombo(CastingPurchaseInwadRequestContext obj)
        {
            DataTable dt = await _CastingPurchaseInwardDataProvider.FillCombo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Follows the same query-then-convert pattern. An empty table from the provider yields
        /// whatever the helper returns for zero rows, passed on as is.
        /// </summary>
        public async Task<IEnumerable<Object>> GetCastingInwardHeatDetails(CastingPurchaseInwadRequestContext obj)
        { 
            DataTable dt = await _CastingPurchaseInwardDataProvider.GetCastingInwardHeatDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

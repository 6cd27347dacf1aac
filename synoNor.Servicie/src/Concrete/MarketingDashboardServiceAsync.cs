/*
 * Serves marketing dashboard queries. Each of the nine public methods hands the same
 * MarketingDashboardRequestContext to the matching MarketingDashboardDataProvider method, converts
 * the result with GlobleFunctionsHelper.ConvertDataTableToDynamicList, and returns the rows as
 * IEnumerable<dynamic>. The only state the methods share is the provider reference set in the
 * constructor, so they are independent and can be called in any order. Nothing is filtered, sorted
 * or validated here; the caller sees whatever the provider returns for a request.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using synoNor.Repository;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Asynchronous service class implementation for MarketingDashboard operations.
    /// This class extends the ServiceBase class and implements the IMarketingDashboardServiceAsync interface.
    /// It includes methods for fetching MarketingDashboard data.
    /// </summary>
    public class MarketingDashboardServiceAsync : ServiceBase, IMarketingDashboardServiceAsync
    {
        /// <summary>
        /// The data provider for MarketingDashboard operations.
        /// </summary>
        private MarketingDashboardDataProvider _MarketingDashboardDataProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="MarketingDashboardServiceAsync"/> class.
        /// </summary>
        /// <param name="mapper">The mapper instance for mapping objects.</param>
        /// <param name="_marketingDashboardDataProvider">The data provider instance for MarketingDashboard operations.</param>
        public MarketingDashboardServiceAsync(IMapper mapper, MarketingDashboardDataProvider _marketingDashboardDataProvider) :
            base(mapper)
        {
            // The mapper goes only to ServiceBase; no method in this class reads it.
            _MarketingDashboardDataProvider = _marketingDashboardDataProvider;
        }


        public async Task<IEnumerable<dynamic>> InquiryAndAmount(MarketingDashboardRequestContext obj)
        {
            var dt = await _MarketingDashboardDataProvider.InquiryAndAmount(obj);
            // The declared type shows the helper's output, a List<Dictionary<string, object>>,
            // which is returned as IEnumerable<dynamic> without further change.
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            // Task.FromResult wraps the list that is already built, so this await finishes
            // immediately; the only real asynchronous step is the provider call above.
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> QuotationAndAmount(MarketingDashboardRequestContext obj)
        {
            var dt = await _MarketingDashboardDataProvider.QuotationAndAmount(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// The request object is forwarded unchanged, as in every method of this class.
        /// </summary>
        public async Task<IEnumerable<dynamic>> OrderReqandConversionper(MarketingDashboardRequestContext obj)
        {
            var dt = await _MarketingDashboardDataProvider.OrderReqandConversionper(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> AverageInqValue(MarketingDashboardRequestContext obj)
        {
            var dt = await _MarketingDashboardDataProvider.AverageInqValue(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Exceptions from the provider or from the conversion are not caught and surface through
        /// the returned task.
        /// </summary>
        public async Task<IEnumerable<dynamic>> InquiryAnalysis(MarketingDashboardRequestContext obj)
        {
            var dt = await _MarketingDashboardDataProvider.InquiryAnalysis(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> InquiryvsQuotation(MarketingDashboardRequestContext obj)
        {
            var dt = await _MarketingDashboardDataProvider.InquiryvsQuotation(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// These awaits omit ConfigureAwait(false), so each continuation resumes on the caller's
        /// captured context.
        /// </summary>
        public async Task<IEnumerable<dynamic>> InquiryDetails(MarketingDashboardRequestContext obj)
        {
            var dt = await _MarketingDashboardDataProvider.InquiryDetails(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> InquiryType(MarketingDashboardRequestContext obj)
        {
            var dt = await _MarketingDashboardDataProvider.InquiryType(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        /// <summary>
        /// A new dashboard query follows this same three-step pattern: call the provider, convert
        /// the table, and return the wrapped list.
        /// </summary>
        public async Task<IEnumerable<dynamic>> InquiryAbout(MarketingDashboardRequestContext obj)
        {
            var dt = await _MarketingDashboardDataProvider.InquiryAbout(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
    
    }
}

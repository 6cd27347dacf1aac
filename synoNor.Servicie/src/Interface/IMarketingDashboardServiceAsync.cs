/*
 * Declares nine asynchronous dashboard queries that all take MarketingDashboardRequestContext and
 * return untyped object sequences. Because they share one request type, a caller can fill one
 * context and pass it to each query for a consistent set of figures.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMarketingDashboardServiceAsync
    {

        Task<IEnumerable<object>> InquiryAndAmount(MarketingDashboardRequestContext obj);
        Task<IEnumerable<object>> QuotationAndAmount(MarketingDashboardRequestContext obj);
        Task<IEnumerable<object>> OrderReqandConversionper(MarketingDashboardRequestContext obj);
        Task<IEnumerable<object>> AverageInqValue(MarketingDashboardRequestContext obj);
        Task<IEnumerable<object>> InquiryAnalysis(MarketingDashboardRequestContext obj);
        Task<IEnumerable<object>> InquiryvsQuotation(MarketingDashboardRequestContext obj);
        Task<IEnumerable<object>> InquiryDetails(MarketingDashboardRequestContext obj);
        Task<IEnumerable<object>> InquiryType(MarketingDashboardRequestContext obj);
        Task<IEnumerable<object>> InquiryAbout(MarketingDashboardRequestContext obj);
    }
}

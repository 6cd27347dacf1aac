/*
 * Fetches the customer list for marketing report filters by forwarding to the casting rate history
 * provider.
 */
using DAL;
using synoNor.Servicie.Interface;
using AutoMapper;
using synoNor.Common.Helper;
using synoNor.Db.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Holds the casting rate history provider and query service for marketing reports; it lists the
    /// customers for the report filters.
    /// </summary>
    public class ReportMarketingServiceAsync : ServiceBase, IReportMarketingServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;
        private ReportCastingRateHistoryDataProvider? _ReportCastingRateHistoryProvider;

        public ReportMarketingServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, ReportCastingRateHistoryDataProvider reportCastingRateHistoryProvider) :
            base(mapper)
        {
            _QueryService = QueryService;
            _ReportCastingRateHistoryProvider = reportCastingRateHistoryProvider;
        }

        public async Task<IEnumerable<CustomerMaster>> GetReportMarketingCustomer(int entityId, string plantId, string customerFlag, bool codeOrName, int IsAllCustomers)
        {
            // All five filter arguments pass through unchanged. The provider's task is awaited, so
            // its CustomerMaster results or its exception surface here.
            return await _ReportCastingRateHistoryProvider.GetReportMarketingCustomer(entityId, plantId, customerFlag, codeOrName, IsAllCustomers);
        }
    }
}

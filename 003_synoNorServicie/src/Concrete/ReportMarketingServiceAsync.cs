using DAL;
using synoNor.Servicie.Interface;
using AutoMapper;
using synoNor.Common.Helper;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Holds the casting rate history provider and query service for marketing reports; it declares
    /// no members of its own.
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
    }
}

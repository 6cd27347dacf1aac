/*
 * Fetches invoice series details by forwarding filter values to the casting data provider and
 * converting the returned DataTable rows into SetInvoiceSeriesDetail with the ToList extension.
 */
using AutoMapper;
using CommonUtilities;
using synoNor.Common.Extension;
using synoNor.Common.Helper;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class InvoiceSeriesServiceAsync : ServiceBase, IInvoiceSeriesServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;
        private DAL.CastingDataProvider _CastingDataProvider;
        public InvoiceSeriesServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, DAL.CastingDataProvider castingDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _CastingDataProvider = castingDataProvider;
        }

        public async Task<IEnumerable<SetInvoiceSeriesDetail>> GetPOSeries(int dispatchId, int seriesType, int isRejection, int isExport, int isCasting, string plantId, int isMatInwForJobWork, bool isSRNDetailWiseSeries, bool isInwardForPlant, int EntityId, int pi_PlantID, bool isPOImport, bool isReturnAgainstTransfer, bool IsSeriesActive)
        {
            // All fourteen arguments are passed by position in the declared order. Several
            // neighbouring parameters share a type: int flags, bool flags, and plantId next to
            // pi_PlantID. Reordering either signature would still compile but would send values to
            // the wrong parameters.
            System.Data.DataTable dt = _CastingDataProvider.GetPOSeries(dispatchId, seriesType, isRejection, isExport, isCasting, plantId, isMatInwForJobWork, isSRNDetailWiseSeries, isInwardForPlant, EntityId, pi_PlantID, isPOImport, isReturnAgainstTransfer, IsSeriesActive);
            List<SetInvoiceSeriesDetail> response = dt.ToList<SetInvoiceSeriesDetail>();

            return await Task.FromResult(response);
        }
    }
}

/*
 * Declares one asynchronous lookup that takes fourteen positional filters (eight int, one string
 * and five bool) and yields a sequence of SetInvoiceSeriesDetail records.
 */
using synoNor.Db;
using System.Collections.Generic;
using System.Threading.Tasks;
using synoNor.Common;
using AutoMapper.Configuration.Conventions;
using synoNor.Common.Models.Response;

namespace synoNor.Servicie.Interface
{
    public interface IInvoiceSeriesServiceAsync
    {
        /// <summary>
        /// The plant is passed twice, as string PlantId and as int pi_PlantID, and some yes/no
        /// filters are int while others are bool, so each argument must match its declared type and
        /// position.
        /// </summary>
        Task<IEnumerable<SetInvoiceSeriesDetail>> GetPOSeries(int Dispatch_ID, int SeriesType, int IsRejection, int IsExport, int IsCasting, string PlantId, int isMatInwForJobWork, bool isSRNDetailWiseSeries, bool isInwardForPlant, int EntityId, int pi_PlantID, bool isPOImport, bool isReturnAgainstTransfer, bool IsSeriesActive);
    }
}

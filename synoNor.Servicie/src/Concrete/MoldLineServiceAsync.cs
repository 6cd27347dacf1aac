/*
 * Fetches mold-line records as SetMoldTypePendingOrder through the injected MoldLineDataProvider,
 * either all of them or only those for one pattern id.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using synoNor.Servicie.Interface;
using DAL;
using Newtonsoft.Json;
using synoNor.Common.Models.Response;

namespace synoNor.Servicie.Concrete
{
    public class MoldLineServiceAsync : ServiceBase, IMoldLineServiceAsync
    {
        IGenericQueryServiceAsync _QueryService;
        MoldLineDataProvider _MoldLineDataProvider;
        public MoldLineServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, MoldLineDataProvider moldlineDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _MoldLineDataProvider = moldlineDataProvider;

        }
        public async Task<IEnumerable<SetMoldTypePendingOrder>> GetMoldLine()
        {
            // ConfigureAwait(false) lets the continuation run without the caller's synchronization
            // context, and the provider's sequence is returned unchanged.
            return await _MoldLineDataProvider.GetMoldLineAsync<SetMoldTypePendingOrder>().ConfigureAwait(false);
        }

        /// <summary>
        /// Only PatternId is read from the argument, so a null objSetMoldType throws
        /// NullReferenceException before any query runs.
        /// </summary>
        public async Task<IEnumerable<SetMoldTypePendingOrder>> GetPatternMoldLine(SetMoldType objSetMoldType)
        {
            IEnumerable<SetMoldTypePendingOrder> dt = await _MoldLineDataProvider.GetPatternMoldLine<SetMoldTypePendingOrder>(objSetMoldType.PatternId);
            return dt;
        }


    }

    
}

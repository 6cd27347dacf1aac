/*
 * Exposes three read queries over casting rate history, each passing selected fields of a
 * GetCastingDetail request to the injected CastingDataProvider. Each query turns the returned
 * table into a list of dynamic row objects with GlobleFunctionsHelper. The provider calls are not
 * awaited, so every query runs synchronously and its result is wrapped in an already completed
 * task.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Threading.Tasks;
using synoNor.Servicie.Interface;
using DAL.Models.Request;
using DAL;
using Newtonsoft.Json.Linq;
using synoNor.Common.Helper;

namespace synoNor.Servicie.Concrete
{
    public class FGRateRegisterServiceAsync : ServiceBase, IFGRateRegisterServiceAsync
    {
        CastingDataProvider _CastingDataProvider;
        public FGRateRegisterServiceAsync(IMapper mapper,
               CastingDataProvider castingDataProvider) : base(mapper)
        {
            _CastingDataProvider = castingDataProvider;
        }


        public async Task<IEnumerable<object>> GetCastingRateHistory(synoNor.Common.Models.Request.GetCastingDetail obj)
        {
            // The fields are passed by position, so their order must match the provider's
            // parameter list.
            var dt = _CastingDataProvider.GetCastingRateHistory(obj.CastingId, obj.CastingName, obj.CustomerId, obj.Metal_Id, obj.EntityID, obj.PlantID, obj.FromDate, obj.ToDate);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCastingRateHistorySub(synoNor.Common.Models.Request.GetCastingDetail obj)
        {
            // This variant passes fewer filters than the query above: CastingName, EntityID and
            // PlantID are left out.
            var dt = _CastingDataProvider.GetCastingRateHistorySub(obj.CastingId, obj.CustomerId, obj.Metal_Id, obj.FromDate, obj.ToDate);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCastingRateHistoryViewReport(synoNor.Common.Models.Request.GetCastingDetail obj)
        {
            // This takes the same filters as GetCastingRateHistory, with ShowHistory inserted
            // after Metal_Id.
            var dt = _CastingDataProvider.GetCastingRateHistoryViewReport(obj.CastingId, obj.CastingName, obj.CustomerId, obj.Metal_Id, obj.ShowHistory, obj.EntityID, obj.PlantID, obj.FromDate, obj.ToDate);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

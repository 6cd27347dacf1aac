/*
 * Exposes casting route-mapping operations as a thin async layer over one injected
 * CastingRouteMappingDataProvider, which is the only state the class keeps. The fetch methods pass
 * the request context to the provider and turn its result into a list of dynamic objects with
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList. The stock, insert and delete calls return
 * the provider's int or string unchanged. No method depends on another having run first.
 */
using AutoMapper;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{

    public class CastingRouteMappingServiceAsync : ServiceBase, ICastingRouteMappingServiceAsync
    {
        /// <summary>
        /// Set once in the constructor and used by every method in the class.
        /// </summary>
        private DAL.CastingRouteMappingDataProvider CastingRouteMappingDataProvider;
        public CastingRouteMappingServiceAsync(IMapper mapper, DAL.CastingRouteMappingDataProvider _CastingRouteMappingDataProvider)
        : base(mapper)
        {

            CastingRouteMappingDataProvider = _CastingRouteMappingDataProvider;
        }
        public async Task<IEnumerable<object>> Fetch_CastingProcess(CastingRouteMappingRequestContext obj)
        {
            var dt = await CastingRouteMappingDataProvider.Fetch_CastingProcess(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Awaiting Task.FromResult only yields the list that is already built; the conversion
            // above ran synchronously.
            return await Task.FromResult(response);
        }
        public async Task<int> Fetch_Casting_Stock_WithProcess(CastingRouteMappingRequestContext obj)
        {
            return await CastingRouteMappingDataProvider.Fetch_Casting_Stock_WithProcess(obj);
        }
        public async Task<string> InsertRouteCard(CastingRouteMappingRequestContext obj)
        {
            return await CastingRouteMappingDataProvider.InsertRouteCard(obj);
        }
        public async Task<string> DeleteRouteCard(CastingRouteMappingRequestContext obj)
        {
            return await CastingRouteMappingDataProvider.DeleteRouteCard(obj);
        }
        public async Task<IEnumerable<object>> FetchCastingDetailsForRouteCardMapping(CastingRouteMappingRequestContext obj)
        {
            var dt = await CastingRouteMappingDataProvider.FetchCastingDetailsForRouteCardMapping(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

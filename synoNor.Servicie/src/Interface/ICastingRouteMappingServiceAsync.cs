/*
 * Declares an asynchronous casting route-mapping service in which every member takes a
 * CastingRouteMappingRequestContext and returns rows, an int or a string.
 */
using DAL.Models.Request;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICastingRouteMappingServiceAsync
    {
        Task<System.Collections.Generic.IEnumerable<object>> Fetch_CastingProcess(CastingRouteMappingRequestContext obj);
        Task<int> Fetch_Casting_Stock_WithProcess(CastingRouteMappingRequestContext obj);
        /// <summary>
        /// Insert and delete both complete with a string rather than a count or a flag.
        /// </summary>
        Task<string> InsertRouteCard(CastingRouteMappingRequestContext obj);
        Task<string> DeleteRouteCard(CastingRouteMappingRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> FetchCastingDetailsForRouteCardMapping(CastingRouteMappingRequestContext obj);
    }
}

/*
 * Declares the asynchronous contract for route card master data. Every member returns a Task, and
 * most take one RouteCardMasterRequestContext. List reads come back as untyped objects that
 * callers must inspect at runtime.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IRouteCardMasterServiceAsync
    {
        /// <summary>
        /// This member and FetchDefaultProcessAsync take no arguments, so any filtering is set
        /// inside the implementing class.
        /// </summary>
        Task<IEnumerable<object>> FetchProcessForRouteAsync();
        Task<int> InsertRouteMasterAsync(RouteCardMasterRequestContext obj);
        Task<int> UpdateRouteMasterAsync(RouteCardMasterRequestContext obj);
        Task<IEnumerable<object>> FetchProcessAsync(RouteCardMasterRequestContext obj);
        Task<IEnumerable<object>> DeleteProcessAsync(RouteCardMasterRequestContext obj);
        Task<IEnumerable<object>> FetchProcessUsingIdAsync(RouteCardMasterRequestContext obj);
        Task<IEnumerable<object>> FetchTitleAsync(RouteCardMasterRequestContext obj);
        /// <summary>
        /// Only an int comes back, and the signature does not fix what its values mean, so callers
        /// and implementers must agree on them.
        /// </summary>
        Task<int> ChkDefaultValueAsync(RouteCardMasterRequestContext obj);
        Task<IEnumerable<object>> FetchDefaultProcessAsync();
        Task<int> CheckInspectionProcessIsInseq(RouteCardMasterRequestContext obj);

    }
}

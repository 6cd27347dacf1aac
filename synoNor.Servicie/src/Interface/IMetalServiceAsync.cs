/*
 * Asynchronous contract for metal lookups by entity, casting, process and planning that returns
 * typed Set* results. The per-casting weight and previous-process calls return a single object
 * rather than a list.
 */
using DAL.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    /// <summary>
    /// ASYNC SIGNATURE
    /// </summary>
    public interface IMetalServiceAsync
    {
        Task<IEnumerable<SetMetalDetail>> GetAllMetalList(long EntityID, int AssemblyNotFetch);
        Task<IEnumerable<SetMetalDetail>> GetProductionWiseMetal(long EntityID);
        Task<IEnumerable<SetProcessDetail>> GetMetalWisePrevProcess(GetCastingDetail castingdetail);
        /// <summary>
        /// Shares its Guid and long parameters with FetchProdPrevMainProcess but puts MenuId before
        /// MetalID. Both are long, so arguments swapped between the two calls still compile.
        /// </summary>
        Task<SetCastingDetail> GetMetalWiseWeight(Guid CastingId, long MenuId, long MetalID, Guid ProcessId);
        /// <summary>
        /// Takes entityId as an int, while the other entity lookups here take a long EntityID.
        /// </summary>
        Task<IEnumerable<SetMetalDetails>> GetMetalWiseCharge(long MetalId, int entityId);
        Task<SetProcessDetail> GetMetalWisePrevProcessOnly(Guid CastingId, long MetalID, long MenuId, Guid ProcessId, int PST);
        Task<SetProcessDetail> FetchProdPrevMainProcess(Guid CastingId, long MetalID, long MenuId, Guid ProcessId);
        Task<IEnumerable<SetMetalGroup>> GetMetalGroup(long EntityID);
        Task<IEnumerable<SetPlanningMetal>> GetPlanningMetal(GetPlanningMetal getPlanningMetal);
        Task<IEnumerable<object>> GetMetalIDReport(GetMetalIDReport getMetalIDReport);
    }
}

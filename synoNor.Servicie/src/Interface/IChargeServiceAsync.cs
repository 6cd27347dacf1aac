/*
 * Declares an asynchronous charge lookup service whose three members take loose scalar arguments.
 * Two of them return typed SetChargeDetail sequences and one returns untyped rows.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IChargeServiceAsync
    {
        Task<IEnumerable<SetChargeDetail>> GetChargeEntryDetails(int initialLoad, long MetalId, string ChargeName, int PlantId, int CM);
        /// <summary>
        /// Adds PlanMasterID, entityId and BatchId to the arguments of GetChargeEntryDetails. Its
        /// run of adjacent ints (PlanMasterID, PlantId, CM, entityId) makes a positional
        /// misordering easy to miss.
        /// </summary>
        Task<IEnumerable<SetChargeDetail>> GetPlanWiseChargeEntryDetails(int initialLoad, long MetalId, string ChargeName, int PlanMasterID, int PlantId, int CM, int entityId, long BatchId);
        /// <summary>
        /// Has the same argument types in the same order as GetPlanWiseChargeEntryDetails, but
        /// returns IEnumerable&lt;object&gt; instead of SetChargeDetail.
        /// </summary>
        Task<IEnumerable<object>> GetChargeCorrectionEntryDetails(int initialLoad, long metalId, string chargeName, int planMasterId, int plantId, int cm, int entityId, long BatchId);
    }
}

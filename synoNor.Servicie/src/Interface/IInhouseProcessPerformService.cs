/*
 * In-house process-perform contract whose members all return tasks and, apart from CheckBookTime,
 * take an InhouseProcessPerformRequestContext. Most return untyped rows; a few return typed
 * results: an int, a SetStock, a SetWeight or a sequence of Guid. All inputs travel in the request
 * object, so callers fill only the fields the chosen member's implementation reads.
 */
using DAL.Models;
using DAL.Models.Request;
using synoNor.Common.Models.Response;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IInhouseProcessPerformService
    {
        Task<IEnumerable<object>> GetEquipmentNameCode(InhouseProcessPerformRequestContext obj);
        /// <summary>
        /// Returns a plain int, while GetCastingStock on the same request type returns a SetStock
        /// object.
        /// </summary>
        Task<int> GetCastingGradeprocessStock(InhouseProcessPerformRequestContext obj);
        Task<SetStock> GetCastingStock(InhouseProcessPerformRequestContext obj);
        Task<IEnumerable<object>> GetBatchDetails(InhouseProcessPerformRequestContext obj);
        Task<IEnumerable<object>> GetRejectionReworkProcess(InhouseProcessPerformRequestContext obj);
        Task<IEnumerable<object>> GetShift(InhouseProcessPerformRequestContext obj);
        Task<SetWeight> GetCastingProcessWeight(InhouseProcessPerformRequestContext obj);
        Task<IEnumerable<object>> GetRouteCardEarlierProcessDefaultInspection(InhouseProcessPerformRequestContext obj);
        /// <summary>
        /// Yields Guid values rather than rows, so its results are bare identifiers.
        /// </summary>
        Task<IEnumerable<Guid>> CheckPartAndReturnPart(InhouseProcessPerformRequestContext obj);
        Task<IEnumerable<object>> GetAllCastingDetailsForSelectedProcessAndHeat(InhouseProcessPerformRequestContext obj);
        Task<IEnumerable<object>> GetShiftStartEndTime(InhouseProcessPerformRequestContext obj);
        Task<IEnumerable<object>> SetProcessTimeDuration(InhouseProcessPerformRequestContext obj);
        Task<IEnumerable<object>> GetDrawingNo(InhouseProcessPerformRequestContext obj);
        Task<IEnumerable<object>> GetReason(InhouseProcessPerformRequestContext obj);
        Task<IEnumerable<object>> GetSubProcess(InhouseProcessPerformRequestContext obj);
        Task<IEnumerable<object>> GetFloorInventoryDet(InhouseProcessPerformRequestContext obj);
        Task<IEnumerable<object>> GetMSConsumptionBatchDet(InhouseProcessPerformRequestContext obj);
        /// <summary>
        /// The only member not taking an InhouseProcessPerformRequestContext; its input is a
        /// GetMachineShopEntry and its result an int.
        /// </summary>
        Task<int> CheckBookTime(GetMachineShopEntry obj);
    }
}

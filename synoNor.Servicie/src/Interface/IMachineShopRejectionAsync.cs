/*
 * Declares eleven asynchronous queries split over two request types. The first five take
 * MachineShopRequestContext and the last six take MachineShopRejectionRequestContext. All return
 * untyped object sequences except GetTotalrecords, which returns an int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMachineShopRejectionAsync
    {
        /// <summary>
        /// This group of five shares MachineShopRequestContext, so a caller needs that object and
        /// not the rejection context.
        /// </summary>
        Task<IEnumerable<object>> MsProcessPerformTransferStock(MachineShopRequestContext obj);
        Task<IEnumerable<object>> GetHeatSwapDetail(MachineShopRequestContext obj);
        Task<IEnumerable<object>> GetProcessPerformHeatDetail(MachineShopRequestContext obj);
        Task<IEnumerable<object>> GetProcessPerformDetailHeatCode(MachineShopRequestContext obj);
        Task<IEnumerable<object>> GetProcessPerformHeatRejDetail(MachineShopRequestContext obj);

        /// <summary>
        /// From here on every member takes MachineShopRejectionRequestContext.
        /// </summary>
        Task<IEnumerable<object>> GetCastingName(MachineShopRejectionRequestContext obj);
        Task<IEnumerable<object>> GetCastingCodeRejection(MachineShopRejectionRequestContext obj);
        Task<IEnumerable<object>> HeatCodeData(MachineShopRejectionRequestContext obj);
        Task<IEnumerable<object>> GetRejectionDetails(MachineShopRejectionRequestContext obj);
        Task<int> GetTotalrecords(MachineShopRejectionRequestContext obj);
        Task<IEnumerable<object>> GetRejectionHeatNo(MachineShopRejectionRequestContext obj);
    }
}

/*
 * Declares thirteen asynchronous operations that all take MachineShopReworkRequestContext, so one
 * request object can be reused across them. Eleven return untyped object sequences and two return
 * a single int. The int-returning delete check has the same signature as the one in
 * IMachineShopAsync.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMSReworkServiceAsync
    {
        Task<IEnumerable<object>> GetDataMsRework(MachineShopReworkRequestContext obj);
        /// <summary>
        /// One of the two members here that return a bare int instead of rows, and it uses the same
        /// request type as the list methods.
        /// </summary>
        Task<int> GetTotalrecords(MachineShopReworkRequestContext obj);
        Task<IEnumerable<object>> GetProcessPerformDataForDownload(MachineShopReworkRequestContext obj);
        Task<IEnumerable<object>> GetHeatCode_ProcessPerform_Register(MachineShopReworkRequestContext obj);
        Task<IEnumerable<object>> GetHeatSwapDetail(MachineShopReworkRequestContext obj);
        Task<IEnumerable<object>> ProcessPerformTransferStock(MachineShopReworkRequestContext obj);
        Task<IEnumerable<object>> GetProcessPerformHeatDetail(MachineShopReworkRequestContext obj);
        Task<IEnumerable<object>> GeteditlogProcessPerform(MachineShopReworkRequestContext obj);
        Task<IEnumerable<object>> GetProcessPerformHeatCode(MachineShopReworkRequestContext obj);
        Task<IEnumerable<object>> CheckProcessPerformProcessType(MachineShopReworkRequestContext obj);
        Task<IEnumerable<object>> FetchUserNameasync(MachineShopReworkRequestContext obj);
        Task<IEnumerable<object>> GetConsumptionAsync(MachineShopReworkRequestContext obj);
        /// <summary>
        /// Returns only an int, so any outcome the implementation reports to the caller has to be
        /// carried in that one number.
        /// </summary>
        Task<int> CheckStockForDeleteAndDeleteProcessPerformAsync(MachineShopReworkRequestContext obj);
    }
}

/*
 * Declares ten asynchronous machine-shop operations. Most take MachineShopRequestContext.
 * GetProcessPerformProcess takes no input, and the last two take other request types. Eight return
 * untyped object sequences and two return an int.
 */
using DAL.Models;
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMachineShopAsync
    { 

        /// <summary>
        /// Takes no parameters, so its result cannot be narrowed by the caller.
        /// </summary>
        Task<IEnumerable<object>> GetProcessPerformProcess();
        Task<IEnumerable<object>> GetProcessPerformDetail(MachineShopRequestContext obj);
        Task<int> GetTotalrecords(MachineShopRequestContext obj);
        Task<IEnumerable<object>> GetProcessPerformDataForDownload(MachineShopRequestContext obj);
        Task<IEnumerable<object>> GetHeatCode_MachineShop_Register(MachineShopRequestContext obj);
        Task<IEnumerable<object>> GeteditlogMachineShop(MachineShopRequestContext obj);
        Task<IEnumerable<object>> GetProcessPerformProcessDropDown(MachineShopRequestContext obj);
        Task<IEnumerable<object>> GetMachineShopEditData(MachineShopRequestContext pbj);
        /// <summary>
        /// The only member that takes GetMachineShopEntry instead of the shared request context.
        /// </summary>
        Task<IEnumerable<object>> GetItemBatchForEdit(GetMachineShopEntry obj);
        /// <summary>
        /// Takes MachineShopReworkRequestContext, not this interface's usual context, and matches
        /// the signature declared in IMSReworkServiceAsync.
        /// </summary>
        Task<int> CheckStockForDeleteAndDeleteProcessPerformAsync(MachineShopReworkRequestContext obj);
    }
}

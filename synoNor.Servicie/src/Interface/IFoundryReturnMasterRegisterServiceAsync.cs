/*
 * Foundry-return register contract: six members take a GetFoundryReturnRequestContext, GetRRType
 * takes nothing, and two members return an int instead of untyped rows.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IFoundryReturnMasterRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetFoundryReturnMasterDetails(GetFoundryReturnRequestContext obj);
        /// <summary>
        /// Takes the same request type as GetFoundryReturnMasterDetails, so one request object can
        /// be passed to both calls.
        /// </summary>
        Task<int> GetTotalRecordsFoundryReturn(GetFoundryReturnRequestContext obj);
        Task<IEnumerable<object>> GetPurchaseMetalDetailsByPurchaseItemID(GetFoundryReturnRequestContext obj);
        Task<IEnumerable<object>> GetItemNameItemCodeFoundryReturn(GetFoundryReturnRequestContext obj);
        Task<IEnumerable<object>> GetMetalMasterunblock(GetFoundryReturnRequestContext obj);
        Task<IEnumerable<object>> GetRRType();
        Task<int> Delete_From_PurchaseItemMaster_Foundry_Return(GetFoundryReturnRequestContext obj);
    }
}

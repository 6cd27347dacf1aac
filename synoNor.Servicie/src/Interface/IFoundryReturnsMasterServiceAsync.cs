/*
 * Foundry-return master contract whose four members all take a FoundryReturnRequestContext from
 * the Masters namespace; InsertFoundryReturnsAsync and UpdateFoundryReturnsAsync yield an int, the
 * other two untyped rows.
 */
using DAL.Models.Request.Masters;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IFoundryReturnsMasterServiceAsync
    {
        Task<int> InsertFoundryReturnsAsync(FoundryReturnRequestContext obj);
        Task<int> UpdateFoundryReturnsAsync(FoundryReturnRequestContext obj);
        Task<IEnumerable<object>> GetRRMetalPurchaseItem(FoundryReturnRequestContext obj);
        Task<IEnumerable<object>> FetchColorCode(FoundryReturnRequestContext obj);
    }
}

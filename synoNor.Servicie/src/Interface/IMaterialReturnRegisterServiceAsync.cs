/*
 * Declares five asynchronous queries that share MaterialReturnRegisterRequestContext. Four return
 * untyped object sequences and GetTotalRecords returns a single int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMaterialReturnRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetItemData(MaterialReturnRegisterRequestContext obj);
        Task<IEnumerable<object>> StoreReturnGetIssueNo(MaterialReturnRegisterRequestContext obj);
        Task<IEnumerable<object>> GetStoreReturnDetails(MaterialReturnRegisterRequestContext obj);
        Task<int> GetTotalRecords(MaterialReturnRegisterRequestContext obj);
        Task<IEnumerable<object>> GetStoreReturnDataForDownload(MaterialReturnRegisterRequestContext obj);

    }
}

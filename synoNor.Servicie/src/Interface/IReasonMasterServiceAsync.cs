/*
 * Declares asynchronous operations over ReasonMasterRequestContext: a fetch returning dynamic
 * rows, three bool checks, and insert, delete and restore members that return int.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace synoNor.Servicie.Interface
{
    public interface IReasonMasterServiceAsync
    {
        Task<IEnumerable<dynamic>> FetchReasonMasterAsync(ReasonMasterRequestContext obj);
        
        /// <summary>
        /// The duplicate checks are separate calls from InsertReasonMasterAsync, and the contract
        /// does not make the insert depend on them.
        /// </summary>
        Task<bool> CheckReasonShortCodeDuplicateAsync(ReasonMasterRequestContext obj);

        Task<int> InsertReasonMasterAsync(ReasonMasterRequestContext obj);

        Task<bool> CheckReasonNameDuplicateAsync(ReasonMasterRequestContext obj);

        Task<int> DeleteReasonMasterAsync(ReasonMasterRequestContext obj);

        Task<int> RestoreReasonMasterAsync(ReasonMasterRequestContext obj);
        Task<bool> CheckReasonUsageInProductionAsync(ReasonMasterRequestContext obj);


    }
}

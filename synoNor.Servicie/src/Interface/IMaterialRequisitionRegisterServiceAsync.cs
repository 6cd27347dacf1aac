/*
 * Declares six asynchronous operations that all take MaterialRequisitionRegisterRequestContext.
 * Four return untyped object sequences, and GetTotalRecords and ShortCloseIndent return an int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMaterialRequisitionRegisterServiceAsync
    {

        Task<IEnumerable<object>> GetIndentData(MaterialRequisitionRegisterRequestContext obj);
        Task<int> GetTotalRecords(MaterialRequisitionRegisterRequestContext obj);
        Task<IEnumerable<object>> GetIndentDataForDownload(MaterialRequisitionRegisterRequestContext obj);
        Task<IEnumerable<object>> GetIndentCode(MaterialRequisitionRegisterRequestContext obj);
        Task<IEnumerable<object>> GetRequiredBy(MaterialRequisitionRegisterRequestContext obj);
        /// <summary>
        /// Uses the same request type as the read queries and returns only an int.
        /// </summary>
        Task<int> ShortCloseIndent(MaterialRequisitionRegisterRequestContext obj);
    }
}

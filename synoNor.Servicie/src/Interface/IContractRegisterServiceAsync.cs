/*
 * Declares three asynchronous contract register reads, each taking a
 * ContractRegisterRequestContext and resolving to untyped rows, so callers receive plain objects
 * and must know the row shape.
 */
using DAL.Models.Request;
using synoNor.Common.Models.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IContractRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetContractDetails(ContractRegisterRequestContext obj);
        Task<IEnumerable<object>> GetContractDetailForDownload(ContractRegisterRequestContext obj);
        Task<IEnumerable<object>> GetchContractDetailsForEdit(ContractRegisterRequestContext obj);
    }
}

/*
 * Declares four asynchronous reads over RateContractCastingRequestContext: three return dynamic
 * rows, and GetRateContractDetailsTotalRecords returns one int while taking the same request type.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IRateContractCastingAsync
    {
        Task<IEnumerable<dynamic>> GetRateContractDetails(RateContractCastingRequestContext obj);
        Task<int> GetRateContractDetailsTotalRecords(RateContractCastingRequestContext obj);
        Task<IEnumerable<dynamic>> GetRateContractDetailsDownload(RateContractCastingRequestContext obj);

        Task<IEnumerable<dynamic>> GetPendingRateContractRegister(RateContractCastingRequestContext obj);
    }
}

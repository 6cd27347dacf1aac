/*
 * Declares three asynchronous queries that share JobReturnForOtherRRequestContext and return
 * untyped object sequences.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IJobReturnForOtherProRegAsync
    {
      
        Task<IEnumerable<object>> GetCompanyDetail(JobReturnForOtherRRequestContext obj);
        Task<IEnumerable<object>> GetCustomerFlag(JobReturnForOtherRRequestContext obj);
        Task<IEnumerable<object>> GetSRNReports(JobReturnForOtherRRequestContext obj);
    }
}

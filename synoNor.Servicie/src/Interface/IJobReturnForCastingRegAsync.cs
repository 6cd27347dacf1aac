/*
 * Declares seven asynchronous operations over one shared JobReturnForCastingRRequestContext. Six
 * return untyped object sequences, and GetJobReturnDetailsTotalRecords returns a single int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IJobReturnForCastingRegAsync
    {

        Task<IEnumerable<object>> GetJobReturnDetails(JobReturnForCastingRRequestContext obj);
        Task<IEnumerable<object>> GetJobReturnDetailsDownload(JobReturnForCastingRRequestContext obj);
        /// <summary>
        /// Uses the same request type as the two detail methods above it, so one request object can
        /// drive both the rows and this count.
        /// </summary>
        Task<int> GetJobReturnDetailsTotalRecords(JobReturnForCastingRRequestContext obj);
        Task<IEnumerable<object>> GetJRNO_JobReturn_Register(JobReturnForCastingRRequestContext obj);
        Task<IEnumerable<object>> GeteditlogJobReturn(JobReturnForCastingRRequestContext obj);
        Task<IEnumerable<object>> GetCastingDetailsOfJobReturn(JobReturnForCastingRRequestContext obj);
        Task<IEnumerable<object>> GetJONO_JobReturn_Register(JobReturnForCastingRRequestContext obj);
    }
}

/*
 * Declares six asynchronous queries that all take the same JobLossCastingRRequestContext, so one
 * filled request object can be passed to each in turn. Each returns an untyped object sequence, so
 * callers must cast or serialize the rows themselves.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IJobLossCastingRegAsync
    {

        Task<IEnumerable<object>> GetCastingCodeOfRejection(JobLossCastingRRequestContext obj);
        Task<IEnumerable<object>> GetCastingNameOfRejection(JobLossCastingRRequestContext obj);
        Task<IEnumerable<object>> GetMetalName(JobLossCastingRRequestContext obj);
        Task<IEnumerable<object>> GetJobOutNumberDate(JobLossCastingRRequestContext obj);
        Task<IEnumerable<object>> GetCustomerNameOrCode(JobLossCastingRRequestContext obj);
        Task<IEnumerable<object>> GetJobWorkLossData(JobLossCastingRRequestContext obj);
    }
}

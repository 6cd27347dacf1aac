/*
 * Declares fourteen asynchronous operations that all take one request type,
 * JobOutCastingRRequestContext, so a caller can build one request and reuse it across them.
 * Thirteen return untyped object sequences whose row shape the implementation decides.
 * GetJobOutDetailsTotalRecords is the only one that returns a single int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IJobOutCastingRegAsync
    {
        Task<IEnumerable<object>> GetCustomerNameOrCode(JobOutCastingRRequestContext obj);
        Task<IEnumerable<object>> GetCustomerNameForRateContract(JobOutCastingRRequestContext obj);
        Task<IEnumerable<object>> JobReturnCombofill(JobOutCastingRRequestContext obj);
        Task<IEnumerable<object>> GetJobOutDetails(JobOutCastingRRequestContext obj);
        /// <summary>
        /// Takes the same request type as GetJobOutDetails and GetJobOutDetailsDownload, so one
        /// list and its int count can be asked for with identical filters.
        /// </summary>
        Task<int> GetJobOutDetailsTotalRecords(JobOutCastingRRequestContext obj);
        Task<IEnumerable<object>> GetJobOutDetailsDownload(JobOutCastingRRequestContext obj);
        Task<IEnumerable<object>> GetJobDetailsReportChallan(JobOutCastingRRequestContext obj);
        Task<IEnumerable<object>> GetJobOutGSTDetailsReportChallan(JobOutCastingRRequestContext obj);
        Task<IEnumerable<object>> AllConfigarationSettings(JobOutCastingRRequestContext obj);
        Task<IEnumerable<object>> EwayData(JobOutCastingRRequestContext obj);
        Task<IEnumerable<object>> GetEditlogJobOut(JobOutCastingRRequestContext obj);
        Task<IEnumerable<object>> GetCastingDetailsOfJobOut(JobOutCastingRRequestContext obj);
        Task<IEnumerable<object>> CheckJobReturnGenetare(JobOutCastingRRequestContext obj);
        Task<IEnumerable<object>> GetHeatNo_JobOut(JobOutCastingRRequestContext obj);
    }
}

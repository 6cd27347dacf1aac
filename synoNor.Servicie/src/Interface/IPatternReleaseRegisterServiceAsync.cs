/*
 * Asynchronous contract for the pattern release register. Members take a
 * PatternReleaseRegisterRequestContext and return dynamic rows, except
 * GetTotalPatternReleaseDeails, which returns an int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IPatternReleaseRegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> GetPatternCodeInRegister(PatternReleaseRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternIssueCode(PatternReleaseRegisterRequestContext obj);
        /// <summary>
        /// This is the only member with no parameters, so no request filter can shape its result.
        /// </summary>
        Task<IEnumerable<dynamic>> GetIssueTo();
        Task<IEnumerable<dynamic>> GetPatternReleaseDeails(PatternReleaseRegisterRequestContext obj);
        Task<int> GetTotalPatternReleaseDeails(PatternReleaseRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternIssueDetails(PatternReleaseRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetCoreBoxIssueDetails(PatternReleaseRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternIssueReports(PatternReleaseRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternIssueDataForDownload(PatternReleaseRegisterRequestContext obj);
    }
}

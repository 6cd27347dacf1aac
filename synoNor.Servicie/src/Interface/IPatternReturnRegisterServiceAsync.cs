/*
 * Asynchronous contract for the pattern return register. Each member takes one
 * PatternReturnRegisterRequestContext, and all return dynamic rows read by column name at runtime
 * except GetTotalPatternReturnData, which gives an int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IPatternReturnRegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> GetAllReturnCode(PatternReturnRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternCode(PatternReturnRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetIssueCode(PatternReturnRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternReturnData(PatternReturnRegisterRequestContext obj);
        Task<int> GetTotalPatternReturnData(PatternReturnRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternReturnDataDownload(PatternReturnRegisterRequestContext obj);
    }
}

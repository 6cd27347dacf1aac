/*
 * Asynchronous contract for the pattern dimension inspection register that covers pattern code and
 * GRN lookups, master detail rows, an int total and a download. Every member takes one
 * PatternDimInspRegisterRequestContex.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DAL.Models.Request;
namespace synoNor.Servicie.Interface
{
    public interface IPatternDimInspRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetALLPatternCode(PatternDimInspRegisterRequestContex obj);
        Task<IEnumerable<object>> GetGRNNoForPatternInspection(PatternDimInspRegisterRequestContex obj);
        Task<IEnumerable<object>> GetPatternodeFromGRN(PatternDimInspRegisterRequestContex obj);
        Task<IEnumerable<object>> GetPatternDimnInspMasterDetail(PatternDimInspRegisterRequestContex obj);
        /// <summary>
        /// Returns one int from the same context as GetPatternDimnInspMasterDetail instead of rows.
        /// </summary>
        Task<int> GetTotalPatternDimnInspMasterDetail(PatternDimInspRegisterRequestContex obj);
        Task<IEnumerable<object>> GetPatternDimnInspMasterDetailDownload(PatternDimInspRegisterRequestContex obj);
    }
}

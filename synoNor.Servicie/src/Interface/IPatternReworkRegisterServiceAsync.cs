/*
 * Asynchronous contract for the pattern rework register, where every member takes one
 * PatternReworkRegisterRequestContext. GetTotalPatternReworkMasterDetail is the only member that
 * returns an int. The other six return dynamic rows whose columns are read by name at runtime, so
 * a column rename breaks callers only when they run.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IPatternReworkRegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> GetALLInActiveEmployeeDetail(PatternReworkRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternReworkMasterDetail(PatternReworkRegisterRequestContext obj);
        Task<int> GetTotalPatternReworkMasterDetail(PatternReworkRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetCoreRecordByPatternId(PatternReworkRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternReworkTransactionData(PatternReworkRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternReworkMasterDetailDownload(PatternReworkRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternReworkReportDetail(PatternReworkRegisterRequestContext obj);
    }
}

/*
 * Asynchronous contract for the pattern inspection register, where every member takes one
 * PatternInspectionRegisterRequestContext. All members but GetTotalPatternInspection return
 * dynamic rows that are read by column name at runtime; that one returns an int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public  interface IPatternInspectionRegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> GetInwadNo(PatternInspectionRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternInspectionMasterDetail(PatternInspectionRegisterRequestContext obj);
        Task<int> GetTotalPatternInspection(PatternInspectionRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternInspectionTransactionData(PatternInspectionRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternInspectionMasterDetailDownload(PatternInspectionRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPatternInspectionReportDetail(PatternInspectionRegisterRequestContext obj);
    }
}

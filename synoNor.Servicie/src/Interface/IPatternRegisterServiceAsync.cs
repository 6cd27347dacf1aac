/*
 * Asynchronous contract for the pattern register screen, its lookups, detail views and Excel
 * output. Every member takes one PatternRegisterRequestContex, so a single request object carries
 * whatever filter or key each call reads. All members but GetTotalRecords return dynamic rows, so
 * column names are matched at runtime and a renamed column only shows up when a caller reads it.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IPatternRegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> GetFilterdDetailsAll(PatternRegisterRequestContex obj);
        /// <summary>
        /// Returns a single int rather than rows. It shares the request type with
        /// GetFilterdDetailsAll, so the same filled request can be passed to both.
        /// </summary>
        Task<int> GetTotalRecords(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetCustomerName(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetCastingNameForPatternDieRegister(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetCastingCodeForPatternDieRegister(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetPatternMatchPlateSize(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetPatternStoreLocation(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetStore(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetDrawingNo(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetCustomersFromCustomerPatternMapping(PatternRegisterRequestContex obj);
        /// <summary>
        /// The result is dynamic rows, not file bytes or a path, so producing the spreadsheet
        /// itself falls outside this contract.
        /// </summary>
        Task<IEnumerable<dynamic>> PatternMasterExcel(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetDimention(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetMoldBoxDetail(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetPatternSpecification(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetExcelReportName(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetPatternDetails(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetPatternCustomers(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetCoreBoxDetails(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetFetchItemMoldDetail(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetFetchDimnDetail(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetImage(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetPatternMethodCard(PatternRegisterRequestContex obj);
        Task<IEnumerable<dynamic>> GetMethodSpecification(PatternRegisterRequestContex obj);
    }
}

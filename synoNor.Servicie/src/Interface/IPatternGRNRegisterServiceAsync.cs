/*
 * Declares the asynchronous contract for the pattern GRN register: every member takes one
 * PatternGRNRegisterRequestContext and returns a task, so a single request object carries the
 * filters to each call. Rows come back as dynamic, so callers bind columns by name at runtime,
 * with no compile-time check.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IPatternGRNRegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> InwardRegisterComboFill(PatternGRNRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetAllData(PatternGRNRegisterRequestContext obj);
        /// <summary>
        /// This is the only member that yields a scalar. It takes the same context type as
        /// GetAllData, so one filled request can feed both calls.
        /// </summary>
        Task<int> GetTotalRecords(PatternGRNRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPONo(PatternGRNRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetInwadNo(PatternGRNRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetAgainstRefNo(PatternGRNRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetAgainstRefRate(PatternGRNRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetRawMaterialInwardRegisterReport(PatternGRNRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetGRNReports(PatternGRNRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetCustomerFlag(PatternGRNRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetAgainstRefNoPurchaseReturn(PatternGRNRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetAgainstRefRatePurchaseReturn(PatternGRNRegisterRequestContext obj);
    }
}

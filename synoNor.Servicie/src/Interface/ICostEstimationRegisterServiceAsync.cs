/*
 * Declares asynchronous cost estimation queries. GetEvaluationNumber takes no arguments, and the
 * rest take a CostEstimationRegisterRequestContext, with GetEvaluationSheetTotalRecords giving an
 * int beside the untyped evaluation sheet rows.
 */
using DAL.Models.Request;
using synoNor.Common.Models.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICostEstimationRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetEvaluationNumber();

        Task<IEnumerable<object>> GetAllInquiryNo(CostEstimationRegisterRequestContext obj);

        Task<IEnumerable<object>> GetEvaluationSheet(CostEstimationRegisterRequestContext obj);

        Task<int> GetEvaluationSheetTotalRecords(CostEstimationRegisterRequestContext obj);
    }
}

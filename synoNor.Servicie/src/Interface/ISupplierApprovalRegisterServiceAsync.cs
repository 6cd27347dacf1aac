/*
 * Declares async reads for a supplier approval register, covering GRN numbers, sample items,
 * evaluation details, uploaded files, criteria and percentages. All members take the same
 * SupplierApprovalRegister request.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface

{
    public interface ISupplierApprovalRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetGRNNo(SupplierApprovalRegister obj);
        Task<IEnumerable<object>> GetOnlySampleItemNameCode(SupplierApprovalRegister obj);
        Task<IEnumerable<object>> GetEvaluationDetailsRegister(SupplierApprovalRegister obj);
        /// <summary>
        /// The only member here that returns an int rather than untyped rows.
        /// </summary>
        Task<int> GetTotalEvaluationRegister(SupplierApprovalRegister obj);
        Task<IEnumerable<object>> GetSampleInspUploadedFiles(SupplierApprovalRegister obj);
        Task<IEnumerable<object>> GetCrieteriaDetailsForSampleReports(SupplierApprovalRegister obj);
        Task<IEnumerable<object>> GetCustomerAddress(SupplierApprovalRegister obj);
        Task<IEnumerable<object>> GetCriteriaPercentage(SupplierApprovalRegister obj);
    }
}

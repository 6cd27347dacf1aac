/*
 * Declares fourteen asynchronous operations, split by a blank line into eight lookups and six
 * register and report queries. Most take MaterialTransferIssueRegisterRequestContext.
 * GetItemNameItemCodeDetails takes ItemRequestContext and GetDepartment takes no input. All return
 * untyped object sequences except GetTotalRecords, which returns an int.
 */
using DAL.Models;
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMaterialTransferIssueRegisterServiceAsync
    {

        Task<IEnumerable<object>> GetSeries(MaterialTransferIssueRegisterRequestContext obj);
        Task<IEnumerable<object>> GetPurchaseItemGroupDetails(MaterialTransferIssueRegisterRequestContext obj);
        Task<IEnumerable<object>> GetPurchaseItemCategoryDetails(MaterialTransferIssueRegisterRequestContext obj);
        Task<IEnumerable<object>> GetPurchaseItemTypeDetails(MaterialTransferIssueRegisterRequestContext obj);
        Task<IEnumerable<object>> GetEmployeeRecord(MaterialTransferIssueRegisterRequestContext obj);
        /// <summary>
        /// The only member that needs ItemRequestContext instead of the register context.
        /// </summary>
        Task<IEnumerable<object>> GetItemNameItemCodeDetails(ItemRequestContext obj);
        /// <summary>
        /// Takes no parameters, so its result cannot be filtered by the caller.
        /// </summary>
        Task<IEnumerable<object>> GetDepartment();
        Task<IEnumerable<object>> GetMaterialIssueno(MaterialTransferIssueRegisterRequestContext obj);

        /// <summary>
        /// From here the members take the register context and return register rows, a count or
        /// report data.
        /// </summary>
        Task<IEnumerable<object>> GetAllRecord(MaterialTransferIssueRegisterRequestContext obj);
        Task<int> GetTotalRecords(MaterialTransferIssueRegisterRequestContext obj);
        Task<IEnumerable<object>> MaterialIssueRegisterReport(MaterialTransferIssueRegisterRequestContext obj);
        Task<IEnumerable<object>> GetHeatWiseBatchWIseIssueConsumption(MaterialTransferIssueRegisterRequestContext obj);
        Task<IEnumerable<object>> DepartmentWiseMaterialIssueReport(MaterialTransferIssueRegisterRequestContext obj);
        Task<IEnumerable<object>> GetMaterialIssueById(MaterialTransferIssueRegisterRequestContext obj);

    }
}

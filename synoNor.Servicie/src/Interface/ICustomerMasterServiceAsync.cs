/*
 * Declares the asynchronous operations for customer master data and many related lookups. These
 * cover country, state and city, banks, customer type, category and group codes, gate numbers,
 * SpRequirement, processes and their parameters, UOM and inspection sequences. Nearly every member
 * takes one CustomerMasterRequestContext, while a few take no arguments or a bare process Guid.
 * Reads resolve to untyped rows and writes to int. Most checks resolve to bool or int, though
 * CheckProcessIsInspection returns rows.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICustomerMasterServiceAsync
    {
        Task<IEnumerable<object>> FetchCountryByStateAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchStateFromCityIDAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchCityAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchCityAllAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchMetalNameWithFiltersAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchCustomerDetailsAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchCustomerBankDetailsAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchTestingChargesAsync(CustomerMasterRequestContext obj);

        /// <summary>
        /// Insert and update take the same request type and resolve to int.
        /// </summary>
        Task<int> InsertCustomerMasterAsync(CustomerMasterRequestContext obj);


        Task<int> UpdateCustomerMasterAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchBankDetailAsync();

        Task<IEnumerable<object>> FetchSpRequirementDetailAsync(CustomerMasterRequestContext obj);

        Task<int> DeleteRequirementParameterAsync(CustomerMasterRequestContext obj);

        /// <summary>
        /// Name and code checks resolve to bool, whereas CheckCodeDuplicateAsync and
        /// CheckUOMExistsAsync resolve to int, so the two kinds of check are not interchangeable at
        /// call sites.
        /// </summary>
        Task<bool> CheckCustomerOrSupplierNameAsync(CustomerMasterRequestContext obj);

        Task<bool> CheckCustomerOrSupplierCodeAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchLocationDetailsByIdAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchCommonDataGroupWiseAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> LedgerGroupSelectAsync(CustomerMasterRequestContext obj);

        /// <summary>
        /// These three lack the Async suffix but still return Task, so callers must await them like
        /// the rest.
        /// </summary>
        Task<IEnumerable<object>> GetTypeCode(CustomerMasterRequestContext obj);
        Task<IEnumerable<object>> GetCategoryCode(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> GetGroupCode(CustomerMasterRequestContext obj);

        /// <summary>
        /// Type, category and group each get an insert, update and delete taking the same request
        /// type, and all of them resolve to int.
        /// </summary>
        Task<int> InsertCustomerTypeDetails(CustomerMasterRequestContext obj);

        Task<int> UpdateCustomerTypeDetails(CustomerMasterRequestContext obj);

        Task<int> InsertCustomerCategoryDetails(CustomerMasterRequestContext obj);

        Task<int> UpdateCustomerCategoryDetails(CustomerMasterRequestContext obj);

        Task<int> InsertCustomerGroupDetails(CustomerMasterRequestContext obj);

        Task<int> UpdateCustomerGroupDetails(CustomerMasterRequestContext obj);

        Task<int> DeleteCustomerTypeDetails(CustomerMasterRequestContext obj);

        Task<int> DeleteCustomerCategoryDetails(CustomerMasterRequestContext obj);

        Task<int> DeleteCustomerGroupDetails(CustomerMasterRequestContext obj);

        /// <summary>
        /// Gate number details follow the same insert, update and delete pattern.
        /// </summary>
        Task<int> InsertGateNoDetailsAsync(CustomerMasterRequestContext obj);

        Task<int> UpdateGateNoDetailsAsync(CustomerMasterRequestContext obj);

        Task<int> DeleteGateNoDetailsAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchCommonDataIDWiseAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchLocationDetails(CustomerMasterRequestContext obj);

        /// <summary>
        /// Takes no arguments, unlike FetchStateAsync, which takes the request object.
        /// </summary>
        Task<IEnumerable<object>> FetchCountryAsync();

        Task<IEnumerable<object>> FetchStateAsync(CustomerMasterRequestContext obj);

        /// <summary>
        /// City, country and state each pair a bool duplicate check with an int insert. Nothing in
        /// these signatures ties the check to the insert, so callers order the calls themselves.
        /// </summary>
        Task<bool> CheckDuplicateCityAsync(CustomerMasterRequestContext obj);

        Task<int> InsertIntoCityAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchStateByStateIdAsync(CustomerMasterRequestContext obj);

        Task<bool> CheckDuplicateCountryAsync(CustomerMasterRequestContext obj);

        Task<int> InsertIntoCountryAsync(CustomerMasterRequestContext obj);

        Task<bool> CheckDuplicateStateAsync(CustomerMasterRequestContext obj);

        Task<int> InsertIntoStateAsync(CustomerMasterRequestContext obj);

        /// <summary>
        /// Bank master has insert, update and delete, while FetchBankDetailAsync above takes no
        /// arguments.
        /// </summary>
        Task<int> InsertBankMasterAsync(CustomerMasterRequestContext obj);

        Task<int> UpdateBankMasterAsync(CustomerMasterRequestContext obj);

        Task<int> DeleteBankNameAsync(CustomerMasterRequestContext obj);

        /// <summary>
        /// Takes no arguments, as does FetchSystemDepartmentAsync below.
        /// </summary>
        Task<IEnumerable<object>> FetchProcessNameCodeAsync();

        Task<IEnumerable<object>> FetchSystemDepartmentAsync();

        Task<int> InsertIntoSpRequirementMasterAsync(CustomerMasterRequestContext obj);

        Task<int> UpdateSpRequirementMasterAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchProductionProcessMappingWithProcessNameEquipSPRequireAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchDepartmentAsync(CustomerMasterRequestContext obj);

        Task<int> DeleteFromSpRequirementAsync(CustomerMasterRequestContext obj);

        /// <summary>
        /// Resolves to int, unlike the bool CheckProcessCodeExistAsync further down.
        /// </summary>
        Task<int> CheckCodeDuplicateAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchProcessNameAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchProcessParameterAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchSequenceNoAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchProcessDetailsAsync(CustomerMasterRequestContext obj);

        Task<bool> CheckProcessCodeExistAsync(CustomerMasterRequestContext obj);

        Task<bool> CheckProcessUseOrNotAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchFoundryReturnDetaisAsync();

        Task<int> InsertProcessMasterAsync(CustomerMasterRequestContext obj);

        /// <summary>
        /// ProcessUpateAsync and UpdateProcessMasterAsync have identical signatures, so the
        /// compiler will not catch a call to the wrong one.
        /// </summary>
        Task<int> ProcessUpateAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchProcessParameterMappingAsync(CustomerMasterRequestContext obj);

        /// <summary>
        /// Delete and unblock both take the request object and resolve to int.
        /// </summary>
        Task<int> DeleteProcessMasterAsync(CustomerMasterRequestContext obj);

        Task<int> UnblockProcessMasterAsync(CustomerMasterRequestContext obj);

        Task<int> UpdateProcessMasterAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchProcessNameByIdAsync(CustomerMasterRequestContext obj);

        Task<bool> CheckMenuNameExistAsync(CustomerMasterRequestContext obj);

        /// <summary>
        /// FetchUOM and FetchUOMDetailsAsync both take no arguments and return untyped rows.
        /// </summary>
        Task<IEnumerable<object>> FetchUOM();

        Task<int> InsertUOMMasterAsync(CustomerMasterRequestContext obj);

        Task<int> UpdateUOMMasterAsync(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> FetchUOMDetailsAsync();

        Task<int> DeleteUOMDetailsAsync(CustomerMasterRequestContext obj);

        /// <summary>
        /// Existence is reported as an int, not a bool.
        /// </summary>
        Task<int> CheckUOMExistsAsync(CustomerMasterRequestContext obj);

        Task<int> UnblockUOMDetailsAsync(CustomerMasterRequestContext obj);

        /// <summary>
        /// Lacks the Async suffix yet returns Task&lt;int&gt;.
        /// </summary>
        Task<int> CheckDelete(CustomerMasterRequestContext obj);

        Task<IEnumerable<object>> GetInspectionSeq();

        /// <summary>
        /// System.Guid is written in full because this file does not import the System namespace.
        /// </summary>
        Task<int> CheckInspProcessIsUsed(System.Guid processId);

        Task<IEnumerable<object>> CheckProcessIsInspection(System.Guid processId);

        /// <summary>
        /// Takes the sequence number as an int alongside the bare process Guid.
        /// </summary>
        Task<int> CheckSeqAlreadyExistSameAsBlockProcess(System.Guid processId, int seq);

        /// <summary>
        /// Unlike its neighbours it is named with underscores, but it still takes the shared
        /// request object.
        /// </summary>
        Task<IEnumerable<object>> Fetch_ProductionProcessMapping_With_ProcessName_Employee(CustomerMasterRequestContext obj);
    }
}

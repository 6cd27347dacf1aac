/*
 * A thin asynchronous service layer that hands each request to one of two injected data providers
 * and returns the provider's answer in one of two shapes. Integer and boolean results (writes,
 * deletes, existence checks) come back exactly as the provider gave them. Query results are passed
 * through GlobleFunctionsHelper.ConvertDataTableToDynamicList and returned as a sequence of
 * objects. All but four methods go to the customer-master provider and await it; the four
 * inspection-related methods near the end call the process provider without awaiting. The class
 * keeps no state beyond the two provider references and adds no validation, caching or error
 * handling, so it imposes no call order of its own.
 */
using AutoMapper;
using DAL;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// The IMapper given to the constructor goes only to the ServiceBase constructor; no member
    /// shown here reads it directly.
    /// </summary>
    public class CustomerMasterServiceAsync : ServiceBase, ICustomerMasterServiceAsync
    {
        /// <summary>
        /// Serves every method except GetInspectionSeq, CheckInspProcessIsUsed,
        /// CheckProcessIsInspection and CheckSeqAlreadyExistSameAsBlockProcess. It is assigned only
        /// in the constructor and never null-checked, so a null provider fails with a
        /// NullReferenceException on the first call that uses it.
        /// </summary>
        private CustomerMasterDataProvider objCustomerMasterDataProvider;
        /// <summary>
        /// Read only by the four inspection-related methods, which call it synchronously rather
        /// than awaiting it.
        /// </summary>
        private ProcessDataProvider processDataProvider;
        /// <summary>
        /// Stores both providers as given and passes the mapper up to ServiceBase. No argument is
        /// checked here, so wrong wiring shows up only when a method first touches the missing
        /// dependency.
        /// </summary>
        public CustomerMasterServiceAsync(IMapper mapper,CustomerMasterDataProvider customerMasterDataProvider, ProcessDataProvider _processDataProvider) : base(mapper)
        {
            objCustomerMasterDataProvider = customerMasterDataProvider;
            processDataProvider = _processDataProvider;
        }

        /// <summary>
        /// The pattern behind every list-returning method that follows: await the provider query,
        /// convert its result into plain objects, and return them. The request object goes through
        /// untouched, so the provider alone decides which of its fields are read.
        /// </summary>
        public async Task<IEnumerable<object>> FetchCountryByStateAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            // Exceptions from the provider or the data source are not caught or logged here, so
            // they reach the caller unchanged through the awaited task.
            var dt = await objCustomerMasterDataProvider.FetchCountryByStateAsync(obj);
            // Converting here spares callers from handling the provider's result type. What comes
            // back for an empty or null result depends entirely on the helper, since nothing here
            // checks for either.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Task.FromResult wraps a value that is already available, so this await finishes at
            // once and yields response itself; it adds no further asynchronous work.
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Same fetch, convert and return flow, with the provider reading its lookup criteria from
        /// obj.
        /// </summary>
        public async Task<IEnumerable<object>> FetchStateFromCityIDAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchStateFromCityIDAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchCityAsync and FetchCityAllAsync below reach separate provider methods, so any
        /// difference in the rows they return is decided in the provider, not here.
        /// </summary>
        public async Task<IEnumerable<object>> FetchCityAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchCityAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }


        public async Task<IEnumerable<object>> FetchCityAllAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchCityAllAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The provider applies whatever filters obj carries; this layer neither builds nor checks
        /// them.
        /// </summary>
        public async Task<IEnumerable<object>> FetchMetalNameWithFiltersAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchMetalNameWithFiltersAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Customer details and bank details come from separate provider calls, so a caller needing
        /// both makes two requests, and nothing here ties them into one read.
        /// </summary>
        public async Task<IEnumerable<object>> FetchCustomerDetailsAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchCustomerDetailsAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchCustomerBankDetailsAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchCustomerBankDetailsAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchTestingChargesAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchTestingChargesAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Write operations return the provider's integer without interpretation. Whether it is a
        /// row count, a new key or a status code is set by the provider, so callers must read it by
        /// the provider's contract.
        /// </summary>
        public async Task<int> InsertCustomerMasterAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {   
            return await objCustomerMasterDataProvider.InsertCustomerMasterAsync(obj);
        }

        /// <summary>
        /// Update forwards the same request type as insert; telling the two apart is the provider's
        /// job, since this method adds nothing to obj.
        /// </summary>
        public async Task<int> UpdateCustomerMasterAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.UpdateCustomerMasterAsync(obj);
        }

        /// <summary>
        /// Takes no request object, so the provider query runs with no caller-supplied filter.
        /// </summary>
        public async Task<IEnumerable<object>> FetchBankDetailAsync()
        {
            var dt = await objCustomerMasterDataProvider.FetchBankDetailAsync();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchSpRequirementDetailAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchSpRequirementDetailAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The provider's integer is returned as is, so a delete that matched nothing is reported
        /// only by whatever value the provider returns.
        /// </summary>
        public async Task<int> DeleteRequirementParameterAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.DeleteRequirementParameterAsync(obj);
        }

        /// <summary>
        /// Existence checks pass the provider's flag straight back. No insert or update method in
        /// this class calls a check first, so any duplicate guarding must happen in the caller or
        /// the provider.
        /// </summary>
        public async Task<bool> CheckCustomerOrSupplierNameAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.CheckCustomerOrSupplierNameAsync(obj);
        }

        public async Task<bool> CheckCustomerOrSupplierCodeAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {   
            return await objCustomerMasterDataProvider.CheckCustomerOrSupplierCodeAsync(obj);
        }

        /// <summary>
        /// FetchLocationDetailsByIdAsync and FetchLocationDetails further down call different
        /// provider methods, even though both take the same request type.
        /// </summary>
        public async Task<IEnumerable<object>> FetchLocationDetailsByIdAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {   
            var dt = await objCustomerMasterDataProvider.FetchLocationDetailsByIdAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Grouped common data and the ID-wise variant below are separate provider queries; which
        /// group or ID applies comes from obj.
        /// </summary>
        public async Task<IEnumerable<object>> FetchCommonDataGroupWiseAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {   
            var dt = await objCustomerMasterDataProvider.FetchCommonDataGroupWiseAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Same awaited fetch-and-convert flow, on the provider's ledger group query.
        /// </summary>
        public async Task<IEnumerable<object>> LedgerGroupSelectAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {   
            var dt = await objCustomerMasterDataProvider.LedgerGroupSelectAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Despite lacking the Async suffix, GetTypeCode, GetCategoryCode and GetGroupCode are
        /// awaited and converted exactly like the other list queries.
        /// </summary>
        public async Task<IEnumerable<object>> GetTypeCode(DAL.Models.Request.CustomerMasterRequestContext obj)
        {   
            var dt = await objCustomerMasterDataProvider.GetTypeCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCategoryCode(DAL.Models.Request.CustomerMasterRequestContext obj)
        {   
            var dt = await objCustomerMasterDataProvider.GetCategoryCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetGroupCode(DAL.Models.Request.CustomerMasterRequestContext obj)
        {   
            var dt = await objCustomerMasterDataProvider.GetGroupCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Inserts, updates and deletes for types, categories and groups each map one-to-one onto a
        /// provider method of the same name. All of them share the single request type, so obj must
        /// carry whichever fields that particular provider method expects.
        /// </summary>
        public async Task<int> InsertCustomerTypeDetails(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.InsertCustomerTypeDetails(obj);
        }

        public async Task<int> UpdateCustomerTypeDetails(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.UpdateCustomerTypeDetails(obj);
        }

        public async Task<int> InsertCustomerCategoryDetails(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.InsertCustomerCategoryDetails(obj);
        }

        public async Task<int> UpdateCustomerCategoryDetails(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.UpdateCustomerCategoryDetails(obj);
        }


        public async Task<int> InsertCustomerGroupDetails(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.InsertCustomerGroupDetails(obj);
        }

        public async Task<int> UpdateCustomerGroupDetails(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.UpdateCustomerGroupDetails(obj);
        }

        /// <summary>
        /// The three deletes that follow are independent calls; removing a type does not cascade to
        /// categories or groups here, and any such rule belongs to the provider or the database.
        /// </summary>
        public async Task<int> DeleteCustomerTypeDetails(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.DeleteCustomerTypeDetails(obj);
        }

        public async Task<int> DeleteCustomerCategoryDetails(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.DeleteCustomerCategoryDetails(obj);
        }

        public async Task<int> DeleteCustomerGroupDetails(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.DeleteCustomerGroupDetails(obj);
        }

        /// <summary>
        /// Gate number insert, update and delete forward obj unchanged, following the same
        /// one-to-one mapping as the type methods.
        /// </summary>
        public async Task<int> InsertGateNoDetailsAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.InsertGateNoDetailsAsync(obj);
        }

        public async Task<int> UpdateGateNoDetailsAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.UpdateGateNoDetailsAsync(obj);
        }

        public async Task<int> DeleteGateNoDetailsAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.DeleteGateNoDetailsAsync(obj);
        }

        /// <summary>
        /// Lookup by ID counterpart of FetchCommonDataGroupWiseAsync, converted the same way.
        /// </summary>
        public async Task<IEnumerable<object>> FetchCommonDataIDWiseAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchCommonDataIDWiseAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }


        public async Task<IEnumerable<object>> FetchLocationDetails(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchLocationDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Parameterless query; every call asks the provider for the same unfiltered list.
        /// </summary>
        public async Task<IEnumerable<object>> FetchCountryAsync()
        {
            var dt = await objCustomerMasterDataProvider.FetchCountryAsync();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Unlike FetchCountryAsync, this takes a request object, so the provider can narrow the
        /// states by a value in obj.
        /// </summary>
        public async Task<IEnumerable<object>> FetchStateAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchStateAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The duplicate check and InsertIntoCityAsync are separate calls with no link in this
        /// class. Running the check does not reserve anything for the insert that follows.
        /// </summary>
        public async Task<bool> CheckDuplicateCityAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {   
            return await objCustomerMasterDataProvider.CheckDuplicateCityAsync(obj);
        }

        public async Task<int> InsertIntoCityAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.InsertIntoCityAsync(obj);
        }

        /// <summary>
        /// Single-state lookup; the provider reads the state identifier from obj, and the result
        /// still comes back as a sequence, even if it holds one row.
        /// </summary>
        public async Task<IEnumerable<object>> FetchStateByStateIdAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {   
            var dt = await objCustomerMasterDataProvider.FetchStateByStateIdAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Country and state follow the same separate check-then-insert pairing as city.
        /// </summary>
        public async Task<bool> CheckDuplicateCountryAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.CheckDuplicateCountryAsync(obj);
        }

        public async Task<int> InsertIntoCountryAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.InsertIntoCountryAsync(obj);
        }

        public async Task<bool> CheckDuplicateStateAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.CheckDuplicateStateAsync(obj);
        }

        public async Task<int> InsertIntoStateAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.InsertIntoStateAsync(obj);
        }

        /// <summary>
        /// Bank master insert, update and delete are plain pass-throughs. FetchBankDetailAsync
        /// earlier is the read side of the same data.
        /// </summary>
        public async Task<int> InsertBankMasterAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.InsertBankMasterAsync(obj);
        }

        public async Task<int> UpdateBankMasterAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.UpdateBankMasterAsync(obj);
        }

        public async Task<int> DeleteBankNameAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.DeleteBankNameAsync(obj);
        }

        /// <summary>
        /// Parameterless queries like this one and FetchSystemDepartmentAsync return the provider's
        /// full list each time; nothing here caches it between calls.
        /// </summary>
        public async Task<IEnumerable<object>> FetchProcessNameCodeAsync()
        {
            var dt = await objCustomerMasterDataProvider.FetchProcessNameCodeAsync();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchSystemDepartmentAsync()
        {
            var dt = await objCustomerMasterDataProvider.FetchSystemDepartmentAsync();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Insert and update for the requirement master, each returning the provider's integer
        /// unchanged.
        /// </summary>
        public async Task<int> InsertIntoSpRequirementMasterAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.InsertIntoSpRequirementMasterAsync(obj);
        }

        public async Task<int> UpdateSpRequirementMasterAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.UpdateSpRequirementMasterAsync(obj);
        }

        /// <summary>
        /// Only the provider's query determines how the process, equipment and requirement data are
        /// joined. This method just converts whatever rows it produces.
        /// </summary>
        public async Task<IEnumerable<object>> FetchProductionProcessMappingWithProcessNameEquipSPRequireAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchProductionProcessMappingWithProcessNameEquipSPRequireAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Unlike the parameterless FetchSystemDepartmentAsync, this passes obj, so the provider
        /// can filter the departments.
        /// </summary>
        public async Task<IEnumerable<object>> FetchDepartmentAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchDepartmentAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Separate from DeleteRequirementParameterAsync above; the two go to different provider
        /// methods.
        /// </summary>
        public async Task<int> DeleteFromSpRequirementAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.DeleteFromSpRequirementAsync(obj);
        }

        /// <summary>
        /// Returns an integer, not a bool like the other checks. What the number means is defined
        /// by the provider, so callers must not treat it as a flag without checking that.
        /// </summary>
        public async Task<int> CheckCodeDuplicateAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.CheckCodeDuplicateAsync(obj);
        }

        /// <summary>
        /// Process queries from here on go through the customer-master provider, not
        /// processDataProvider, even though they concern processes.
        /// </summary>
        public async Task<IEnumerable<object>> FetchProcessNameAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchProcessNameAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchProcessParameterAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchProcessParameterAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchSequenceNoAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchSequenceNoAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchProcessDetailsAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchProcessDetailsAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// CheckProcessCodeExistAsync and CheckProcessUseOrNotAsync return the provider's bool
        /// directly; neither is called by InsertProcessMasterAsync or DeleteProcessMasterAsync
        /// here.
        /// </summary>
        public async Task<bool> CheckProcessCodeExistAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.CheckProcessCodeExistAsync(obj);
        }

        public async Task<bool> CheckProcessUseOrNotAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.CheckProcessUseOrNotAsync(obj);
        }

        /// <summary>
        /// Takes no arguments, so the provider returns its full set of foundry return details.
        /// </summary>
        public async Task<IEnumerable<object>> FetchFoundryReturnDetaisAsync()
        {
            var dt = await objCustomerMasterDataProvider.FetchFoundryReturnDetaisAsync();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> InsertProcessMasterAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.InsertProcessMasterAsync(obj);
        }

        /// <summary>
        /// ProcessUpateAsync and UpdateProcessMasterAsync reach different provider methods, so
        /// changing the behaviour of one does not affect the other.
        /// </summary>
        public async Task<int> ProcessUpateAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.ProcessUpateAsync(obj);
        }

        public async Task<IEnumerable<object>> FetchProcessParameterMappingAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchProcessParameterMappingAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Delete and unblock are separate provider calls. Anything an unblock reverses is handled
        /// in the provider, not tracked here.
        /// </summary>
        public async Task<int> DeleteProcessMasterAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.DeleteProcessMasterAsync(obj);
        }

        public async Task<int> UnblockProcessMasterAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.UnblockProcessMasterAsync(obj);
        }

        public async Task<int> UpdateProcessMasterAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.UpdateProcessMasterAsync(obj);
        }

        /// <summary>
        /// Same request type as FetchProcessNameAsync, but a separate provider query that the
        /// provider narrows by the ID in obj.
        /// </summary>
        public async Task<IEnumerable<object>> FetchProcessNameByIdAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.FetchProcessNameByIdAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The bool comes straight from the provider's menu name lookup.
        /// </summary>
        public async Task<bool> CheckMenuNameExistAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.CheckMenuNameExistAsync(obj);
        }

        /// <summary>
        /// FetchUOM and FetchUOMDetailsAsync are both parameterless, but they reach different
        /// provider methods, so their row shapes may differ.
        /// </summary>
        public async Task<IEnumerable<object>> FetchUOM()
        {
            var dt = await objCustomerMasterDataProvider.FetchUOM();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Unit of measure insert, update, delete and unblock each forward obj and return the
        /// provider's integer.
        /// </summary>
        public async Task<int> InsertUOMMasterAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.InsertUOMMasterAsync(obj);
        }

        public async Task<int> UpdateUOMMasterAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.UpdateUOMMasterAsync(obj);
        }

        public async Task<IEnumerable<object>> FetchUOMDetailsAsync()
        {
            var dt = await objCustomerMasterDataProvider.FetchUOMDetailsAsync();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> DeleteUOMDetailsAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.DeleteUOMDetailsAsync(obj);
        }

        /// <summary>
        /// Like CheckCodeDuplicateAsync, this returns an integer rather than a bool, and the
        /// provider defines its meaning.
        /// </summary>
        public async Task<int> CheckUOMExistsAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.CheckUOMExistsAsync(obj);
        }

        public async Task<int> UnblockUOMDetailsAsync(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.UnblockUOMDetailsAsync(obj);
        }

        /// <summary>
        /// Forwards obj to the provider's CheckDelete and returns its integer untouched; this class
        /// never calls it before any delete.
        /// </summary>
        public async Task<int> CheckDelete(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            return await objCustomerMasterDataProvider.CheckDelete(obj);
        }


        /// <summary>
        /// Unlike the methods above, the provider call here is synchronous and runs on the caller's
        /// thread. The only await is on an already completed task, so the returned task is finished
        /// by the time the caller receives it. Because the method is async, a provider exception is
        /// stored in that task rather than thrown at the call site.
        /// </summary>
        public async Task<IEnumerable<object>> GetInspectionSeq()
        {
            var dt = processDataProvider.GetInspectionSeq();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Contains no await at all, so it runs entirely synchronously. The Guid goes straight to
        /// the provider, and its integer comes back wrapped in a completed task.
        /// </summary>
        public async Task<int> CheckInspProcessIsUsed(System.Guid processId)
        {
            return processDataProvider.CheckInspProcessIsUsed(processId);
        }

        /// <summary>
        /// Takes the process Guid rather than the request object and converts the synchronous
        /// provider result like the other list queries.
        /// </summary>
        public async Task<IEnumerable<object>> CheckProcessIsInspection(System.Guid processId)
        {
            var dt = processDataProvider.CheckProcessIsInspection(processId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Both arguments go through unchanged; a call with seq 3 asks the provider about sequence
        /// 3 for that process, and its integer is returned as is.
        /// </summary>
        public async Task<int> CheckSeqAlreadyExistSameAsBlockProcess(System.Guid processId, int seq)
        {
            return processDataProvider.CheckSeqAlreadyExistSameAsBlockProcess(processId, seq);
        }

        /// <summary>
        /// Goes back to the customer-master provider and is awaited, like the methods before the
        /// inspection group. Its name keeps the provider method's underscores.
        /// </summary>
        public async Task<IEnumerable<object>> Fetch_ProductionProcessMapping_With_ProcessName_Employee(DAL.Models.Request.CustomerMasterRequestContext obj)
        {
            var dt = await objCustomerMasterDataProvider.Fetch_ProductionProcessMapping_With_ProcessName_Employee(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

/*
 * Connects the customer master screens to named database procedures. The areas covered are
 * geography (countries, states and cities), customers with their address, contact and bank fields,
 * banks, customer types, categories and groups, gate numbers, special requirements, processes and
 * units of measurement. Reads go through GetDataTableAsync or GetIntAsync from DataProviderBase.
 * Yes/no checks go through Exists and writes through Execute, both of which run the procedure
 * synchronously and return a completed task. Insert and update pairs share a private parameter
 * builder so both send the same set. Most methods take a CustomerMasterRequestContext and send
 * only the fields their procedure needs.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class CustomerMasterDataProvider
    {
        /// <summary>
        /// Turns a count-style scalar into yes or no. Any result above zero is true, and 0 or a
        /// null result is false, because Convert.ToInt32 turns null into 0. The procedure runs
        /// before Task.FromResult, so the task is already complete and a database error is thrown
        /// from the call itself.
        /// </summary>
        private Task<bool> Exists(string procedure, Action<MySqlParameterCollection> parameters) => Task.FromResult(Convert.ToInt32(ExecuteScalar(procedure, parameters)) > 0);
        /// <summary>
        /// Runs a write and returns the number ExecuteNonQuery reports, again synchronously inside
        /// a completed task. Callers interpret the number themselves.
        /// </summary>
        private Task<int> Execute(string procedure, Action<MySqlParameterCollection> parameters) => Task.FromResult(ExecuteNonQuery(procedure, parameters));

        #region Geography
        /// <summary>
        /// Each geography read sends at most one id: a state id, a city id or a country id,
        /// depending on the procedure.
        /// </summary>
        public Task<DataTable> FetchCountryByStateAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchCountryByState", p => p.AddWithValue("@StateId", obj.StateId));
        public Task<DataTable> FetchStateFromCityIDAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchStateFromCityID", p => p.AddWithValue("@CityId", obj.CityId));
        public Task<DataTable> FetchCityAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchCity", p => p.AddWithValue("@StateId", obj.StateId));
        public Task<DataTable> FetchCityAllAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchCityAll");
        public Task<DataTable> FetchCountryAsync() => GetDataTableAsync("FetchCountry");
        public Task<DataTable> FetchStateAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchState", p => p.AddWithValue("@CountryId", obj.CountryId));
        public Task<DataTable> FetchStateByStateIdAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchStateByStateId", p => p.AddWithValue("@StateId", obj.StateId));
        /// <summary>
        /// Each duplicate check sends exactly the fields its matching insert sends. A city goes
        /// with StateId, a state with CountryId, and a country by name alone. One request can
        /// therefore be checked and then inserted.
        /// </summary>
        public Task<bool> CheckDuplicateCityAsync(CustomerMasterRequestContext obj) => Exists("CheckDuplicateCity", p => { p.AddWithValue("@CityName", obj.CityName); p.AddWithValue("@StateId", obj.StateId); });
        public Task<int> InsertIntoCityAsync(CustomerMasterRequestContext obj) => Execute("InsertIntoCity", p => { p.AddWithValue("@CityName", obj.CityName); p.AddWithValue("@StateId", obj.StateId); });
        public Task<bool> CheckDuplicateCountryAsync(CustomerMasterRequestContext obj) => Exists("CheckDuplicateCountry", p => p.AddWithValue("@CountryName", obj.CountryName));
        public Task<int> InsertIntoCountryAsync(CustomerMasterRequestContext obj) => Execute("InsertIntoCountry", p => p.AddWithValue("@CountryName", obj.CountryName));
        public Task<bool> CheckDuplicateStateAsync(CustomerMasterRequestContext obj) => Exists("CheckDuplicateState", p => { p.AddWithValue("@StateName", obj.StateName); p.AddWithValue("@CountryId", obj.CountryId); });
        public Task<int> InsertIntoStateAsync(CustomerMasterRequestContext obj) => Execute("InsertIntoState", p => { p.AddWithValue("@StateName", obj.StateName); p.AddWithValue("@CountryId", obj.CountryId); });
        #endregion

        #region Customer master
        /// <summary>
        /// FetchCustomerDetailsAsync filters by entity, customer flag and customer id. Bank details
        /// and testing charges need only the customer id.
        /// </summary>
        public Task<DataTable> FetchMetalNameWithFiltersAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchMetalNameWithFilters", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@MetalName", obj.MetalName); });
        public Task<DataTable> FetchCustomerDetailsAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchCustomerDetails", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@CustomerFlag", obj.CustomerFlag); p.AddWithValue("@CustomerId", obj.CustomerId); });
        public Task<DataTable> FetchCustomerBankDetailsAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchCustomerBankDetails", p => p.AddWithValue("@CustomerId", obj.CustomerId));
        public Task<DataTable> FetchTestingChargesAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchTestingCharges", p => p.AddWithValue("@CustomerId", obj.CustomerId));
        /// <summary>
        /// Insert and update send the same 28-parameter set from CustomerParameters, including
        /// CustomerId. Only the procedure name separates a new customer from an edit.
        /// </summary>
        public Task<int> InsertCustomerMasterAsync(CustomerMasterRequestContext obj) => Execute("InsertCustomerMaster", p => CustomerParameters(p, obj));
        public Task<int> UpdateCustomerMasterAsync(CustomerMasterRequestContext obj) => Execute("UpdateCustomerMaster", p => CustomerParameters(p, obj));
        /// <summary>
        /// The name and code checks also send the request's CustomerId alongside the value and
        /// entity, so the procedure knows which customer the value belongs to.
        /// </summary>
        public Task<bool> CheckCustomerOrSupplierNameAsync(CustomerMasterRequestContext obj) => Exists("CheckCustomerOrSupplierName", p => { p.AddWithValue("@CustomerName", obj.CustomerName); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@CustomerId", obj.CustomerId); });
        public Task<bool> CheckCustomerOrSupplierCodeAsync(CustomerMasterRequestContext obj) => Exists("CheckCustomerOrSupplierCode", p => { p.AddWithValue("@CustomerCode", obj.CustomerCode); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@CustomerId", obj.CustomerId); });
        /// <summary>
        /// Reads one location by LocationId. FetchLocationDetails below reads by CustomerId and
        /// also returns a task, even though its name has no Async suffix.
        /// </summary>
        public Task<DataTable> FetchLocationDetailsByIdAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchLocationDetailsById", p => p.AddWithValue("@LocationId", obj.LocationId));
        public Task<DataTable> FetchLocationDetails(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchLocationDetails", p => p.AddWithValue("@CustomerId", obj.CustomerId));
        public Task<DataTable> LedgerGroupSelectAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("LedgerGroupSelect", p => p.AddWithValue("@EntityId", obj.EntityId));

        /// <summary>
        /// Adds the customer fields in one fixed list: ids and owner, names and codes, tax and
        /// terms, classification, address, contact person and a single bank account, 28 values in
        /// all. A field added here reaches both insert and update at once.
        /// </summary>
        private static void CustomerParameters(MySqlParameterCollection p, CustomerMasterRequestContext obj)
        {
            p.AddWithValue("@CustomerId", obj.CustomerId); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@UserId", obj.UserId);
            p.AddWithValue("@CustomerFlag", obj.CustomerFlag); p.AddWithValue("@CustomerName", obj.CustomerName); p.AddWithValue("@CustomerCode", obj.CustomerCode);
            p.AddWithValue("@VendorCode", obj.VendorCode); p.AddWithValue("@PAN", obj.PAN); p.AddWithValue("@GST", obj.GST); p.AddWithValue("@PaymentTermsInDays", obj.PaymentTermsInDays);
            p.AddWithValue("@CustomerTypeId", obj.CustomerTypeId); p.AddWithValue("@CustomerCategoryId", obj.CustomerCategoryId); p.AddWithValue("@CustomerGroupId", obj.CustomerGroupId);
            p.AddWithValue("@LedgerGroupId", obj.LedgerGroupId); p.AddWithValue("@IsActive", obj.IsActive);
            // Address, contact and bank values travel with the master record in the same call. The
            // separate bank and location fetches above are reads only.
            p.AddWithValue("@Street", obj.Street); p.AddWithValue("@Area", obj.Area); p.AddWithValue("@CityId", obj.CityId); p.AddWithValue("@Pincode", obj.Pincode);
            p.AddWithValue("@PersonName", obj.PersonName); p.AddWithValue("@Email", obj.Email); p.AddWithValue("@ContactNo", obj.ContactNo);
            p.AddWithValue("@BankName", obj.BankName); p.AddWithValue("@BranchName", obj.BranchName); p.AddWithValue("@AccNo", obj.AccNo); p.AddWithValue("@IFSCCode", obj.IFSCCode); p.AddWithValue("@MICRCode", obj.MICRCode);
        }
        #endregion

        #region Bank master
        /// <summary>
        /// In the bank master, insert sends only the bank name, update sends the id and name, and
        /// delete sends only the id.
        /// </summary>
        public Task<DataTable> FetchBankDetailAsync() => GetDataTableAsync("FetchBankDetail");
        public Task<int> InsertBankMasterAsync(CustomerMasterRequestContext obj) => Execute("InsertBankMaster", p => p.AddWithValue("@BankName", obj.BankName));
        public Task<int> UpdateBankMasterAsync(CustomerMasterRequestContext obj) => Execute("UpdateBankMaster", p => { p.AddWithValue("@BankId", obj.BankId); p.AddWithValue("@BankName", obj.BankName); });
        public Task<int> DeleteBankNameAsync(CustomerMasterRequestContext obj) => Execute("DeleteBankName", p => p.AddWithValue("@BankId", obj.BankId));
        #endregion

        #region Customer type, category and group
        /// <summary>
        /// Code lookups for types, categories and groups, each filtered only by entity.
        /// </summary>
        public Task<DataTable> GetTypeCode(CustomerMasterRequestContext obj) => GetDataTableAsync("GetTypeCode", p => p.AddWithValue("@EntityId", obj.EntityId));
        public Task<DataTable> GetCategoryCode(CustomerMasterRequestContext obj) => GetDataTableAsync("GetCategoryCode", p => p.AddWithValue("@EntityId", obj.EntityId));
        public Task<DataTable> GetGroupCode(CustomerMasterRequestContext obj) => GetDataTableAsync("GetGroupCode", p => p.AddWithValue("@EntityId", obj.EntityId));
        public Task<int> InsertCustomerTypeDetails(CustomerMasterRequestContext obj) => Execute("InsertCustomerTypeDetails", p => MasterParameters(p, obj, obj.CustomerTypeId));
        public Task<int> UpdateCustomerTypeDetails(CustomerMasterRequestContext obj) => Execute("UpdateCustomerTypeDetails", p => MasterParameters(p, obj, obj.CustomerTypeId));
        public Task<int> DeleteCustomerTypeDetails(CustomerMasterRequestContext obj) => Execute("DeleteCustomerTypeDetails", p => p.AddWithValue("@Id", obj.CustomerTypeId));
        public Task<int> InsertCustomerCategoryDetails(CustomerMasterRequestContext obj) => Execute("InsertCustomerCategoryDetails", p => MasterParameters(p, obj, obj.CustomerCategoryId));
        public Task<int> UpdateCustomerCategoryDetails(CustomerMasterRequestContext obj) => Execute("UpdateCustomerCategoryDetails", p => MasterParameters(p, obj, obj.CustomerCategoryId));
        public Task<int> DeleteCustomerCategoryDetails(CustomerMasterRequestContext obj) => Execute("DeleteCustomerCategoryDetails", p => p.AddWithValue("@Id", obj.CustomerCategoryId));
        public Task<int> InsertCustomerGroupDetails(CustomerMasterRequestContext obj) => Execute("InsertCustomerGroupDetails", p => MasterParameters(p, obj, obj.CustomerGroupId));
        public Task<int> UpdateCustomerGroupDetails(CustomerMasterRequestContext obj) => Execute("UpdateCustomerGroupDetails", p => MasterParameters(p, obj, obj.CustomerGroupId));
        public Task<int> DeleteCustomerGroupDetails(CustomerMasterRequestContext obj) => Execute("DeleteCustomerGroupDetails", p => p.AddWithValue("@Id", obj.CustomerGroupId));
        /// <summary>How many customers use the type, category or group given.</summary>
        public Task<int> CheckDelete(CustomerMasterRequestContext obj) => GetIntAsync("CheckDelete", p => { p.AddWithValue("@CustomerTypeId", obj.CustomerTypeId); p.AddWithValue("@CustomerCategoryId", obj.CustomerCategoryId); p.AddWithValue("@CustomerGroupId", obj.CustomerGroupId); });

        /// <summary>
        /// Sends five parameters. The request's Code and Name fields serve types, categories and
        /// groups here, and special requirements in RequirementParameters as well.
        /// </summary>
        private static void MasterParameters(MySqlParameterCollection p, CustomerMasterRequestContext obj, Guid id)
        {
            p.AddWithValue("@Id", id); p.AddWithValue("@Code", obj.Code); p.AddWithValue("@Name", obj.Name); p.AddWithValue("@ShortCode", obj.ShortCode); p.AddWithValue("@EntityId", obj.EntityId);
        }
        #endregion

        #region Common data and gate numbers
        /// <summary>
        /// Common data is read either by group name and entity or by a single CommonDataId. Gate
        /// number update and delete both key on CommonDataId, the same id
        /// FetchCommonDataIDWiseAsync reads by.
        /// </summary>
        public Task<DataTable> FetchCommonDataGroupWiseAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchCommonDataGroupWise", p => { p.AddWithValue("@GroupName", obj.GroupName); p.AddWithValue("@EntityId", obj.EntityId); });
        public Task<DataTable> FetchCommonDataIDWiseAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchCommonDataIDWise", p => p.AddWithValue("@CommonDataId", obj.CommonDataId));
        /// <summary>
        /// Insert sends the gate number with entity and plant. Update then sends only the id and
        /// the new number, so the entity and plant are not resent.
        /// </summary>
        public Task<int> InsertGateNoDetailsAsync(CustomerMasterRequestContext obj) => Execute("InsertGateNoDetails", p => { p.AddWithValue("@GateNo", obj.GateNo); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); });
        public Task<int> UpdateGateNoDetailsAsync(CustomerMasterRequestContext obj) => Execute("UpdateGateNoDetails", p => { p.AddWithValue("@CommonDataId", obj.CommonDataId); p.AddWithValue("@GateNo", obj.GateNo); });
        public Task<int> DeleteGateNoDetailsAsync(CustomerMasterRequestContext obj) => Execute("DeleteGateNoDetails", p => p.AddWithValue("@CommonDataId", obj.CommonDataId));
        #endregion

        #region Special requirements and departments
        /// <summary>
        /// Reads special requirements filtered by requirement id and entity.
        /// </summary>
        public Task<DataTable> FetchSpRequirementDetailAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchSpRequirementDetail", p => { p.AddWithValue("@SpRequirementId", obj.SpRequirementId); p.AddWithValue("@EntityId", obj.EntityId); });
        /// <summary>
        /// Removes a single parameter by ParameterId. Deleting the whole requirement is a separate
        /// call keyed by SpRequirementId.
        /// </summary>
        public Task<int> DeleteRequirementParameterAsync(CustomerMasterRequestContext obj) => Execute("DeleteRequirementParameter", p => p.AddWithValue("@ParameterId", obj.ParameterId));
        /// <summary>
        /// Insert and update send the same seven values from RequirementParameters, including
        /// SpRequirementId.
        /// </summary>
        public Task<int> InsertIntoSpRequirementMasterAsync(CustomerMasterRequestContext obj) => Execute("InsertIntoSpRequirementMaster", p => RequirementParameters(p, obj));
        public Task<int> UpdateSpRequirementMasterAsync(CustomerMasterRequestContext obj) => Execute("UpdateSpRequirementMaster", p => RequirementParameters(p, obj));
        public Task<int> DeleteFromSpRequirementAsync(CustomerMasterRequestContext obj) => Execute("DeleteFromSpRequirement", p => p.AddWithValue("@SpRequirementId", obj.SpRequirementId));
        /// <summary>
        /// Returns the raw int from GetIntAsync rather than a bool. It sends the code together with
        /// the requirement's own id and entity.
        /// </summary>
        public Task<int> CheckCodeDuplicateAsync(CustomerMasterRequestContext obj) => GetIntAsync("CheckCodeDuplicate", p => { p.AddWithValue("@Code", obj.Code); p.AddWithValue("@SpRequirementId", obj.SpRequirementId); p.AddWithValue("@EntityId", obj.EntityId); });
        /// <summary>
        /// Both process-mapping reads take only the casting id. Their procedure names differ in
        /// style and are used exactly as written.
        /// </summary>
        public Task<DataTable> FetchProductionProcessMappingWithProcessNameEquipSPRequireAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchProductionProcessMappingWithProcessNameEquipSPRequire", p => p.AddWithValue("@CastingId", obj.CastingId));
        public Task<DataTable> Fetch_ProductionProcessMapping_With_ProcessName_Employee(CustomerMasterRequestContext obj) => GetDataTableAsync("Fetch_ProductionProcessMapping_With_ProcessName_Employee", p => p.AddWithValue("@CastingId", obj.CastingId));
        /// <summary>
        /// FetchDepartmentAsync is filtered by entity. FetchSystemDepartmentAsync sends no
        /// parameters.
        /// </summary>
        public Task<DataTable> FetchDepartmentAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchDepartment", p => p.AddWithValue("@EntityId", obj.EntityId));
        public Task<DataTable> FetchSystemDepartmentAsync() => GetDataTableAsync("FetchSystemDepartment");

        /// <summary>
        /// Seven values shared by insert and update: requirement id, code, name, department,
        /// process, parameter name and entity.
        /// </summary>
        private static void RequirementParameters(MySqlParameterCollection p, CustomerMasterRequestContext obj)
        {
            p.AddWithValue("@SpRequirementId", obj.SpRequirementId); p.AddWithValue("@Code", obj.Code); p.AddWithValue("@Name", obj.Name);
            p.AddWithValue("@DepartmentId", obj.DepartmentId); p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@ParameterName", obj.ParameterName); p.AddWithValue("@EntityId", obj.EntityId);
        }
        #endregion

        #region Process master
        public Task<DataTable> FetchProcessNameCodeAsync() => GetDataTableAsync("FetchProcessNameCode");
        /// <summary>
        /// The names cross over. FetchProcessNameAsync calls Fetch_ProcessName with department and
        /// entity, while FetchProcessNameByIdAsync calls FetchProcessName with a process id. The
        /// procedure strings therefore cannot be matched to methods by name alone.
        /// </summary>
        public Task<DataTable> FetchProcessNameAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("Fetch_ProcessName", p => { p.AddWithValue("@DepartmentId", obj.DepartmentId); p.AddWithValue("@EntityId", obj.EntityId); });
        public Task<DataTable> FetchProcessNameByIdAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchProcessName", p => p.AddWithValue("@ProcessId", obj.ProcessId));
        public Task<DataTable> FetchProcessParameterAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchProcessParameter", p => p.AddWithValue("@EntityId", obj.EntityId));
        public Task<DataTable> FetchProcessParameterMappingAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchProcessParameterMapping", p => p.AddWithValue("@ProcessId", obj.ProcessId));
        /// <summary>
        /// Fetch_SequenceNo and FetchProcessDetails are read by entity. The foundry return read
        /// below sends nothing.
        /// </summary>
        public Task<DataTable> FetchSequenceNoAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("Fetch_SequenceNo", p => p.AddWithValue("@EntityId", obj.EntityId));
        public Task<DataTable> FetchProcessDetailsAsync(CustomerMasterRequestContext obj) => GetDataTableAsync("FetchProcessDetails", p => p.AddWithValue("@EntityId", obj.EntityId));
        public Task<DataTable> FetchFoundryReturnDetaisAsync() => GetDataTableAsync("FetchFoundryReturnDetais");
        /// <summary>
        /// The code check sends ProcessId as well as the code and entity. The use check sends one
        /// id and the menu-name check one name.
        /// </summary>
        public Task<bool> CheckProcessCodeExistAsync(CustomerMasterRequestContext obj) => Exists("CheckProcessCodeExist", p => { p.AddWithValue("@ProcessCode", obj.ProcessCode); p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@EntityId", obj.EntityId); });
        public Task<bool> CheckProcessUseOrNotAsync(CustomerMasterRequestContext obj) => Exists("CheckProcessUseOrNot", p => p.AddWithValue("@ProcessId", obj.ProcessId));
        public Task<bool> CheckMenuNameExistAsync(CustomerMasterRequestContext obj) => Exists("CheckMenuNameExist", p => p.AddWithValue("@MenuName", obj.MenuName));
        /// <summary>
        /// The full insert and update send nine values from ProcessParameters. ProcessUpateAsync is
        /// a narrower update that sends only the id, code and name.
        /// </summary>
        public Task<int> InsertProcessMasterAsync(CustomerMasterRequestContext obj) => Execute("InsertProcessMaster", p => ProcessParameters(p, obj));
        public Task<int> UpdateProcessMasterAsync(CustomerMasterRequestContext obj) => Execute("UpdateProcessMaster", p => ProcessParameters(p, obj));
        public Task<int> ProcessUpateAsync(CustomerMasterRequestContext obj) => Execute("ProcessUpate", p => { p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@ProcessCode", obj.ProcessCode); p.AddWithValue("@ProcessName", obj.ProcessName); });
        /// <summary>
        /// Delete and unblock both key on ProcessId alone, the same pair the unit-of-measurement
        /// section uses with UOMId.
        /// </summary>
        public Task<int> DeleteProcessMasterAsync(CustomerMasterRequestContext obj) => Execute("DeleteProcessMaster", p => p.AddWithValue("@ProcessId", obj.ProcessId));
        public Task<int> UnblockProcessMasterAsync(CustomerMasterRequestContext obj) => Execute("UnblockProcessMaster", p => p.AddWithValue("@ProcessId", obj.ProcessId));

        /// <summary>
        /// Nine values: id, code, name, department, sequence number, the IsInspection and
        /// IsFoundryReturn flags, parameter name and entity.
        /// </summary>
        private static void ProcessParameters(MySqlParameterCollection p, CustomerMasterRequestContext obj)
        {
            p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@ProcessCode", obj.ProcessCode); p.AddWithValue("@ProcessName", obj.ProcessName);
            p.AddWithValue("@DepartmentId", obj.DepartmentId); p.AddWithValue("@SequenceNo", obj.SequenceNo); p.AddWithValue("@IsInspection", obj.IsInspection);
            p.AddWithValue("@IsFoundryReturn", obj.IsFoundryReturn); p.AddWithValue("@ParameterName", obj.ParameterName); p.AddWithValue("@EntityId", obj.EntityId);
        }
        #endregion

        #region Units of measurement
        public Task<DataTable> FetchUOM() => GetDataTableAsync("FetchUOM", p => p.AddWithValue("@IsAll", 0));
        public Task<DataTable> FetchUOMDetailsAsync() => GetDataTableAsync("FetchUOMDetails");
        /// <summary>
        /// Insert sends only the unit text. Update, delete and unblock key on UOMId, and update
        /// also resends the text.
        /// </summary>
        public Task<int> InsertUOMMasterAsync(CustomerMasterRequestContext obj) => Execute("InsertUOMMaster", p => p.AddWithValue("@UOM", obj.UOM));
        public Task<int> UpdateUOMMasterAsync(CustomerMasterRequestContext obj) => Execute("UpdateUOMMaster", p => { p.AddWithValue("@UOMId", obj.UOMId); p.AddWithValue("@UOM", obj.UOM); });
        public Task<int> DeleteUOMDetailsAsync(CustomerMasterRequestContext obj) => Execute("DeleteUOMDetails", p => p.AddWithValue("@UOMId", obj.UOMId));
        public Task<int> UnblockUOMDetailsAsync(CustomerMasterRequestContext obj) => Execute("UnblockUOMDetails", p => p.AddWithValue("@UOMId", obj.UOMId));
        /// <summary>
        /// Returns the procedure's int through GetIntAsync rather than a bool, sending the unit
        /// text together with UOMId.
        /// </summary>
        public Task<int> CheckUOMExistsAsync(CustomerMasterRequestContext obj) => GetIntAsync("CheckUOMExists", p => { p.AddWithValue("@UOM", obj.UOM); p.AddWithValue("@UOMId", obj.UOMId); });
        #endregion
    }
}

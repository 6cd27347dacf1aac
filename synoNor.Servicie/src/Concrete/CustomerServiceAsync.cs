/*
 * Serves customer and supplier data for the API layer by calling CustomerDataProvider and turning
 * the DataTable or DataSet it returns into typed lists or dictionaries. The provider calls for
 * reads are synchronous, and Task.FromResult only wraps a finished value. GetCustomers joins four
 * result tables in memory, attaching address, contact and bank rows to each master by id.
 * InsertCustomers and Save_AccessReportList build DataTables in memory and send them in one
 * awaited provider call. They then read the first result row's IsSuccess or ErrorMessage into a
 * ResponseVM and pass any collected errors to GenerateErrorLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using synoNor.Servicie.Interface;
using AutoMapper;
using synoNor.Db.Entities;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Models;
using DAL;
using CommonUtilities;
using synoNor.Common.Helper;
using synoNor.Common.Extension;
using synoNor.Common.Models.Response;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Gets the mapper through ServiceBase, which is also where GenerateErrorLog comes from, since
    /// this class does not declare it.
    /// </summary>
    public class CustomerServiceAsync : ServiceBase, ICustomerServiceAsync
    {
        public const string _InvalidEntityNameError = "Entity name does not exists";
        private IGenericQueryServiceAsync _QueryService;
        /// <summary>
        /// Every public method goes through this provider. Validation lookups inside
        /// InsertCustomers use it too, so one call can query it many times.
        /// </summary>
        private CustomerDataProvider _CustomerDataProvider;
        #region INSERT_CUSTOMER_CONSTANT
        /// <summary>
        /// Column names shared by the three per-customer child tables. _CityId is added to both the
        /// bank table and the address table, so both serialize a CityId element.
        /// </summary>
        private const string _PersonName = "PersonName";
        private const string _Department = "Department";
        private const string _Designation = "Designation";
        private const string _Email = "Email";
        private const string _ContactNo = "ContactNo";
        private const string _ContactId = "ContactId";
        private const string _BankName = "BankName";
        private const string _BranchName = "BranchName";
        private const string _ACCNo = "ACCNo";
        private const string _IFSCNo = "IFSCNo";
        private const string _MICRNo = "MICRNo";
        private const string _CityId = "CityId";
        private const string _StateId = "StateId";
        private const string _CountryId = "CountryId";
        private const string _City = "City";
        private const string _State = "State";
        private const string _CountryName = "CountryName";
        private const string _Street = "Street";
        private const string _Area = "Area";
        private const string _Pincode = "Pincode";
        private const string _AddressNameId = "AddressNameId";
        private const string _LocationId = "LocationId";
        private const string _IsBilling = "IsBilling";
        private const string _IsShipping = "IsShipping";
        #endregion
        /// <summary>
        /// Both dependencies are stored as given, with no null checks, so a missing provider
        /// surfaces only when a method first uses it.
        /// </summary>
        public CustomerServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, CustomerDataProvider customerDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _CustomerDataProvider = customerDataProvider;
        }

        /// <summary>
        /// Passes the request's Customer_flag, EntityID and PlantId together with the separate
        /// userId and printCustomerCode. ToList maps each returned row onto a CustomerMaster.
        /// </summary>
        public async Task<IEnumerable<CustomerMaster>> GetAllCustomers(GetCustomerDetail getCustomerDetail, int userId, int printCustomerCode)
        {
            DataTable dt = _CustomerDataProvider.GetAllCustomers(getCustomerDetail.Customer_flag, getCustomerDetail.EntityID, getCustomerDetail.PlantId, userId, printCustomerCode);
            List<CustomerMaster> response = dt.ToList<CustomerMaster>();
            return await Task.FromResult(response);
            
        }
        public async Task<IEnumerable<GetCustomerNameCode>> GetCustomerNameCode(GetReportMarketingRateHistory getReportMarketingRateHistory)
        {
          
            // The two literal arguments 0 and 1 sit in fixed positions of the provider call. Only
            // the other five values come from the request.
            DataTable dt = _CustomerDataProvider.GetCustomerNameOrCode(getReportMarketingRateHistory.entityId, getReportMarketingRateHistory.plantId, getReportMarketingRateHistory.customerFlag, getReportMarketingRateHistory.codeOrName, 0, 1, getReportMarketingRateHistory.CustomerId);
            List<GetCustomerNameCode> response = dt.ToList<GetCustomerNameCode>();
            return await Task.FromResult(response);

        }
        public async Task<IEnumerable<GetCustomerNameCode>> GetPendingInvoiceSupplier(GetReportMarketingRateHistory getReportMarketingRateHistory)
        {
           
            // Only entityId from the request is used; the returned rows are mapped onto the same
            // GetCustomerNameCode shape as the name/code lookup.
            DataTable dt = _CustomerDataProvider.GetPendingInvoiceSupplier(getReportMarketingRateHistory.entityId);
            List<GetCustomerNameCode> response = dt.ToList<GetCustomerNameCode>();
            return await Task.FromResult(response);

        }

        /// <summary>
        /// Trims the name before lookup, so " Acme " and "Acme" resolve the same way. A null name
        /// throws on Trim. The int id is widened to long for the return type.
        /// </summary>
        public async Task<long> ValidateEntityName(string entityName)
        {
            // InsertCustomers treats a result of 0 from this same provider method as "entity not
            // found".
            int entityId = _CustomerDataProvider.ValidateEntityName(entityName.Trim());
            return await Task.FromResult(entityId);
        }

        /// <summary>
        /// Returns an empty list, not null, in four cases: flagType is null or empty, the DataSet
        /// is null, it has fewer than four tables, or flagType is neither "C" nor "S". The
        /// comparison is case-sensitive, so "c" gives an empty list. Tables are read by position:
        /// master, address, contact, bank.
        /// </summary>
        public async Task<IEnumerable<Object>> GetCustomers(long entityId, string flagType)
        {
            if (String.IsNullOrEmpty(flagType)) return new List<Object>();

            DataSet ds = _CustomerDataProvider.GetCustomers(entityId, flagType);
            if (ds == null || ds.Tables.Count < 4) return new List<Object>();

            #region CUSTOMER
            if (flagType == "C")
            {
                // The ?? fallback only guards the master list. The three child lists are used as
                // returned by DataTableToList.
                List<VMCustomerMaster> vmCustomers = ds.Tables[0].DataTableToList<VMCustomerMaster>() ?? new List<VMCustomerMaster>();
                List<VMAddressDetail> addresses = ds.Tables[1].DataTableToList<VMAddressDetail>();
                List<VMContactDetail> contacts = ds.Tables[2].DataTableToList<VMContactDetail>();
                List<VMBankDetail> banks = ds.Tables[3].DataTableToList<VMBankDetail>();

                // Each child list is filtered once per customer. A customer with CustomerId 7 and
                // two address rows carrying CustomerId 7 gets exactly those two, and rows with no
                // matching master are dropped.
                foreach (var cust in vmCustomers)
                {
                    cust.VMAddressDetails = addresses.Where(x => x.CustomerId == cust.CustomerId).ToList();
                    cust.VMContactDetails = contacts.Where(x => x.CustomerId == cust.CustomerId).ToList();
                    cust.VMBankDetails = banks.Where(x => x.CustomerId == cust.CustomerId).ToList();
                }
                // Cast<Object> lets the customer and supplier branches share the
                // IEnumerable<Object> return type.
                return await Task.FromResult(vmCustomers.Cast<Object>());
            }
            #endregion CUSTOMER

            #region SUPPLIER
            if (flagType == "S")
            {
                // Same four-table layout as the customer branch, but children are matched on
                // SupplierId and mapped to the supplier detail types.
                List<VMSupplierMaster> vmSuppliers = ds.Tables[0].DataTableToList<VMSupplierMaster>() ?? new List<VMSupplierMaster>();
                List<SupplierAddressDetail> addresses = ds.Tables[1].DataTableToList<SupplierAddressDetail>();
                List<SupplierContactDetail> contacts = ds.Tables[2].DataTableToList<SupplierContactDetail>();
                List<SupplierBankDetail> banks = ds.Tables[3].DataTableToList<SupplierBankDetail>();

                foreach (var sup in vmSuppliers)
                {
                    sup.VMAddressDetails = addresses.Where(x => x.SupplierId == sup.SupplierId).ToList();
                    sup.VMContactDetails = contacts.Where(x => x.SupplierId == sup.SupplierId).ToList();
                    sup.VMBankDetails = banks.Where(x => x.SupplierId == sup.SupplierId).ToList();
                }
                return await Task.FromResult(vmSuppliers.Cast<Object>());
            }
            #endregion SUPPLIER

            return new List<Object>();
        }

        /// <summary>
        /// Unlike GetAllCustomers, the user id here comes from the request object rather than a
        /// separate argument.
        /// </summary>
        public async Task<IEnumerable<CustomerMaster>> GetAllDispatchCustomers(GetCustomerDetail getCustomerDetail)
        {
            DataTable dt = _CustomerDataProvider.GetAllDispatchCustomers(getCustomerDetail.UserId, getCustomerDetail.EntityID, getCustomerDetail.PlantId);
            List<CustomerMaster> response = dt.ToList<CustomerMaster>();
            return await Task.FromResult(response);
            
        }

        /// <summary>
        /// Takes no entity or plant filter; only the user id and the print flag reach the provider.
        /// </summary>
        public async Task<IEnumerable<CustomerMaster>> GetCustomersName(int userId, int printCustomerCode)
        {
            
            DataTable dt = _CustomerDataProvider.GetCustomersName(userId, printCustomerCode);
            List<CustomerMaster> response = dt.ToList<CustomerMaster>();
            return await Task.FromResult(response);

        }

        /// <summary>
        /// Validates every record on its own and collects its errors with its 1-based position.
        /// Only records with no errors are added to the master table, and all accepted records go
        /// to the database in one bulk call. A bad record never stops the others from being checked
        /// or inserted. The response holds the bulk result message plus every validation error.
        /// </summary>
        public async Task<ResponseVM> InsertCustomers(List<InsertCustomer> customers, string flagType)
        {
            // One row per accepted customer. The last three string columns carry that customer's
            // address, contact and bank rows serialized as XML text.
            DataTable dtCustomerMaster = new DataTable();
            DataColumn EntityId = new DataColumn();
            EntityId.ColumnName = "EntityId";
            EntityId.DataType = typeof(int);
            dtCustomerMaster.Columns.Add(EntityId);

            DataColumn PlantId = new DataColumn();
            PlantId.ColumnName = "PlantId";
            PlantId.DataType = typeof(int);
            dtCustomerMaster.Columns.Add(PlantId);

            DataColumn CustomerFlag = new DataColumn();
            CustomerFlag.ColumnName = "CustomerFlag";
            CustomerFlag.DataType = typeof(string);
            dtCustomerMaster.Columns.Add(CustomerFlag);

            DataColumn CustomerName = new DataColumn();
            CustomerName.ColumnName = "CustomerName";
            CustomerName.DataType = typeof(string);
            dtCustomerMaster.Columns.Add(CustomerName);

            DataColumn CustomerType = new DataColumn();
            CustomerType.ColumnName = "CustomerTypeName";
            CustomerType.DataType = typeof(string);
            dtCustomerMaster.Columns.Add(CustomerType);

            DataColumn CustomerCategory = new DataColumn();
            CustomerCategory.ColumnName = "CustomerCategoryName";
            CustomerCategory.DataType = typeof(string);
            dtCustomerMaster.Columns.Add(CustomerCategory);

            DataColumn CustomerGroup = new DataColumn();
            CustomerGroup.ColumnName = "CustomerGroupName";
            CustomerGroup.DataType = typeof(string);
            dtCustomerMaster.Columns.Add(CustomerGroup);

            DataColumn VendorCode = new DataColumn();
            VendorCode.ColumnName = "VendorCode";
            VendorCode.DataType = typeof(string);
            dtCustomerMaster.Columns.Add(VendorCode);

            DataColumn CustomerCode = new DataColumn();
            CustomerCode.ColumnName = "CustomerCode";
            CustomerCode.DataType = typeof(string);
            dtCustomerMaster.Columns.Add(CustomerCode);

            DataColumn PAN = new DataColumn();
            PAN.ColumnName = "PAN";
            PAN.DataType = typeof(string);
            dtCustomerMaster.Columns.Add(PAN);

            DataColumn GST = new DataColumn();
            GST.ColumnName = "GST";
            GST.DataType = typeof(string);
            dtCustomerMaster.Columns.Add(GST);


            // Declared as a string column, so the value assigned later is stored in its string
            // form.
            DataColumn PaymentTermsInDays = new DataColumn();
            PaymentTermsInDays.ColumnName = "PaymentTermsInDays";
            PaymentTermsInDays.DataType = typeof(string);
            dtCustomerMaster.Columns.Add(PaymentTermsInDays);

            DataColumn Address_Details = new DataColumn();
            Address_Details.ColumnName = "Address_Details";
            Address_Details.DataType = typeof(string);
            dtCustomerMaster.Columns.Add(Address_Details);

            DataColumn Contact_Details = new DataColumn();
            Contact_Details.ColumnName = "Contact_Details";
            Contact_Details.DataType = typeof(string);
            dtCustomerMaster.Columns.Add(Contact_Details);

            DataColumn Bank_Details = new DataColumn();
            Bank_Details.ColumnName = "Bank_Details";
            Bank_Details.DataType = typeof(string);
            dtCustomerMaster.Columns.Add(Bank_Details);

            // Independent Table
            DataTable dt_Contact = new DataTable();
            // Untyped columns default to string. ContactId is never set below, so it stays null in
            // every contact row.
            dt_Contact.Columns.Add(_PersonName);
            dt_Contact.Columns.Add(_Department);
            dt_Contact.Columns.Add(_Designation);
            dt_Contact.Columns.Add(_Email);
            dt_Contact.Columns.Add(_ContactNo);
            dt_Contact.Columns.Add(_ContactId);

            // Independent Table
            DataTable dt_Bank = new DataTable();
            // Only BankName, BranchName, ACCNo, IFSCNo, MICRNo and CityId are filled below.
            // StateId, CountryId, City, State and CountryName stay null.
            dt_Bank.Columns.Add(_BankName);
            dt_Bank.Columns.Add(_BranchName);
            dt_Bank.Columns.Add(_ACCNo);
            dt_Bank.Columns.Add(_IFSCNo);
            dt_Bank.Columns.Add(_MICRNo);
            dt_Bank.Columns.Add(_CityId);
            dt_Bank.Columns.Add(_StateId);
            dt_Bank.Columns.Add(_CountryId);
            dt_Bank.Columns.Add(_City);
            dt_Bank.Columns.Add(_State);
            dt_Bank.Columns.Add(_CountryName);

            // Independent Table
            DataTable dt_Address = new DataTable();
            // AddressNameId and LocationId are never filled below, so only street, area, city id,
            // pincode and the two flags carry data.
            dt_Address.Columns.Add(_Street);
            dt_Address.Columns.Add(_Area);
            dt_Address.Columns.Add(_CityId);
            dt_Address.Columns.Add(_Pincode);
            dt_Address.Columns.Add(_AddressNameId);
            dt_Address.Columns.Add(_LocationId);
            dt_Address.Columns.Add(_IsBilling);
            dt_Address.Columns.Add(_IsShipping);

            // responseVM gathers errors across all customers. errorRecords is only a per-customer
            // scratch list.
            ResponseVM responseVM = new ResponseVM();
            List<ErrorRecord> errorRecords = new List<ErrorRecord>();
            // 1-based position of the current input record, stamped onto its errors. The third
            // customer in the list reports IndexNo 3.
            int i = 0;
            // One timestamp taken before the loop is shared by every error record produced in this
            // call.
            DateTime date = DateTime.Now;

            foreach (InsertCustomer cust in customers)
            {
                ++i;
                // A fresh list per customer keeps the later stamping from giving an earlier
                // customer's errors this customer's index and name.
                errorRecords = new List<ErrorRecord>();

                #region VALIDATONS
                // These stay 0 when a name is missing or unknown. A row is only built when there
                // are no errors, so 0 never reaches the master table.
                int entityId = 0;
                int plantId = 0;

                if (String.IsNullOrEmpty(cust.CompanyName))
                {
                    errorRecords.Add(new ErrorRecord { FieldName = "CompanyName", Message = "Company Name can't be null or empty" });
                }
                else
                {
                    // The lookup uses the trimmed name; the error message echoes the untrimmed
                    // input.
                    entityId = _CustomerDataProvider.ValidateEntityName(cust.CompanyName.Trim());
                    if (entityId == 0)
                    {
                        errorRecords.Add(new ErrorRecord { FieldName = "CompanyName", Message = "Company Name: " + cust.CompanyName + " does not exists" });
                    }
                }

                if (String.IsNullOrEmpty(cust.PlantName))
                {
                    errorRecords.Add(new ErrorRecord { FieldName = "PlantName", Message = "Plant Name can't be null or empty" });
                }
                else
                {
                    // The plant is looked up by name alone; the entity id found above is not
                    // passed in.
                    plantId = _CustomerDataProvider.ValidatePlantName(cust.PlantName.Trim());
                    if (plantId == 0)
                    {
                        errorRecords.Add(new ErrorRecord { FieldName = "PlantName", Message = "Plant Name: " + cust.PlantName + " does not exists" });
                    }
                }

                if (String.IsNullOrEmpty(cust.CustomerName))
                {
                    errorRecords.Add(new ErrorRecord { FieldName = "CustomerName", Message = "Customer Name can't be null or empty" });
                }
                else
                {
                    // Checks only customers already accepted earlier in this batch, not the
                    // database. The test is case-sensitive and compares the untrimmed input with
                    // trimmed stored names. After "Acme" is accepted, a second "Acme" is rejected
                    // but " Acme " passes. A first "Acme" that failed validation never reaches the
                    // table, so it does not block a later one.
                    bool IsDuplicateCustName = dtCustomerMaster.AsEnumerable().Any(x => x.Field<String>("CustomerName") == cust.CustomerName);
                    if (IsDuplicateCustName)
                    {
                        errorRecords.Add(new ErrorRecord { FieldName = "CustomerName", Message = "Customer Name can't be duplicate" });
                    }
                }

                if (String.IsNullOrEmpty(cust.CustomerType))
                {
                    errorRecords.Add(new ErrorRecord { FieldName = "CustomerType", Message = "Customer Type can't be null or empty" });
                }
                if (String.IsNullOrEmpty(cust.CustomerCategory))
                {
                    errorRecords.Add(new ErrorRecord { FieldName = "CustomerCategory", Message = "Customer Category can't be null or empty" });
                }

                // PAN is optional, but when present its trimmed length must be exactly 10. Only
                // the length is checked, so "ABCDE1234F" passes and a 9-character value fails.
                if (!String.IsNullOrEmpty(cust.PANNo) && cust.PANNo.Trim().Length != 10)
                {
                    errorRecords.Add(new ErrorRecord { FieldName = "PanNo", Message = "PAN number not valid, it must be of 10 digit" });
                }
                #endregion VALIDATONS

                // The three child tables are reused for every customer. Clearing them here keeps
                // one customer's rows out of the next customer's XML.
                if (dt_Address.Rows.Count > 0) dt_Address.Rows.Clear();
                if (dt_Contact.Rows.Count > 0) dt_Contact.Rows.Clear();
                if (dt_Bank.Rows.Count > 0) dt_Bank.Rows.Clear();

                #region ADDRESS_DETAILS
                // The first invalid address adds its errors and breaks out, so later addresses of
                // that customer are not checked. The customer is rejected anyway because
                // errorRecords is no longer empty.
                if (cust.AddressDetails != null && cust.AddressDetails.Count > 0)
                {
                    foreach (AddressDetail address in cust.AddressDetails)
                    {
                        bool hasError = false;
                        // Either Street or Area is enough; only both missing is an error.
                        if (String.IsNullOrEmpty(address.Street) && String.IsNullOrEmpty(address.Area))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "AddressDetail.Street & Area", Message = "Address can't be null or empty" });
                            hasError = true;
                        }
                        // A pincode of 0 or below counts as absent and is stored as DBNull. A
                        // positive one must have exactly six digits: 560001 passes, 56001 fails.
                        if (address.Pincode > 0 && address.Pincode.ToString().Length != 6)
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "AddressDetail.Pincode", Message = "Pincode is not valid, it must be of 6 digit" });
                            hasError = true;
                        }

                        // A city is required for every address. A missing name yields 0 without a
                        // lookup and gets the same error as an unknown name.
                        int cityId = String.IsNullOrEmpty(address.CityName) ? 0 : _CustomerDataProvider.ValidateCity(address.CityName.Trim());
                        if (cityId == 0)
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "AddressDetail.CityName", Message = "CityName is not valid" });
                            hasError = true;
                        }

                        if (hasError)
                        {
                            break;
                        }

                        // Optional text fields become DBNull when empty, so WriteXml leaves those
                        // elements out of the address XML.
                        DataRow dr = dt_Address.NewRow();
                        if (!String.IsNullOrEmpty(address.Street)) dr[_Street] = address.Street.Trim(); else dr[_Street] = DBNull.Value;
                        if (!String.IsNullOrEmpty(address.Area)) dr[_Area] = address.Area.Trim(); else dr[_Area] = DBNull.Value;
                        dr[_CityId] = cityId;
                        if (address.Pincode > 0) dr[_Pincode] = address.Pincode; else dr[_Pincode] = DBNull.Value;
                        // The billing and shipping flags are copied as given; nothing checks how
                        // many addresses claim to be the default.
                        dr[_IsBilling] = address.IsDefaultBilling;
                        dr[_IsShipping] = address.IsDefaultShipping;
                        dt_Address.Rows.Add(dr);
                    }
                }
                #endregion ADDRESS_DETAILS

                #region CONTACTS
                if (cust.ContactDetails != null && cust.ContactDetails.Count > 0)
                {
                    foreach (ContactDetail contact in cust.ContactDetails)
                    {

                        // PersonName is the only required contact field. The first contact without
                        // one ends the contact loop.
                        if (String.IsNullOrEmpty(contact.PersonName))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "ContactDetail.PersonName", Message = "PersonName can't be null or empty" });
                            break;
                        }

                        DataRow dr = dt_Contact.NewRow();
                        dr[_PersonName] = contact.PersonName.Trim();
                        if (!String.IsNullOrEmpty(contact.Department)) dr[_Department] = contact.Department.Trim(); else dr[_Department] = DBNull.Value;
                        if (!String.IsNullOrEmpty(contact.Designation)) dr[_Designation] = contact.Designation.Trim(); else dr[_Designation] = DBNull.Value;
                        if (!String.IsNullOrEmpty(contact.Email)) dr[_Email] = contact.Email.Trim(); else dr[_Email] = DBNull.Value;
                        if (!String.IsNullOrEmpty(contact.ContactNo)) dr[_ContactNo] = contact.ContactNo.Trim(); else dr[_ContactNo] = DBNull.Value;
                        dt_Contact.Rows.Add(dr);
                    }
                }
                #endregion CONTACTS

                #region BANK_DETAILS
                // Unlike contacts, every missing field of one bank entry is reported before the
                // loop breaks. A bank entry with no name and no account number yields two errors.
                if (cust.BankDetails != null && cust.BankDetails.Count > 0)
                {
                    foreach (BankDetail bank in cust.BankDetails)
                    {
                        bool hasError = false;
                        if (String.IsNullOrEmpty(bank.BankName))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "BankDetail.BankName", Message = "BankName can't be null or empty" });
                            hasError = true;
                        }
                        if (String.IsNullOrEmpty(bank.AccNo))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "BankDetail.AccNo", Message = "AccNo can't be null or empty" });
                            hasError = true;
                        }
                        if (String.IsNullOrEmpty(bank.IFSCCode))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "BankDetail.IFSCCode", Message = "IFSCCode can't be null or empty" });
                            hasError = true;
                        }

                        if (String.IsNullOrEmpty(bank.BranchName))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "BankDetail.BranchName", Message = "BranchName can't be null or empty" });
                            hasError = true;
                        }

                        // Same city rule as addresses: a missing or unknown city name gives id 0
                        // and an error.
                        int cityId = String.IsNullOrEmpty(bank.CityName) ? 0 : _CustomerDataProvider.ValidateCity(bank.CityName.Trim());
                        if (cityId == 0)
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "BankDetail.CityName", Message = "CityName is not valid" });
                            hasError = true;
                        }

                        if (hasError)
                        {
                            break;
                        }

                        // The four required fields were checked non-empty above, so Trim gets
                        // non-null strings. MICR is the only optional bank field.
                        DataRow dr = dt_Bank.NewRow();
                        dr[_BankName] = bank.BankName.Trim();
                        dr[_ACCNo] = bank.AccNo.Trim();
                        dr[_CityId] = cityId;
                        dr[_IFSCNo] = bank.IFSCCode.Trim();
                        dr[_BranchName] = bank.BranchName.Trim();
                        if (!String.IsNullOrEmpty(bank.MICRCode)) dr[_MICRNo] = bank.MICRCode.Trim(); else dr[_MICRNo] = DBNull.Value;
                        dt_Bank.Rows.Add(dr);
                    }
                }
                #endregion BANK_DETAILS

                // Select runs a lambda that changes each ErrorRecord in place, and ToList forces
                // it to run. Every error gets the index, the customer name ("" when null) and the
                // shared date before being appended.
                if (errorRecords.Count > 0)
                {
                    errorRecords = errorRecords.Select(x => { x.IndexNo = i; x.CustName = cust.CustomerName ?? ""; x.Date = date; return x; }).ToList();
                    responseVM.ErrorRecords.AddRange(errorRecords);
                }
                else
                {
                    // Insert in Table
                    DataRow row = dtCustomerMaster.NewRow();
                    // Both ids are non-zero here, because a zero id would have added an error and
                    // sent this customer to the branch above.
                    row["EntityId"] = entityId;
                    row["PlantId"] = plantId;
                    row["CustomerFlag"] = flagType;
                    // CustomerName, CustomerType and CustomerCategory were checked non-empty
                    // above, so these Trim calls get non-null strings.
                    row["CustomerName"] = cust.CustomerName.Trim();
                    row["CustomerTypeName"] = cust.CustomerType.Trim();
                    row["CustomerCategoryName"] = cust.CustomerCategory.Trim();
                    if (!String.IsNullOrEmpty(cust.CustomerGroup)) row["CustomerGroupName"] = cust.CustomerGroup.Trim(); else row["CustomerGroupName"] = DBNull.Value;
                    if (!String.IsNullOrEmpty(cust.VendorCode)) row["VendorCode"] = cust.VendorCode.Trim(); else row["VendorCode"] = DBNull.Value;
                    if (!String.IsNullOrEmpty(cust.CustomerCode)) row["CustomerCode"] = cust.CustomerCode.Trim(); else row["CustomerCode"] = DBNull.Value;
                    if (!String.IsNullOrEmpty(cust.PANNo)) row["PAN"] = cust.PANNo.Trim(); else row["PAN"] = DBNull.Value;
                    if (!String.IsNullOrEmpty(cust.GSTNo)) row["GST"] = cust.GSTNo.Trim(); else row["GST"] = DBNull.Value;
                    row["PaymentTermsInDays"] = cust.PaymentTermsInDays;

                    String XML_Address = "";
                    String XML_Contact = "";
                    String XML_Bank = "";

                    // DataTable.WriteXml throws when the table has no TableName, so each table is
                    // named before writing. The names match the master columns that receive the
                    // XML. A child table with no rows still yields a document holding just the
                    // root element.
                    using (System.IO.StringWriter sw = new System.IO.StringWriter())
                    {
                        dt_Address.TableName = "Address_Details";
                        dt_Address.WriteXml(sw);
                        XML_Address = sw.ToString();
                    }
                    using (System.IO.StringWriter sw = new System.IO.StringWriter())
                    {
                        dt_Contact.TableName = "Contact_Details";
                        dt_Contact.WriteXml(sw);
                        XML_Contact = sw.ToString();
                    }
                    using (System.IO.StringWriter sw = new System.IO.StringWriter())
                    {
                        dt_Bank.TableName = "Bank_Details";
                        dt_Bank.WriteXml(sw);
                        XML_Bank = sw.ToString();
                    }

                    // The XML strings are copied into the row, so clearing the child tables for
                    // the next customer does not touch this row.
                    row["Address_Details"] = XML_Address;
                    row["Contact_Details"] = XML_Contact;
                    row["Bank_Details"] = XML_Bank;

                    dtCustomerMaster.Rows.Add(row);
                }
            }
            // Stays an empty table when every record failed validation. In that case no provider
            // call is made and the result check below is skipped.
            DataTable dtResult = new DataTable();
            int recordToInsert = dtCustomerMaster.Rows.Count;
            if (recordToInsert > 0)
                dtResult = await _CustomerDataProvider.BulkInsertCustomerSupplier(dtCustomerMaster).ConfigureAwait(false);

            // When No BulkInsert Done Because of Error.
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                // Only the first result row is read. With 5 inputs of which 2 failed validation,
                // IsSuccess 1 gives "3 Data Inserted Successfully!" while ErrorRecords still holds
                // the two failures' errors.
                DataRow dataRow = dtResult.Rows[0];
                if (dtResult.Columns.Contains("IsSuccess") == true && Convert.ToInt32(dataRow["IsSuccess"]) == 1)
                {
                    responseVM.Data.Message = String.Format("{0} Data Inserted Successfully!", recordToInsert);
                }
                else if (dtResult.Columns.Contains("ErrorMessage") == true)
                {
                    // When the ErrorMessage column exists but is empty, nothing is added, and the
                    // response ends with neither a message nor a database error.
                    string errorMessage = Convert.ToString(dataRow["ErrorMessage"]);
                    if (!String.IsNullOrEmpty(errorMessage))
                    {
                        // The database message is added to the collected validation errors.
                        responseVM.ErrorRecords.Add(new ErrorRecord { FieldName = "", Message = "Database Error : " + errorMessage });
                    }
                    
                }
                else
                {
                    // Reached when the result has neither an IsSuccess of 1 nor an ErrorMessage
                    // column.
                    responseVM.ErrorRecords.Add(new ErrorRecord { FieldName = "", Message = "oops! Database operation was not successful." });
                }

            }

            // The count is of error records, not failed customers. One customer with two field
            // errors and no insert gives "2 errors found". A success message, if set, is kept.
            if (responseVM.ErrorRecords.Count > 0)
            {
                if (String.IsNullOrEmpty(responseVM.Data.Message))
                    responseVM.Data.Message = String.Format("{0} errors found", responseVM.ErrorRecords.Count);

                // Logs the full accumulated list, including errors from customers whose siblings
                // were inserted.
                GenerateErrorLog(responseVM.ErrorRecords);
            }

            return responseVM;
        }

        public async Task<IEnumerable<WebuserMaster>> GetWebUser(GetWebUserDetail getWebUserDetail)
        {
            // Looks up by the request's UserID and partyid and maps the rows to WebuserMaster.
            DataTable dt = _CustomerDataProvider.GetWebUser(getWebUserDetail.UserID, getWebUserDetail.partyid);
            List<WebuserMaster> response = dt.ToList<WebuserMaster>();
            return await Task.FromResult(response);
            
        }

        public async Task<int> Save_UpdateWebUser(WebuserMaster webum)
        {
            // Any positive count from the provider becomes 1 and anything else becomes 0. Callers
            // see only success or failure, not how many rows changed.
            int dt = _CustomerDataProvider.Save_UpdateWebUser(webum.UserID, webum.CustomerId, webum.WebUserName, webum.WebPassword);
            long result = await Task.FromResult(dt);
            return result > 0 ? 1 : 0;
        }
        public async Task<int> BlockUnBlockWebUser(WebuserMaster webum)
        {
            // Sends the same four fields as the save call and applies the same rule: positive
            // means 1, otherwise 0.
            int dt = _CustomerDataProvider.BlockUnBlockWebUser(webum.UserID, webum.CustomerId, webum.WebUserName, webum.WebPassword);
            long result = await Task.FromResult(dt);
            return result > 0 ? 1 : 0;
        }

        /// <summary>
        /// Turns each WebReportUsers item into one typed row, with no validation, and saves all
        /// rows in one provider call. The result is read like InsertCustomers' bulk result.
        /// </summary>
        public async Task<ResponseVM> Save_AccessReportList(List<WebReportUsers> webReportUsers)
        {
            DataTable dtReportList = new DataTable();
            DataColumn ReportID = new DataColumn();
            ReportID.ColumnName = "ReportID";
            ReportID.DataType = typeof(int);
            dtReportList.Columns.Add(ReportID);

            DataColumn UserID = new DataColumn();
            UserID.ColumnName = "UserID";
            UserID.DataType = typeof(int);
            dtReportList.Columns.Add(UserID);

            DataColumn CanView = new DataColumn();
            CanView.ColumnName = "CanView";
            CanView.DataType = typeof(bool);
            dtReportList.Columns.Add(CanView);

            ResponseVM responseVM = new ResponseVM();
            List<ErrorRecord> errorRecords = new List<ErrorRecord>();
            

            // An empty input list leaves the table without rows, so no provider call is made and
            // the response carries no message and no errors.
            foreach (WebReportUsers wru in webReportUsers)
            {
                DataRow dr = dtReportList.NewRow();
                dr["ReportID"] = wru.ReportID;
                dr["UserID"] = wru.UserID;
                dr["CanView"] = wru.CanView;
                dtReportList.Rows.Add(dr);
            }
            DataTable dtResult = new DataTable();
            if (dtReportList.Rows.Count > 0)
                dtResult = await _CustomerDataProvider.Save_AccessReportList(dtReportList).ConfigureAwait(false);

            // When No BulkInsert Done Because of Error.
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                DataRow dataRow = dtResult.Rows[0];
                if (dtResult.Columns.Contains("IsSuccess") == true && Convert.ToInt32(dataRow["IsSuccess"]) == 1)
                {
                    // A fixed success text; unlike the customer insert, it carries no row count.
                    responseVM.Data.Message = "Data Saved SuccessFully";
                }
                else if (dtResult.Columns.Contains("ErrorMessage") == true)
                {
                    string errorMessage = Convert.ToString(dataRow["ErrorMessage"]);
                    if (!String.IsNullOrEmpty(errorMessage))
                    {
                        // This method assigns a one-item list to ErrorRecords instead of
                        // appending. No earlier errors exist here, so the result is the same as
                        // appending.
                        errorRecords.Add(new ErrorRecord { FieldName = "", Message = "Database Error : " + errorMessage });
                        responseVM.ErrorRecords = errorRecords;
                    }
                    
                }
                else
                {
                    errorRecords.Add(new ErrorRecord { FieldName = "", Message = "oops! Database operation was not successful." });
                    responseVM.ErrorRecords = errorRecords;
                }

            }

            // At most one error can be present here, so the fallback message reads "1 errors
            // found".
            if (responseVM.ErrorRecords.Count > 0)
            {
                if (String.IsNullOrEmpty(responseVM.Data.Message))
                    responseVM.Data.Message = String.Format("{0} errors found", responseVM.ErrorRecords.Count);

                GenerateErrorLog(responseVM.ErrorRecords);
            }

            return responseVM;
        }
        public async Task<IEnumerable<SetCustomerGroupDetails>> GetCustomerGroupDetails(GetCustomerwiseCastingwiseStockBreakup getCustomerwiseCastingwiseStockBreakup)
        {

            // Only entityId from the request is sent to the provider.
            DataTable dt = _CustomerDataProvider.GetCustomerGroupDetails(getCustomerwiseCastingwiseStockBreakup.entityId);
            List<SetCustomerGroupDetails> response = dt.ToList<SetCustomerGroupDetails>();
            return await Task.FromResult(response);

        }
        public async Task<IEnumerable<SetCustomerCodeActive>> GetCustomerCodeActive(GetCustomerCodeActive getCustomerCodeActive)
        {
            // All six filter fields from the request are passed through to the provider unchanged.
            DataTable dt = _CustomerDataProvider.GetCustomerCodeActive(getCustomerCodeActive.userId, getCustomerCodeActive.entityId, getCustomerCodeActive.plantId, getCustomerCodeActive.customerFlag, getCustomerCodeActive.isPrintCustomerCode, getCustomerCodeActive.ifActive);
            List<SetCustomerCodeActive> response = dt.ToList<SetCustomerCodeActive>();
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<Dictionary<string, Object>>> GetPendingReportSupplier(GetPendingReportSupplier getPendingReportSupplier)
        {
            // Only the request's active field is used. Rows come back as dictionaries from
            // GlobleFunctionsHelper, so the shape follows whatever columns the provider returns.
            DataTable dt = _CustomerDataProvider.GetPendingReportSupplier(getPendingReportSupplier.active);
            List<Dictionary<string, Object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }


        public async Task<IEnumerable<Dictionary<string, Object>>> GetPendingReportISSueNo()
        {
            // Takes no filter at all and returns the provider's rows as dictionaries in the same
            // way.
            DataTable dt = _CustomerDataProvider.GetPendingReportISSueNo();
            List<Dictionary<string, Object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }



        public async Task<IEnumerable<SetCustomerNameForRateContract>> GetCustomerNameForRateContract(GetCustomerNameForRateContract getCustomerNameForRateContract)
        {
            // The flag, entity and page type pass straight through; ToList maps the rows to
            // SetCustomerNameForRateContract.
            DataTable dt = _CustomerDataProvider.GetCustomerNameForRateContract(getCustomerNameForRateContract.customerFlag, getCustomerNameForRateContract.entityId, getCustomerNameForRateContract.pageType);
            List<SetCustomerNameForRateContract> response = dt.ToList<SetCustomerNameForRateContract>();
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<SetCustomerCode>> GetCustomerCode()
        {
            // No arguments are passed, so the result does not depend on the caller.
            DataTable dt = _CustomerDataProvider.GetCustomerCode();
            List<SetCustomerCode> response = dt.ToList<SetCustomerCode>();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Object>> GetCustomerTypeDetails(GetCustomerCodeActive getCustomerCodeActive)
        {
            // The list of dictionaries fits the IEnumerable<Object> return type through interface
            // covariance.
            DataTable dt = _CustomerDataProvider.GetCustomerTypeDetails(getCustomerCodeActive.entityId);
            List<Dictionary<string, Object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Object>> GetCustomerCategoryDetails(GetCustomerCodeActive getCustomerCodeActive)
        {
            // Same shape as the type lookup: keyed only by entityId and returned as untyped
            // dictionaries.
            DataTable dt = _CustomerDataProvider.GetCustomerCategoryDetails(getCustomerCodeActive.entityId);
            List<Dictionary<string, Object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

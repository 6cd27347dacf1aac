/*
 * Validates incoming supplier records and GRN entries and passes the accepted ones to the database
 * through the injected data providers. InsertSuppliers checks each supplier and its address,
 * contact and bank lists, turns the child lists into XML strings, gathers the valid suppliers into
 * one DataTable and sends them in a single BulkInsertCustomerSupplier call, while invalid
 * suppliers only produce error records. InsertGRNs resolves the company and plant codes once and
 * rejects the whole request if any GRN number and item code pair already exists. It then resolves
 * supplier, item and unit for each GRN and inserts the GRNs one at a time, so some can succeed
 * while others fail. Both methods report through a response holding a message and an error list,
 * and InsertGRNs writes an API log entry before each of its returns.
 */
using AutoMapper;
using DAL;
using synoNor.Servicie.Interface;
using System;
using System.IO;
using System.Data;
using System.Linq;
using DAL.Models;
using synoNor.Common;
using synoNor.Common.Models;
using System.Threading.Tasks;
using synoNor.Common.Models.Request;
using synoNor.Models;
using System.Collections.Generic;
using DAL.Models.Request;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Holds no per-request state of its own: every table, list and counter is local to the method
    /// call, and the providers are only used through their lookup and insert calls.
    /// </summary>
    public class SupplierServiceAsync : ServiceBase, ISupplierServiceAsync
    {
        /// <summary>
        /// Used by both methods for name and code lookups, city validation, the bulk supplier
        /// insert, GRN inserts and API logging.
        /// </summary>
        private CustomerDataProvider _CustomerDataProvider;
        /// <summary>
        /// Used only by InsertGRNs, to fetch the unit-of-measure list.
        /// </summary>
        private readonly PurchaseItemMasterDataProvider _PurchaseItemMasterDataProvider;
        /// <summary>
        /// Used only by InsertGRNs, to fetch the purchase item list that item codes are matched
        /// against.
        /// </summary>
        private readonly ItemDataProvider _ItemDataProvider;

        /// <summary>
        /// Column names for the child DataTables, shared between the table definitions and the row
        /// indexers so each name is spelled once; _CityId is used by both the bank and the address
        /// table.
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

        /// <summary>
        /// The providers are stored as given, and the mapper goes to ServiceBase.
        /// </summary>
        public SupplierServiceAsync(IMapper mapper,
            CustomerDataProvider customerDataProvider,
            PurchaseItemMasterDataProvider purchaseItemMasterDataProvider,
            ItemDataProvider itemDataProvider) : base(mapper)
        {
            _CustomerDataProvider = customerDataProvider;
            _PurchaseItemMasterDataProvider = purchaseItemMasterDataProvider;
            _ItemDataProvider = itemDataProvider;
        }

        /// <summary>
        /// Builds one master row per supplier that passes every check, with its addresses, contacts
        /// and banks embedded as XML strings. All suppliers that pass are inserted in one call at
        /// the end, so a supplier with errors never blocks the others from being inserted. Errors
        /// are tagged with the supplier's 1-based position in the input, its name and one shared
        /// timestamp. flagType is written unchanged into each row's CustomerFlag column.
        /// </summary>
        public async Task<ResponseVM> InsertSuppliers(List<InsertSupplier> suppliers, string flagType)
        {
            //Intialize the Table for TVP
            DataTable dtCustomerMaster = new DataTable();
            // The columns are added in a fixed order with explicit types. A DataTable passed as a
            // table-valued parameter is matched by column position, so this order and these types
            // form the layout that BulkInsertCustomerSupplier sends on.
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
            DataColumn PaymentTermsInDays = new DataColumn();
            PaymentTermsInDays.ColumnName = "PaymentTermsInDays";
            PaymentTermsInDays.DataType = typeof(string);
            dtCustomerMaster.Columns.Add(PaymentTermsInDays);
            // The three detail columns carry the XML text produced from dt_Address, dt_Contact and
            // dt_Bank, so each master row holds a supplier's full child data in one value.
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

            // Columns.Add with only a name creates string columns, so ids, pincodes and flags
            // written into the child tables become text in the XML.
            DataTable dt_Contact = new DataTable();
            dt_Contact.Columns.Add(_PersonName);
            dt_Contact.Columns.Add(_Department);
            dt_Contact.Columns.Add(_Designation);
            dt_Contact.Columns.Add(_Email);
            dt_Contact.Columns.Add(_ContactNo);
            dt_Contact.Columns.Add(_ContactId);


            DataTable dt_Bank = new DataTable();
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

            DataTable dt_Address = new DataTable();
            dt_Address.Columns.Add(_Street);
            dt_Address.Columns.Add(_Area);
            dt_Address.Columns.Add(_CityId);
            dt_Address.Columns.Add(_Pincode);
            dt_Address.Columns.Add(_AddressNameId);
            dt_Address.Columns.Add(_LocationId);
            dt_Address.Columns.Add(_IsBilling);
            dt_Address.Columns.Add(_IsShipping);

            // responseVM collects errors from all suppliers, while errorRecords is reset for each
            // one.
            ResponseVM responseVM = new ResponseVM();
            List<ErrorRecord> errorRecords = new List<ErrorRecord>();

            // i is raised at the top of each iteration, so the first supplier is 1; errors on the
            // third supplier get IndexNo 3.
            int i = 0;
            // Taken once before the loop, so every error from this call carries the same Date.
            var date = DateTime.Now;
            foreach (InsertSupplier cust in suppliers)
            {
                i++;
                // A fresh list is created for each supplier, so errors never carry over between
                // records.
                errorRecords = new List<ErrorRecord>();
                // These stay 0 when the company or plant is missing or unknown. That is harmless
                // because any such case adds an error, and the row is only built when there are no
                // errors.
                int entityId = 0;
                int plantId = 0;

                if (string.IsNullOrEmpty(cust.CompanyName))
                {
                    errorRecords.Add(new ErrorRecord { FieldName = "CompanyName", Message = "Company Name can't be null or empty" });
                }
                else
                {
                    // The lookup returns 0 for an unknown name, which is treated as the "does not
                    // exists" case.
                    entityId = _CustomerDataProvider.ValidateEntityName(cust.CompanyName.Trim());
                    if (entityId == 0)
                    {
                        errorRecords.Add(new ErrorRecord { FieldName = "CompanyName", Message = "Company Name: " + cust.CompanyName + " does not exists" });
                    }
                }

                if (string.IsNullOrEmpty(cust.PlantName))
                {
                    errorRecords.Add(new ErrorRecord { FieldName = "PlantName", Message = "Plant Name can't be null or empty" });
                }
                else
                {
                    plantId = _CustomerDataProvider.ValidatePlantName(cust.PlantName.Trim());
                    if (plantId == 0)
                    {
                        errorRecords.Add(new ErrorRecord { FieldName = "PlantName", Message = "Plant Name: " + cust.PlantName + " does not exists" });
                    }
                }

                if (string.IsNullOrEmpty(cust.SupplierName))
                {
                    errorRecords.Add(new ErrorRecord { FieldName = "SupplierName", Message = "Supplier Name can't be null or empty" });
                }
                else
                {
                    // Only suppliers already accepted earlier in this same call are in
                    // dtCustomerMaster, so a name is flagged only when an earlier valid supplier
                    // has the same exact, case-sensitive name; a repeat of a rejected supplier is
                    // not flagged.
                    bool IsDuplicateCustName = dtCustomerMaster.AsEnumerable().Any(x => x.Field<string>("CustomerName") == cust.SupplierName);
                    if (IsDuplicateCustName)
                    {
                        errorRecords.Add(new ErrorRecord { FieldName = "SupplierName", Message = "Supplier Name can't be duplicate" });
                    }
                }

                if (string.IsNullOrEmpty(cust.SupplierType))
                {
                    errorRecords.Add(new ErrorRecord { FieldName = "SupplierType", Message = "Supplier Type can't be null or empty" });
                }
                if (string.IsNullOrEmpty(cust.SupplierCategory))
                {
                    errorRecords.Add(new ErrorRecord { FieldName = "SupplierCategory", Message = "Supplier Category can't be null or empty" });
                }

                // PAN is optional: a null or empty value skips the length check, and any other
                // value must be exactly 10 characters after trimming, so 9 or 11 characters are
                // rejected.
                if (!string.IsNullOrEmpty(cust.PANNo) && cust.PANNo.Trim().Length != 10)
                {
                    errorRecords.Add(new ErrorRecord { FieldName = "PanNo", Message = "PAN number not valid, it must be of 10 digit" });
                }

                // The three child tables are reused across suppliers, so they are emptied here
                // before this supplier's rows are added; without this, earlier suppliers'
                // addresses, contacts and banks would be written into this supplier's XML.
                if (dt_Address.Rows.Count > 0)
                    dt_Address.Rows.Clear();

                if (dt_Contact.Rows.Count > 0)
                    dt_Contact.Rows.Clear();

                if (dt_Bank.Rows.Count > 0)
                    dt_Bank.Rows.Clear();

                //Validation and create the Address Table
                if (cust.AddressDetails != null && cust.AddressDetails.Count > 0)
                {
                    // Each address must pass every check before its row is added. The first
                    // failing address ends the loop, so later addresses of the same supplier are
                    // neither checked nor added.
                    foreach (AddressDetail address in cust.AddressDetails)
                    {
                        bool hasError = false;
                        // An address needs at least one of Street or Area; only when both are
                        // empty is it rejected.
                        if (string.IsNullOrEmpty(address.Street) && string.IsNullOrEmpty(address.Area))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "AddressDetail.Street & Area", Message = "Address can't be null or empty" });
                            hasError = true;
                        }
                        // Pincode is optional: 0 or a negative value skips the check and is stored
                        // as DBNull below. A positive value must have 6 digits, so 560001 passes
                        // and 12345 fails.
                        if (address.Pincode > 0 && address.Pincode.ToString().Length != 6)
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "AddressDetail.Pincode", Message = "Pincode is not valid, it must be of 6 digit" });
                            hasError = true;
                        }

                        // City is required: an empty name gives 0 without a lookup, and an unknown
                        // name also comes back as 0, and both are reported as invalid.
                        int cityId = string.IsNullOrEmpty(address.CityName) ? 0 : _CustomerDataProvider.ValidateCity(address.CityName.Trim());
                        if (cityId == 0)
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "AddressDetail.CityName", Message = "CityName is not valid" });
                            hasError = true;
                        }
                        // All checks for this address run before the break, so every problem with
                        // the failing address is reported together.
                        if (hasError)
                        {
                            break;
                        }

                        DataRow dr = dt_Address.NewRow();

                        if (!string.IsNullOrEmpty(address.Street))
                            dr[_Street] = address.Street.Trim();
                        else
                            dr[_Street] = DBNull.Value;

                        if (!string.IsNullOrEmpty(address.Area))
                            dr[_Area] = address.Area.Trim();
                        else
                            dr[_Area] = DBNull.Value;

                        // cityId is non-zero here because a zero id would have ended the loop
                        // above.
                        dr[_CityId] = cityId;
                        if (address.Pincode > 0)
                            dr[_Pincode] = address.Pincode;
                        else
                            dr[_Pincode] = DBNull.Value;

                        // The default-billing and default-shipping flags are stored as text in
                        // these string columns.
                        dr[_IsBilling] = address.IsDefaultBilling;
                        dr[_IsShipping] = address.IsDefaultShipping;
                        dt_Address.Rows.Add(dr);
                    }
                }

                //Validation and create the Contact Table
                if (cust.ContactDetails != null && cust.ContactDetails.Count > 0)
                {
                    // PersonName is the only required contact field. The first contact without it
                    // ends the loop, so later contacts are skipped, and optional fields that are
                    // empty become DBNull.
                    foreach (ContactDetail contact in cust.ContactDetails)
                    {
                        if (string.IsNullOrEmpty(contact.PersonName))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "ContactDetail.PersonName", Message = "PersonName can't be null or empty" });
                            break;
                        }
                        DataRow dr = dt_Contact.NewRow();
                        // ContactId is never set here, so it stays null in each contact row.
                        dr[_PersonName] = contact.PersonName.Trim();

                        if (!string.IsNullOrEmpty(contact.Department))
                            dr[_Department] = contact.Department.Trim();
                        else
                            dr[_Department] = DBNull.Value;

                        if (!string.IsNullOrEmpty(contact.Designation))
                            dr[_Designation] = contact.Designation.Trim();
                        else
                            dr[_Designation] = DBNull.Value;

                        if (!string.IsNullOrEmpty(contact.Email))
                            dr[_Email] = contact.Email.Trim();
                        else
                            dr[_Email] = DBNull.Value;

                        if (!string.IsNullOrEmpty(contact.ContactNo))
                            dr[_ContactNo] = contact.ContactNo.Trim();
                        else
                            dr[_ContactNo] = DBNull.Value;

                        dt_Contact.Rows.Add(dr);
                    }
                }

                //Validation and create the Bank Table
                if (cust.BankDetails != null && cust.BankDetails.Count > 0)
                {
                    // BankName, AccNo, IFSCCode, BranchName and a known city are all required. As
                    // with addresses, the first bank entry with any problem ends the loop after
                    // all its problems are recorded.
                    foreach (BankDetail bank in cust.BankDetails)
                    {
                        bool hasError = false;
                        if (string.IsNullOrEmpty(bank.BankName))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "BankDetail.BankName", Message = "BankName can't be null or empty" });
                            hasError = true;
                        }
                        if (string.IsNullOrEmpty(bank.AccNo))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "BankDetail.AccNo", Message = "AccNo can't be null or empty" });
                            hasError = true;
                        }
                        if (string.IsNullOrEmpty(bank.IFSCCode))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "BankDetail.IFSCCode", Message = "IFSCCode can't be null or empty" });
                            hasError = true;
                        }
                        if (string.IsNullOrEmpty(bank.BranchName))
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "BankDetail.BranchName", Message = "BranchName can't be null or empty" });
                            hasError = true;
                        }
                        int cityId = string.IsNullOrEmpty(bank.CityName) ? 0 : _CustomerDataProvider.ValidateCity(bank.CityName.Trim());
                        if (cityId == 0)
                        {
                            errorRecords.Add(new ErrorRecord { FieldName = "BankDetail.CityName", Message = "CityName is not valid" });
                            hasError = true;
                        }
                        if (hasError)
                        {
                            break;
                        }

                        // Only the required fields, CityId and MICR are filled; the City, State,
                        // Country and their id columns other than CityId stay null.
                        DataRow dr = dt_Bank.NewRow();
                        dr[_BankName] = bank.BankName.Trim();
                        dr[_ACCNo] = bank.AccNo.Trim();
                        dr[_CityId] = cityId;
                        dr[_IFSCNo] = bank.IFSCCode.Trim();
                        dr[_BranchName] = bank.BranchName.Trim();
                        if (!string.IsNullOrEmpty(bank.MICRCode))
                            dr[_MICRNo] = bank.MICRCode.Trim();
                        else
                            dr[_MICRNo] = DBNull.Value;

                        dt_Bank.Rows.Add(dr);
                    }
                }

                // A supplier with any error is left out entirely, with no partial row. Its errors
                // are stamped with position, name (empty string if null) and the shared date
                // before they are added to the response.
                if (errorRecords.Count > 0)
                {
                    // Select is used to set fields on the existing ErrorRecord objects in place;
                    // ToList forces that to run before the records are added.
                    errorRecords = errorRecords.Select(x => { x.IndexNo = i; x.CustName = cust.SupplierName ?? ""; x.Date = date; return x; }).ToList();
                    responseVM.ErrorRecords.AddRange(errorRecords);
                }
                else
                {
                    //Validation passed now create the customer row
                    DataRow row = dtCustomerMaster.NewRow();
                    row["EntityId"] = entityId;
                    row["PlantId"] = plantId;
                    row["CustomerFlag"] = flagType;
                    // Name, type and category were checked for null or empty above, so Trim here
                    // cannot meet a null.
                    row["CustomerName"] = cust.SupplierName.Trim();
                    row["CustomerTypeName"] = cust.SupplierType.Trim();
                    row["CustomerCategoryName"] = cust.SupplierCategory.Trim();

                    //Non-Mandatory fields
                    if (!string.IsNullOrEmpty(cust.SupplierGroup))
                        row["CustomerGroupName"] = cust.SupplierGroup.Trim();
                    else
                        row["CustomerGroupName"] = DBNull.Value;

                    if (!string.IsNullOrEmpty(cust.VendorCode))
                        row["VendorCode"] = cust.VendorCode.Trim();
                    else
                        row["VendorCode"] = DBNull.Value;

                    if (!string.IsNullOrEmpty(cust.SupplierCode))
                        row["CustomerCode"] = cust.SupplierCode.Trim();
                    else
                        row["CustomerCode"] = DBNull.Value;

                    if (!string.IsNullOrEmpty(cust.PANNo))
                        row["PAN"] = cust.PANNo.Trim();
                    else
                        row["PAN"] = DBNull.Value;

                    if (!string.IsNullOrEmpty(cust.GSTNo))
                        row["GST"] = cust.GSTNo.Trim();
                    else
                        row["GST"] = DBNull.Value;

                    // Written without any check or conversion; the column is typed string, so the
                    // value is converted when it is assigned.
                    row["PaymentTermsInDays"] = cust.PaymentTermsInDays;

                    //Convert Datatable to XML to pass with TVP
                    string XML_Address = "";
                    string XML_Contact = "";
                    string XML_Bank = "";

                    // WriteXml names each row element after the table, so TableName must be set
                    // before writing. Columns holding DBNull are left out of the XML, so a missing
                    // Street, for example, has no Street element.
                    using (StringWriter sw = new StringWriter())
                    {
                        dt_Address.TableName = "Address_Details";
                        dt_Address.WriteXml(sw);
                        XML_Address = sw.ToString();
                    }
                    using (StringWriter sw = new StringWriter())
                    {
                        dt_Contact.TableName = "Contact_Details";
                        dt_Contact.WriteXml(sw);
                        XML_Contact = sw.ToString();
                    }
                    using (StringWriter sw = new StringWriter())
                    {
                        dt_Bank.TableName = "Bank_Details";
                        dt_Bank.WriteXml(sw);
                        XML_Bank = sw.ToString();
                    }

                    row["Address_Details"] = XML_Address;
                    row["Contact_Details"] = XML_Contact;
                    row["Bank_Details"] = XML_Bank;
                    // Rows are added only for valid suppliers, so the later duplicate-name check
                    // and recordToInsert both count valid suppliers only.
                    dtCustomerMaster.Rows.Add(row);
                }
            }

            // When no supplier passed, the database is not called and dtResult stays an empty
            // table, so the result block below is skipped and only the error count message can be
            // set.
            DataTable dtResult = new DataTable();
            int recordToInsert = dtCustomerMaster.Rows.Count;
            if (recordToInsert > 0)
                dtResult = await _CustomerDataProvider.BulkInsertCustomerSupplier(dtCustomerMaster).ConfigureAwait(false);

            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                DataRow dr = dtResult.Rows[0];
                // IsSuccess equal to 1 counts as success, and the message reports every row sent.
                // For example, 7 valid suppliers out of 10 give "7 Data Inserted Successfully!"
                // even though 3 suppliers had errors.
                if (dtResult.Columns.Contains("IsSuccess") && Convert.ToInt32(dr["IsSuccess"]) == 1)
                {
                    responseVM.Data.Message = string.Format("{0} Data Inserted Successfully!", recordToInsert);
                }
                else if (dtResult.Columns.Contains("ErrorMessage"))
                {
                    string errorMessage = Convert.ToString(dr["ErrorMessage"]);
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        responseVM.ErrorRecords.Add(new ErrorRecord { FieldName = "", Message = "Database Error : " + errorMessage });
                    }
                }
                else
                {
                    responseVM.ErrorRecords.Add(new ErrorRecord { FieldName = "", Message = "oops! Database operation was not successful." });
                }
            }
            // A success message takes precedence: the "N errors found" text is used only when no
            // message was set. For example, with no valid suppliers and 4 errors it reads "4
            // errors found".
            if (responseVM.ErrorRecords.Count > 0)
            {
                if (string.IsNullOrEmpty(responseVM.Data.Message))
                    responseVM.Data.Message = string.Format("{0} errors found", responseVM.ErrorRecords.Count);

                // The full error list for this call, both per-supplier and database errors, is
                // passed to GenerateErrorLog from ServiceBase.
                GenerateErrorLog(responseVM.ErrorRecords);
            }
            return responseVM;
        }

        /// <summary>
        /// Validates a GRN request in stages and stops before any insert when the company, the
        /// plant or a duplicate GRN and item pair fails. After that, each GRN is checked and
        /// inserted on its own, so a bad entry is recorded and skipped without stopping the others.
        /// The returned Data is a summary message, and ErrorDetails holds every problem found, in
        /// the order found.
        /// </summary>
        public async Task<synoNor.Common.Models.Response.CommonResponse> InsertGRNs(synoNor.Common.Models.Request.InsertGRN insertGRN)
        {
            var errorRecords = new List<synoNor.Common.Models.ErrorDetail>();
            int entityId = 0;
            int plantId = 0;
            int successCount = 0;
            // A null request or a null GRN list both count as 0 records and take the early return
            // below.
            int requestedGRNCount = insertGRN?.GRNs?.Count ?? 0;

            // Validate number of records
            if (requestedGRNCount == 0)
            {
                _CustomerDataProvider.InsertAPILog("InsertGRNs", "Error", "No GRN records provided");
                // This early return has an empty error list; the reason is only in Data and in the
                // API log.
                return new synoNor.Common.Models.Response.CommonResponse
                {
                    Data = "No GRN records provided",
                    ErrorDetails = new List<synoNor.Common.Models.ErrorDetail>()
                };
            }
           
            // Validate CompanyCode
            if (string.IsNullOrEmpty(insertGRN.CompanyCode))
            {
                errorRecords.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "CompanyCode", Message = "CompanyCode required" });
            }
            else
            {
                // Company and plant are resolved once for the whole request; a lookup result of 0
                // means the code is unknown.
                entityId = _CustomerDataProvider.ValidateCompanyCode(insertGRN.CompanyCode.Trim());
                if (entityId == 0)
                {
                    errorRecords.Add(new synoNor.Common.Models.ErrorDetail 
                    { 
                        FieldName = "CompanyCode", 
                        Message = $"Invalid CompanyCode '{insertGRN.CompanyCode}'" 
                    });
                }
            }

            // Validate PlantCode
            if (string.IsNullOrEmpty(insertGRN.PlantCode))
            {
                errorRecords.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "PlantCode", Message = "PlantCode required" });
            }
            else
            {
                plantId = _CustomerDataProvider.ValidatePlantCode(insertGRN.PlantCode.Trim());
                if (plantId == 0)
                {
                    errorRecords.Add(new synoNor.Common.Models.ErrorDetail 
                    { 
                        FieldName = "PlantCode", 
                        Message = $"Invalid PlantCode '{insertGRN.PlantCode}'" 
                    });
                }
            }
            
            // Return if entity/plant validation failed
            if (entityId == 0 || plantId == 0)
            {
                // The log reason joins each error as "FieldName: Message" with "; " between them.
                var validationErrors = string.Join("; ", errorRecords.Select(e => $"{e.FieldName}: {e.Message}"));
                _CustomerDataProvider.InsertAPILog("InsertGRNs", "Validation Failed", validationErrors);
                return new synoNor.Common.Models.Response.CommonResponse
                {
                    Data = "Validation failed",
                    ErrorDetails = errorRecords
                };
            }

            // Get all unique GRN + Item combinations from request and check each one
            var uniqueCombinations = insertGRN.GRNs.Select(g => new { g.GRNNo, g.ItemCode }).Distinct().ToList();
            foreach (var combination in uniqueCombinations)
            {
                bool combinationExists = _CustomerDataProvider.CheckGRNNoExists(combination.GRNNo, combination.ItemCode, entityId);
                if (combinationExists)
                {
                    errorRecords.Add(new synoNor.Common.Models.ErrorDetail 
                    { 
                        FieldName = "Duplicate", 
                        Message = $"GRNNo '{combination.GRNNo}' + ItemCode '{combination.ItemCode}' already exists" 
                    });
                }
            }

            // On reaching this point errorRecords held nothing before the loop above, so any
            // entries are duplicate errors. One existing pair rejects the whole request, and
            // nothing is inserted.
            if (errorRecords.Count > 0)
            {
                var duplicateErrors = string.Join("; ", errorRecords.Select(e => e.Message));
                _CustomerDataProvider.InsertAPILog("InsertGRNs", "Duplicate GRN", duplicateErrors);
                return new synoNor.Common.Models.Response.CommonResponse
                {
                    Data = "Validation failed",
                    ErrorDetails = errorRecords
                };
            }

            // Process each GRN
            foreach (var grn in insertGRN.GRNs)
            {
                // Per-GRN errors are gathered separately so that all field problems of one GRN are
                // reported before it is skipped.
                var grnErrors = new List<synoNor.Common.Models.ErrorDetail>();

                // Field-level validation
                if (string.IsNullOrEmpty(grn.SupplierName))
                {
                    grnErrors.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "SupplierName", Message = "SupplierName required" });
                }

                // VenderCode uses a whitespace check, so a value of only spaces is rejected here,
                // unlike the other fields, which reject only null or empty.
                if(string.IsNullOrWhiteSpace(grn.VenderCode))
                {
                    grnErrors.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "VenderCode", Message = "VenderCode required" });
                }

                if (string.IsNullOrEmpty(grn.ItemCode))
                {
                    grnErrors.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "ItemCode", Message = "ItemCode required" });
                }

                if (string.IsNullOrEmpty(grn.UOM))
                {
                    grnErrors.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "UOM", Message = "UOM required" });
                }

                // Rate and InwardQty must be strictly positive; zero is rejected.
                if (grn.Rate <= 0)
                {
                    grnErrors.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "Rate", Message = "Rate must be > 0" });
                }

                if (string.IsNullOrEmpty(grn.GRNNo))
                {
                    grnErrors.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "GRNNo", Message = "GRNNo required" });
                }

                // DateTime.MinValue is treated as "not supplied", which is the default for an
                // unset DateTime.
                if (grn.GRNDate == DateTime.MinValue)
                {
                    grnErrors.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "GRNDate", Message = "GRNDate required" });
                }

                if (grn.InwardQty <= 0)
                {
                    grnErrors.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "InwardQty", Message = "InwardQty must be > 0" });
                }

                // A GRN that fails any field check is skipped before any lookup, and the loop goes
                // on with the next GRN.
                if (grnErrors.Count > 0)
                {
                    errorRecords.AddRange(grnErrors);
                    continue;
                }

                // Get Supplier ID
                var venderCode = grn.VenderCode.Trim();
                // The supplier must match name, vendor code and entity; only the first returned
                // row's CustomerId is used.
                var dtSupplier = _CustomerDataProvider.GetSupplierByNameAndCode(grn.SupplierName.Trim(), venderCode, entityId);
                Guid customerId = Guid.Empty;
                if (dtSupplier != null && dtSupplier.Rows.Count > 0)
                {
                    customerId = dtSupplier.Rows[0].Field<Guid>("CustomerId");
                }

                // No match, or a row whose CustomerId is Guid.Empty, skips this GRN with a "not
                // found" error.
                if (customerId == Guid.Empty)
                {
                    errorRecords.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "Supplier", Message = $"Supplier '{grn.SupplierName}' not found" });
                    continue;
                }

                // Get Item ID
                var dtItemCode = _ItemDataProvider.GetItemCode(new ItemRequestContext { EntityId = entityId, OnlyPurchaseItem = true });
                Guid purchaseItemId = Guid.Empty;
                if (dtItemCode != null && dtItemCode.Rows.Count > 0)
                {
                    // The match trims both sides and ignores case, so " ab12 " matches "AB12";
                    // rows with a null ItemCode never match because of the "== true" check.
                    var itemRow = dtItemCode.AsEnumerable()
                        .FirstOrDefault(r => r.Field<string>("ItemCode")?.Trim().Equals(grn.ItemCode.Trim(), StringComparison.OrdinalIgnoreCase) == true);
                    if (itemRow != null)
                    {
                        purchaseItemId = itemRow.Field<Guid>("PurchaseItemID");
                    }
                }

                if (purchaseItemId == Guid.Empty)
                {
                    errorRecords.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "ItemCode", Message = $"ItemCode '{grn.ItemCode}' not found" });
                    continue;
                }

                // Get UOM ID
                var dtUOM = await _PurchaseItemMasterDataProvider.FetchUOMAsync(new PurchaseItemMasterRequestContext { IsAll = 1 }).ConfigureAwait(false);
                Guid uomId = Guid.Empty;
                if (dtUOM != null && dtUOM.Rows.Count > 0)
                {
                    var uomRow = dtUOM.AsEnumerable()
                        .FirstOrDefault(r => r.Field<string>("UOM")?.Trim().Equals(grn.UOM.Trim(), StringComparison.OrdinalIgnoreCase) == true);
                    if (uomRow != null)
                    {
                        uomId = uomRow.Field<Guid>("UOMId");
                    }
                }

                if (uomId == Guid.Empty)
                {
                    errorRecords.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "UOM", Message = $"UOM '{grn.UOM}' not found" });
                    continue;
                }

                // Insert GRN via stored procedure
                try
                {
                    // Quantity and rate are converted to decimal for the provider call, and the
                    // GRN number is passed as invoiceNumber without trimming.
                    int result = _CustomerDataProvider.InsertGRN(
                        customerId: customerId,
                        materialTypeId: purchaseItemId,
                        itemCode: grn.ItemCode.Trim(),
                        transactionDate: grn.GRNDate,
                        transactionQuantity: (decimal)grn.InwardQty,
                        transactionUnitOfMeasurementId: uomId,
                        rate: (decimal)grn.Rate,
                        invoiceNumber: grn.GRNNo,
                        entityId: entityId,
                        plantId: plantId,
                        updatedBy: 1);

                    // Result codes are read here as 1 for inserted and -3 for series not
                    // configured, and any other value is reported as a generic insert failure.
                    if (result == 1)
                    {
                        successCount++;
                    }
                    else if (result == -3)
                    {
                        errorRecords.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "Series", Message = $"GRN series not configured for GRN: {grn.GRNNo}" });
                    }
                    else
                    {
                        errorRecords.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "Insert", Message = $"Insert failed for GRN: {grn.GRNNo}, Item: {grn.ItemCode}" });
                    }
                }
                catch (Exception ex)
                {
                    errorRecords.Add(new synoNor.Common.Models.ErrorDetail { FieldName = "Exception", Message = $"GRN: {grn.GRNNo}, Error: {ex.Message}" });
                }
            }

            // Response message
            string message = successCount > 0
                ? $"{successCount} out of {requestedGRNCount} Data Inserted Successfully!"
                : $"No data inserted";

            // API Log Status and Reason based on request count
            string logStatus;
            string logReason;

            // With a single GRN the log gives that GRN's details on success or the first error
            // message on failure; with several it gives counts.
            if (requestedGRNCount == 1)
            {
                // Single record
                var grn = insertGRN.GRNs[0];
                if (successCount == 1)
                {
                    logStatus = "Success";
                    logReason = $"GRN: {grn.GRNNo}, Item: {grn.ItemCode}, Supplier: {grn.SupplierName}, Qty: {grn.InwardQty}, Rate: {grn.Rate}";
                }
                else
                {
                    logStatus = "Failed";
                    // The fallback text is used when the insert did not succeed but no error was
                    // recorded.
                    logReason = errorRecords.Count > 0 ? errorRecords[0].Message : $"GRN: {grn.GRNNo} - Insert failed";
                }
            }
            else
            {
                // Multi-GRN request (insert all successes, skip failures)
                logStatus = successCount == requestedGRNCount ? "Success"
                          : successCount > 0 ? "Partial Success" : "Failed";
                logReason = $"Total: {requestedGRNCount}, Inserted: {successCount}, Failed: {requestedGRNCount - successCount}";
                // At most the first three error messages are added to the log reason, to keep it
                // short.
                if (errorRecords.Count > 0)
                    logReason += " - Errors: " + string.Join("; ", errorRecords.Select(e => e.Message).Take(3));
            }

            _CustomerDataProvider.InsertAPILog("InsertGRNs", logStatus, logReason);

            // ErrorDetails is always a non-null list, empty when every GRN was inserted.
            return new synoNor.Common.Models.Response.CommonResponse
            {
                Data = message,
                ErrorDetails = errorRecords.Count > 0 ? errorRecords : new List<synoNor.Common.Models.ErrorDetail>()
            };
        }
    }
}

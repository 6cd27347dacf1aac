/*
 * Imports spreadsheet-style master data into the database: items, customers, suppliers, their
 * addresses and contacts, castings with their pattern-to-customer links, and casting stock. Each
 * import turns the uploaded list into a DataTable and walks its rows in order. For each row it
 * checks required cells, resolves or creates related records through MasterUploadDataProvider, and
 * then inserts or updates. Every row gets ImportStatus ("1" or "0") and Message cells, and the
 * annotated table goes back as a list of dynamic objects. In every import except casting stock,
 * the request's rbtUpdate flag decides whether a match is updated or rejected as a duplicate.
 */
using AutoMapper;
using DAL.Models.Request;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using DAL;
using System.Linq;
using System.Threading.Tasks;
using synoNor.Common.Models;
using System.Data;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Holds no per-call state in fields, so each of its nine public import methods works only from
    /// its request argument and the shared provider. The provider calls are awaited one at a time,
    /// so a record written for an earlier row, such as an auto-created store or customer group, is
    /// visible to the lookups for later rows in the same call.
    /// </summary>
    public class MasterUploadServiceAsync : ServiceBase, IMasterUploadServiceAsync
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced. All lookups, existence checks,
        /// inserts and updates in this class go through this instance.
        /// </summary>
        private readonly MasterUploadDataProvider MasterUploadDataProvider;

        /// <summary>
        /// The mapper is handed to ServiceBase. The provider is stored for the import methods.
        /// </summary>
        public MasterUploadServiceAsync(IMapper mapper, MasterUploadDataProvider _MasterUploadDataProvider) : base(mapper)
        {
            MasterUploadDataProvider = _MasterUploadDataProvider;
        }
        /// <summary>
        /// Imports item rows in this order: required-cell checks, the item-code duplicate check,
        /// then unit of measure, store, item type and sub group lookups, value parsing, and the
        /// insert or update. No try/catch surrounds the loop. An exception from a provider call,
        /// from Guid.Parse or from a missing column leaves the method, so no status table is
        /// returned for that call.
        /// </summary>
        public async Task<IEnumerable<object>> ItemMasterSaveUpdate(MasterImport_ItemMasterRequest obj)
        {
            // True means the row is inserted and false means it updates an existing item. It is
            // reset to true at the start of every row that passes the name and code checks.
            bool CheckForAddUpdate = true;
            // Column names come from the list element's properties, and every cell below is read
            // by name. A name absent from the table throws ArgumentException at the row indexer.
            DataTable ItemMaster_dt = ApplicationHelper.ToDataTable(obj.lstItemMasterTable);
            // The status columns are added only when the converted list does not already carry
            // them. A freshly added column starts as DBNull in every row until a status is
            // written.
            if (!ItemMaster_dt.Columns.Contains("ImportStatus"))
                ItemMaster_dt.Columns.Add("ImportStatus");

            if (!ItemMaster_dt.Columns.Contains("Message"))
                ItemMaster_dt.Columns.Add("Message");

            // Rows are handled strictly in order. A row that fails a check gets status "0" and a
            // message, and the loop moves straight on to the next row.
            for (var i = 0; i < ItemMaster_dt.Rows.Count; i++)
            {
                // Both ItemName and ItemCode are required. When both are blank, the inner order
                // reports only "Item Name Is Missing", because the name is tested first.
                if (string.IsNullOrWhiteSpace(ItemMaster_dt.Rows[i]["ItemName"].ToString()) ||
                        string.IsNullOrWhiteSpace(ItemMaster_dt.Rows[i]["ItemCode"].ToString()))
                {
                    if (string.IsNullOrWhiteSpace(ItemMaster_dt.Rows[i]["ItemName"].ToString()))
                    {
                        ItemMaster_dt.Rows[i]["ImportStatus"] = "0";
                        ItemMaster_dt.Rows[i]["Message"] = "Item Name Is Missing";
                    }
                    else if (string.IsNullOrWhiteSpace(ItemMaster_dt.Rows[i]["ItemCode"].ToString()))
                    {
                        ItemMaster_dt.Rows[i]["ImportStatus"] = "0";
                        ItemMaster_dt.Rows[i]["Message"] = "Item Code Is Missing";
                    }
                    continue;
                }

                // The add/update flag and the ids below are reset for every row, so nothing
                // resolved for the previous row leaks into this one. An optional lookup that is
                // skipped leaves its id as Guid.Empty.
                CheckForAddUpdate = true;
                Guid ItemId = Guid.Empty;
                Guid UOMId = Guid.Empty;
                Guid StoreId = Guid.Empty;
                Guid PurchaseItemTypeId = Guid.Empty;
                Guid PurchaseItemGroupId = Guid.Empty;
                Guid PurchaseItemCategoryId = Guid.Empty;

                // Trim item code and check if exists
                string itemCode = ItemMaster_dt.Rows[i]["ItemCode"].ToString().Trim();
                // The trimmed code is used here and again after an insert to fetch the new item's
                // id, so both lookups see the same text. For example, " A-10 " is matched as
                // "A-10".
                DataTable itemData = await MasterUploadDataProvider.CheckItemCodeExist(itemCode);
                // A null table and an empty table both mean the code is unused, so the row goes
                // down the insert path.
                if (itemData == null || itemData.Rows.Count == 0)
                {
                    CheckForAddUpdate = true;
                }
                else
                {
                    // The code already exists. In update mode the existing PurchaseItemID becomes
                    // the target of the update; otherwise the row is rejected as a duplicate.
                    if (obj.rbtUpdate)
                    {
                        CheckForAddUpdate = false;
                        // Only the first returned row is used. Guid.Parse throws FormatException
                        // if the cell is not a GUID, and here that ends the whole import call.
                        ItemId = Guid.Parse(itemData.Rows[0]["PurchaseItemID"].ToString());
                    }
                    else
                    {
                        ItemMaster_dt.Rows[i]["ImportStatus"] = "0";
                        ItemMaster_dt.Rows[i]["Message"] = "Item Code Already Exists";
                        continue;
                    }
                }
                //trim
                string uom = ItemMaster_dt.Rows[i]["UnitOfMeasure"].ToString().Trim();
                // A blank unit of measure is allowed and leaves UOMId as Guid.Empty. A non-blank
                // unit that the lookup cannot find fails the row.
                if (!string.IsNullOrEmpty(uom))
                {
                    DataTable uomData = await MasterUploadDataProvider.GetUOMId(uom);
                    if (uomData != null && uomData.Rows.Count > 0)
                    {
                        UOMId = Guid.Parse(uomData.Rows[0]["UOMID"].ToString());
                    }
                    else
                    {
                        ItemMaster_dt.Rows[i]["ImportStatus"] = "0";
                        ItemMaster_dt.Rows[i]["Message"] = "UOM Not Found";
                        continue;
                    }
                }

                // Get Store ID - Auto create if not found
                string store = ItemMaster_dt.Rows[i]["Store"].ToString().Trim();
                // A blank store leaves StoreId as Guid.Empty. A non-blank store is looked up
                // within the request's EntityId and is created when the lookup finds nothing.
                if (!string.IsNullOrEmpty(store))
                {

                    // The lookup is scoped by EntityId, so the same store name under another
                    // entity is not reused.
                    DataTable storeData = await MasterUploadDataProvider.GetStoreId(store, obj.EntityId);
                    if (storeData != null && storeData.Rows.Count > 0)
                    {
                        // Store exists, use its ID
                        StoreId = Guid.Parse(storeData.Rows[0]["StoreId"].ToString());
                    }
                    else
                    {
                        // Store doesn't exist, create new store
                        DataTable codeData = await MasterUploadDataProvider.GetStoreMaxCode(obj.EntityId);
                        // The Code cell from GetStoreMaxCode is used as the new store's code
                        // exactly as returned; no increment is applied here. An empty result fails
                        // the row instead of creating the store.
                        if (codeData != null && codeData.Rows.Count > 0)
                        {
                            string codeStore = codeData.Rows[0]["Code"].ToString();
                            // The id is generated before the insert so the item can point at the
                            // new store without a second lookup. The store is written before the
                            // item type and sub group checks, so it stays in place even if this
                            // row fails later.
                            StoreId = Guid.NewGuid();
                            int insertResult = await MasterUploadDataProvider.InsertStore(StoreId, codeStore, store, obj.CreatedBy, obj.EntityId);
                            // Only a result of exactly 1 counts as success. A result of 0, or any
                            // other value, fails the row with "Failed to Create Store".
                            if (insertResult != 1)
                            {
                                ItemMaster_dt.Rows[i]["ImportStatus"] = "0";
                                ItemMaster_dt.Rows[i]["Message"] = "Failed to Create Store";
                                continue;
                            }
                        }
                        else
                        {
                            ItemMaster_dt.Rows[i]["ImportStatus"] = "0";
                            ItemMaster_dt.Rows[i]["Message"] = "Failed to Get Store Code";
                            continue;
                        }
                    }
                }


                //trim
                string itemType = ItemMaster_dt.Rows[i]["ItemType"].ToString().Trim();
                // The item type is optional in two ways: a blank value is skipped, and a value the
                // lookup cannot find leaves PurchaseItemTypeId as Guid.Empty without failing the
                // row. This differs from unit of measure and sub group.
                if (!string.IsNullOrEmpty(itemType))
                {
                    DataTable typeData = await MasterUploadDataProvider.GetPurchaseItemTypeId(itemType);
                    if (typeData != null && typeData.Rows.Count > 0)
                    {
                        PurchaseItemTypeId = Guid.Parse(typeData.Rows[0]["PurchaseItemTypeId"].ToString());
                    }
                }

                // Trim Sub Group and fetch or validate
                string subGroup = ItemMaster_dt.Rows[i]["SubGroup"].ToString().Trim();
                if (!string.IsNullOrEmpty(subGroup))
                {
                    // One lookup row supplies both the category id and its group id, so a sub
                    // group that is found also fixes PurchaseItemGroupId.
                    DataTable categoryData = await MasterUploadDataProvider.GetPurchaseItemCategoryId(subGroup);
                    if (categoryData != null && categoryData.Rows.Count > 0)
                    {
                        PurchaseItemCategoryId = Guid.Parse(categoryData.Rows[0]["PurchaseItemCategoryId"].ToString());
                        PurchaseItemGroupId = Guid.Parse(categoryData.Rows[0]["PurchaseItemGroupID"].ToString());
                    }
                    else
                    {
                        // This second query only decides which message is written. Both branches
                        // fail the row: "InActive" when the deleted check returns rows, otherwise
                        // "Not found".
                        DataTable deletedData = await MasterUploadDataProvider.CheckPurchaseItemCategoryIsDeleted(subGroup);
                        if (deletedData != null && deletedData.Rows.Count > 0)
                        {
                            ItemMaster_dt.Rows[i]["ImportStatus"] = "0";
                            ItemMaster_dt.Rows[i]["Message"] = "Purchase item Sub Group is InActive";
                            continue;
                        }

                        ItemMaster_dt.Rows[i]["ImportStatus"] = "0";
                        ItemMaster_dt.Rows[i]["Message"] = "Not found Purchase item Sub Group";
                        continue;
                    }
                }

                // Parse Yes/No values
                bool isCharge = ParseYesNo(ItemMaster_dt.Rows[i]["ISCHARGE"].ToString());
                bool isBoq = ParseYesNo(ItemMaster_dt.Rows[i]["ISBOQ"].ToString());
                bool isMoldingMaterial = ParseYesNo(ItemMaster_dt.Rows[i]["ISMoldingMaterial"].ToString());

                // Parse numeric values with defaults
                double minStockLevel = 0;
                double maxStockLevel = 0;
                double minOrderQty = 0;
                int orderLeadTime = 0;
                double tolerance = 0;

                double.TryParse(ItemMaster_dt.Rows[i]["MinStockLevel"].ToString(), out minStockLevel);
                double.TryParse(ItemMaster_dt.Rows[i]["MaxStockLevel"].ToString(), out maxStockLevel);
                double.TryParse(ItemMaster_dt.Rows[i]["MinOrderQty"].ToString(), out minOrderQty);
                // OrderLeadTime must be a whole number. "2.5" fails int.TryParse and becomes 0.
                int.TryParse(ItemMaster_dt.Rows[i]["OrderLeadTime"].ToString(), out orderLeadTime);
                double.TryParse(ItemMaster_dt.Rows[i]["Tolerance"].ToString(), out tolerance);

                // Tolerance On: 0=Percentage, 1=No
                int toleranceOnValue = 0;
                // The cell is trimmed and lower-cased before matching. "Percentage" gives 0 and "
                // NO " gives 1; any other text, including a blank cell, also gives 0.
                string toleranceOn = ItemMaster_dt.Rows[i]["ToleranceOn"].ToString().Trim().ToLower();
                if (toleranceOn == "percentage")
                {
                    toleranceOnValue = 0;
                }
                else if (toleranceOn == "no")
                {
                    toleranceOnValue = 1;
                }
                else
                {
                    toleranceOnValue = 0; // Default to Percentage
                }

                // Tolerance Type: 1=Plus/Minus, 2=Plus, 3=Minus
                int toleranceTypeValue = 1;
                // After trim and lower-casing, "Plus/Minus" gives 1, "PLUS" gives 2 and "minus"
                // gives 3. Anything else, such as "+/-" or a blank cell, falls back to 1.
                string toleranceType = ItemMaster_dt.Rows[i]["ToleranceType"].ToString().Trim().ToLower();
                if (toleranceType == "plus/minus")
                {
                    toleranceTypeValue = 1;
                }
                else if (toleranceType == "plus")
                {
                    toleranceTypeValue = 2;
                }
                else if (toleranceType == "minus")
                {
                    toleranceTypeValue = 3;
                }
                else
                {
                    toleranceTypeValue = 1; // Default to Plus/Minus
                }

                // Prepare request
                MasterImport_ItemMasterSaveRequest saveRequest = new MasterImport_ItemMasterSaveRequest
                {
                    ItemId = ItemId,
                    CheckForAddUpdate = CheckForAddUpdate,
                    ItemName = ItemMaster_dt.Rows[i]["ItemName"].ToString().Trim(),
                    ItemCode = ItemMaster_dt.Rows[i]["ItemCode"].ToString().Trim(),
                    ItemType = ItemMaster_dt.Rows[i]["ItemType"].ToString().Trim(),
                    SubGroup = ItemMaster_dt.Rows[i]["SubGroup"].ToString().Trim(),
                    ShortCode = ItemMaster_dt.Rows[i]["ShortCode"].ToString().Trim(),
                    UnitOfMeasure = ItemMaster_dt.Rows[i]["UnitOfMeasure"].ToString().Trim(),
                    UOMId = UOMId,
                    ItemParameters = ItemMaster_dt.Rows[i]["ItemParameters"].ToString().Trim(),
                    ISCHARGE = isCharge,
                    ISBOQ = isBoq,
                    ISMoldingMaterial = isMoldingMaterial,
                    Remark = ItemMaster_dt.Rows[i]["Remark"].ToString().Trim(),
                    MinStockLevel = minStockLevel,
                    MaxStockLevel = maxStockLevel,
                    MinOrderQty = minOrderQty,
                    OrderLeadTime = orderLeadTime,
                    PackingSize = ItemMaster_dt.Rows[i]["PackingSize"].ToString().Trim(),
                    Store = ItemMaster_dt.Rows[i]["Store"].ToString().Trim(),
                    StoreId = StoreId,
                    ToleranceOn = ItemMaster_dt.Rows[i]["ToleranceOn"].ToString().Trim(),
                    ToleranceOnValue = toleranceOnValue,
                    ToleranceType = ItemMaster_dt.Rows[i]["ToleranceType"].ToString().Trim(),
                    ToleranceTypeValue = toleranceTypeValue,
                    Tolerance = tolerance,
                    HSNCode = ItemMaster_dt.Rows[i]["HSNCode"].ToString().Trim(),
                    PurchaseItemTypeId = PurchaseItemTypeId,
                    PurchaseItemGroupId = PurchaseItemGroupId,
                    PurchaseItemCategoryId = PurchaseItemCategoryId,
                    CreatedBy = obj.CreatedBy,
                    EntityId = obj.EntityId,
                    PlantId = obj.PlantId
                };

                // Insert or Update based on CheckForAddUpdate flag
                if (CheckForAddUpdate)
                {
                    // The request carries both the raw trimmed text (ToleranceOn, ToleranceType,
                    // Store, UnitOfMeasure) and the resolved numbers and ids. On this insert path
                    // ItemId is still Guid.Empty, because no existing item was matched.
                    await MasterUploadDataProvider.ItemMasterInsert(saveRequest);

                    // Get the newly inserted item ID
                    DataTable newItemData = await MasterUploadDataProvider.GetLastInsertedPurchaseItemId(itemCode);
                    // The new item's id is fetched again by the trimmed item code. If nothing
                    // comes back, the inventory and company-mapping calls are skipped, but the row
                    // is still marked as inserted below.
                    if (newItemData != null && newItemData.Rows.Count > 0)
                    {
                        Guid newPurchaseItemId = Guid.Parse(newItemData.Rows[0]["PurchaseItemID"].ToString());

                        // Insert Inventory Details
                        await MasterUploadDataProvider.InsertInventoryDetails(newPurchaseItemId, obj.EntityId);

                        // Delete and insert purchase company mappings
                        await MasterUploadDataProvider.DeletePurchaseCompanyMappingByCompany(newPurchaseItemId, obj.EntityId);
                        // The delete runs first, so the insert starts from no mapping for this
                        // item and entity.
                        await MasterUploadDataProvider.InsertPurchaseCompanyMapping(newPurchaseItemId, obj.EntityId);
                    }
                }
                else
                {
                    // The update uses the PurchaseItemID found during the duplicate check. It does
                    // not touch inventory or company mappings.
                    await MasterUploadDataProvider.ItemMasterUpdate(saveRequest);
                }

                // Success is reached only after the insert or update call returns without
                // throwing. The message reflects which path the row took.
                ItemMaster_dt.Rows[i]["ImportStatus"] = "1";
                ItemMaster_dt.Rows[i]["Message"] = CheckForAddUpdate ? "Inserted Successfully" : "Updated Successfully";
            }

            // The returned list contains every input row, including rows failed or skipped by
            // validation, each with its ImportStatus and Message.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(ItemMaster_dt);
            // Task.FromResult only wraps the list that is already built, so the await completes at
            // once.
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Imports customers by company name. The order is: name check, duplicate check, type and
        /// category lookups (which must exist), group lookup (created when missing), ledger and
        /// number parsing, the insert or update, and then the company mapping. Each row runs inside
        /// its own try/catch, so a failure marks only that row.
        /// </summary>
        public async Task<IEnumerable<object>> CustomerMasterSaveUpdate(MasterImport_CustomerMasterRequest obj)
        {
            // The status columns are added as in the item import.
            DataTable CustomerMaster_dt = ApplicationHelper.ToDataTable(obj.lstCustomerMasterTable);
            if (!CustomerMaster_dt.Columns.Contains("ImportStatus"))
                CustomerMaster_dt.Columns.Add("ImportStatus");

            if (!CustomerMaster_dt.Columns.Contains("Message"))
                CustomerMaster_dt.Columns.Add("Message");

            for (var i = 0; i < CustomerMaster_dt.Rows.Count; i++)
            {
                // Any exception in this row, such as a non-GUID id cell, a non-integer ledger id
                // or a provider error, is caught below. It is recorded as "Error: " plus the
                // exception message, and the loop continues.
                try
                {
                    // These are declared inside the try, so every row starts on the insert path
                    // with no customer id.
                    bool CheckForAddUpdate = true;
                    Guid CustomerID = Guid.Empty;

                    // Validate mandatory fields
                    if (string.IsNullOrWhiteSpace(CustomerMaster_dt.Rows[i]["CompanyName"].ToString()))
                    {
                        CustomerMaster_dt.Rows[i]["ImportStatus"] = "0";
                        CustomerMaster_dt.Rows[i]["Message"] = "Company Name Is Missing";
                        continue;
                    }

                    // Check if customer exists
                    string CustomerName = CustomerMaster_dt.Rows[i]["CompanyName"].ToString().Trim();
                    // The name is trimmed before the lookup, which is scoped by EntityId. The call
                    // takes no customer or supplier flag; the supplier import uses the same call,
                    // so a supplier with the same name also counts as existing here.
                    DataTable customerData = await MasterUploadDataProvider.CheckCustomerNameExists(CustomerName, obj.EntityId);
                    if (customerData != null && customerData.Rows.Count > 0)
                    {
                        // In update mode the first matching CustomerID is kept for the update; in
                        // insert mode the row is rejected as a duplicate.
                        if (obj.rbtUpdate)
                        {
                            CheckForAddUpdate = false;
                            CustomerID = Guid.Parse(customerData.Rows[0]["CustomerID"].ToString());
                        }
                        else
                        {
                            CustomerMaster_dt.Rows[i]["ImportStatus"] = "0";
                            CustomerMaster_dt.Rows[i]["Message"] = "Customer Name Already Exists";
                            continue;
                        }
                    }

                    // Get Customer Type ID - Don't insert
                    Guid CustomerTypeId = Guid.Empty;
                    string customerType = CustomerMaster_dt.Rows[i]["CustomerType"].ToString().Trim();
                    // A blank type is allowed and leaves Guid.Empty. A named type must already
                    // exist for the entity; it is never created here.
                    if (!string.IsNullOrEmpty(customerType))
                    {
                        DataTable typeData = await MasterUploadDataProvider.GetCustomerTypeId(customerType, obj.EntityId);
                        if (typeData != null && typeData.Rows.Count > 0)
                        {
                            CustomerTypeId = Guid.Parse(typeData.Rows[0]["CustomerTypeId"].ToString());
                        }
                        else
                        {
                            CustomerMaster_dt.Rows[i]["ImportStatus"] = "0";
                            CustomerMaster_dt.Rows[i]["Message"] = "Customer Type Not Found";
                            continue;
                        }
                    }

                    // Get Customer Category ID - Don't insert
                    Guid CustomerCategoryId = Guid.Empty;
                    string category = CustomerMaster_dt.Rows[i]["Category"].ToString().Trim();
                    // The category follows the same rule as the type: blank is allowed, and a
                    // named category must already exist or the row fails.
                    if (!string.IsNullOrEmpty(category))
                    {
                        DataTable categoryData = await MasterUploadDataProvider.GetCustomerCategoryId(category, obj.EntityId);
                        if (categoryData != null && categoryData.Rows.Count > 0)
                        {
                            CustomerCategoryId = Guid.Parse(categoryData.Rows[0]["CustomerCategoryId"].ToString());
                        }
                        else
                        {
                            CustomerMaster_dt.Rows[i]["ImportStatus"] = "0";
                            CustomerMaster_dt.Rows[i]["Message"] = "Customer Category Not Found";
                            continue;
                        }
                    }

                    // Get Customer Group ID - Insert if not exists
                    Guid CustomerGroupId = Guid.Empty;
                    string customerGroup = CustomerMaster_dt.Rows[i]["CustomerGroup"].ToString().Trim();
                    // A blank group leaves Guid.Empty. A group the lookup cannot find is created
                    // for the entity and used at once.
                    if (!string.IsNullOrEmpty(customerGroup))
                    {
                        DataTable groupData = await MasterUploadDataProvider.GetCustomerGroupId(customerGroup, obj.EntityId);
                        if (groupData != null && groupData.Rows.Count > 0)
                        {
                            CustomerGroupId = Guid.Parse(groupData.Rows[0]["CustomerGroupId"].ToString());
                        }
                        else
                        {
                            // Create new Customer Group
                            CustomerGroupId = Guid.NewGuid();
                            // The group code is the first five characters of the group name.
                            // "Wholesale" becomes "Whole", while "Corp" stays "Corp", because
                            // Substring is used only when the length is over 5.
                            string groupCode = customerGroup.Length > 5 ? customerGroup.Substring(0, 5) : customerGroup;
                            int result = await MasterUploadDataProvider.InsertCustomerGroup(CustomerGroupId, customerGroup, groupCode, obj.CreatedBy, obj.EntityId);
                            // Any insert result other than exactly 1 fails the row, but the
                            // freshly generated CustomerGroupId is not used after that.
                            if (result != 1)
                            {
                                CustomerMaster_dt.Rows[i]["ImportStatus"] = "0";
                                CustomerMaster_dt.Rows[i]["Message"] = "Failed to Create Customer Group";
                                continue;
                            }
                        }
                    }

                    // Default Under Ledger ID
                    int UnderLedgerId = 0;
                    // The ledger lookup takes no arguments and runs once per row. With no result
                    // the id stays 0. A non-integer LedgerGroupId makes int.Parse throw, which the
                    // catch records on this row.
                    DataTable ledgerData = await MasterUploadDataProvider.GetUnderLedgerId();
                    if (ledgerData != null && ledgerData.Rows.Count > 0)
                    {
                        UnderLedgerId = int.Parse(ledgerData.Rows[0]["LedgerGroupId"].ToString());
                    }

                    // Parse Payment Terms
                    int PaymentTerms = 0;
                    // Payment terms are optional. A value that is not a whole number, such as "30
                    // days" or "30.5", leaves 0 rather than failing the row.
                    string paymentStr = CustomerMaster_dt.Rows[i]["PaymentTerms"].ToString().Trim();
                    if (!string.IsNullOrEmpty(paymentStr))
                    {
                        int.TryParse(paymentStr, out PaymentTerms);
                    }

                    // Parse Opening Balance
                    double OpeningBalance = 0;
                    // The opening balance is optional, parsed with the current culture; unparsable
                    // text leaves 0.
                    string balanceStr = CustomerMaster_dt.Rows[i]["OpeningBalance"].ToString().Trim();
                    if (!string.IsNullOrEmpty(balanceStr))
                    {
                        double.TryParse(balanceStr, out OpeningBalance);
                    }

                    // Prepare request
                    MasterImport_CustomerMasterSaveRequest saveRequest = new MasterImport_CustomerMasterSaveRequest
                    {
                        CustomerID = CheckForAddUpdate ? Guid.NewGuid() : CustomerID,
                        CheckForAddUpdate = CheckForAddUpdate,
                        CustomerName = CustomerName,
                        Customerflag = "C", // Customer
                        CustomerType = customerType,
                        CustomerTypeId = CustomerTypeId,
                        Category = category,
                        CustomerCategoryId = CustomerCategoryId,
                        CustomerGroup = customerGroup,
                        CustomerGroupId = CustomerGroupId,
                        VendorCode = CustomerMaster_dt.Rows[i]["VendorCode"].ToString().Trim(),
                        CustomerCode = CustomerMaster_dt.Rows[i]["CustomerCode"].ToString().Trim(),
                        TAXNo3 = CustomerMaster_dt.Rows[i]["TAXNo3"].ToString().Trim(),
                        TAXNo5 = CustomerMaster_dt.Rows[i]["TAXNo5"].ToString().Trim(),
                        GSTIN = CustomerMaster_dt.Rows[i]["GSTIN"].ToString().Trim(),
                        PaymentTerms = PaymentTerms,
                        TAXNo1 = CustomerMaster_dt.Rows[i]["TAXNo1"].ToString().Trim(),
                        TAXNo2 = CustomerMaster_dt.Rows[i]["TAXNo2"].ToString().Trim(),
                        TAXNo4 = CustomerMaster_dt.Rows[i]["TAXNo4"].ToString().Trim(),
                        Range = CustomerMaster_dt.Rows[i]["Range"].ToString().Trim(),
                        Division = CustomerMaster_dt.Rows[i]["Division"].ToString().Trim(),
                        Commissionarate = CustomerMaster_dt.Rows[i]["Commissionarate"].ToString().Trim(),
                        OpeningBalance = OpeningBalance,
                        UnderLedgerId = UnderLedgerId,
                        CreatedBy = obj.CreatedBy,
                        EntityId = obj.EntityId,
                        PlantId = obj.PlantId,
                        PlantIdString = obj.PlantIdString
                    };

                    // Insert or Update based on CheckForAddUpdate flag
                    if (CheckForAddUpdate)
                    {
                        // For a new customer the CustomerID was generated while building the
                        // request. Reusing that id lets the plant and company mappings refer to
                        // the row without querying it back.
                        await MasterUploadDataProvider.CustomerMasterInsert(saveRequest);

                        // Insert plant mapping if plant is selected
                        if (!string.IsNullOrEmpty(obj.PlantIdString))
                        {
                            // Only a single leading comma is removed. ",p1,p2" is sent as "p1,p2",
                            // and a string without a leading comma is sent unchanged. An empty
                            // PlantIdString skips the plant mapping entirely.
                            string plantIdStr = obj.PlantIdString.StartsWith(",") ? obj.PlantIdString.Substring(1) : obj.PlantIdString;
                            await MasterUploadDataProvider.InsertPlantCustomerMapping(saveRequest.CustomerID, plantIdStr);
                        }
                    }
                    else
                    {
                        await MasterUploadDataProvider.CustomerMasterUpdate(saveRequest);
                    }

                    // Delete and Insert customer company mapping
                    await MasterUploadDataProvider.DeleteCustomerCompanyMapping(saveRequest.CustomerID, obj.EntityId);
                    await MasterUploadDataProvider.InsertCustomerCompanyMapping(saveRequest.CustomerID, obj.EntityId);

                    // The row is marked successful only after the save and both mapping calls
                    // return. An exception in a mapping call sends the row to the catch, even if
                    // the customer record was already written.
                    CustomerMaster_dt.Rows[i]["ImportStatus"] = "1";
                    CustomerMaster_dt.Rows[i]["Message"] = CheckForAddUpdate ? "Inserted Successfully" : "Updated Successfully";
                }
                catch (Exception ex)
                {
                    // The catch only writes the status; any writes already made for this row are
                    // left as they are.
                    CustomerMaster_dt.Rows[i]["ImportStatus"] = "0";
                    CustomerMaster_dt.Rows[i]["Message"] = "Error: " + ex.Message;
                }
            }

            // The returned list holds all customer rows in input order with their outcome columns.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(CustomerMaster_dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Imports customer addresses. Each row must name an existing customer and a city already
        /// present in the city lookup. A match on customer, both address lines, city and flag "C"
        /// is updated in update mode or rejected in insert mode. Rows run inside individual
        /// try/catch blocks.
        /// </summary>
        public async Task<IEnumerable<object>> CustomerAddressMasterSaveUpdate(MasterImport_CustomerAddressMasterRequest obj)
        {
            // The status columns are added as in the other imports.
            DataTable CustomerAddress_dt = ApplicationHelper.ToDataTable(obj.lstCustomerAddressMasterTable);
            if (!CustomerAddress_dt.Columns.Contains("ImportStatus"))
                CustomerAddress_dt.Columns.Add("ImportStatus");

            if (!CustomerAddress_dt.Columns.Contains("Message"))
                CustomerAddress_dt.Columns.Add("Message");

            for (var i = 0; i < CustomerAddress_dt.Rows.Count; i++)
            {
                try
                {
                    bool CheckForAddUpdate = true;
                    Guid AddressId = Guid.Empty;
                    Guid CustomerId = Guid.Empty;

                    // Validate mandatory fields
                    if (string.IsNullOrWhiteSpace(CustomerAddress_dt.Rows[i]["CompanyName"].ToString()))
                    {
                        // A missing name fails the row before the city is checked, so a row
                        // missing both reports only the company name.
                        CustomerAddress_dt.Rows[i]["ImportStatus"] = "0";
                        CustomerAddress_dt.Rows[i]["Message"] = "Company Name Is Missing";
                        continue;
                    }

                    if (string.IsNullOrWhiteSpace(CustomerAddress_dt.Rows[i]["City"].ToString()))
                    {
                        // The city is checked for presence here; whether it exists in the city
                        // lookup is checked only after the customer has been found.
                        CustomerAddress_dt.Rows[i]["ImportStatus"] = "0";
                        CustomerAddress_dt.Rows[i]["Message"] = "City Is Missing";
                        continue;
                    }

                    // Get Customer ID by Company Name
                    string CompanyName = CustomerAddress_dt.Rows[i]["CompanyName"].ToString().Trim();
                    // All address cells are trimmed once here, and the same trimmed values are
                    // used for the duplicate check and the saved request.
                    string AddressLine1 = CustomerAddress_dt.Rows[i]["AddressLine1"].ToString().Trim();
                    string AddressLine2 = CustomerAddress_dt.Rows[i]["AddressLine2"].ToString().Trim();
                    string CityName = CustomerAddress_dt.Rows[i]["City"].ToString().Trim();
                    string Pincode = CustomerAddress_dt.Rows[i]["Pincode"].ToString().Trim();

                    // Customers are never created by this import. The name must match through the
                    // same lookup the customer import uses, scoped by EntityId.
                    DataTable customerData = await MasterUploadDataProvider.CheckCustomerNameExists(CompanyName, obj.EntityId);
                    if (customerData == null || customerData.Rows.Count == 0)
                    {
                        CustomerAddress_dt.Rows[i]["ImportStatus"] = "0";
                        CustomerAddress_dt.Rows[i]["Message"] = "Customer Name Not Found";
                        continue;
                    }
                    // If the lookup returns several rows, the first CustomerID is used.
                    CustomerId = Guid.Parse(customerData.Rows[0]["CustomerID"].ToString());

                    // Get City ID - Only from CityMaster, no insert
                    int CityId = 0;
                    // The city lookup receives only the name, with no entity argument. A miss
                    // fails the row and echoes the city text, for example "City Not Found In
                    // CityMaster: Springfeld".
                    DataTable cityData = await MasterUploadDataProvider.GetCityId(CityName);
                    if (cityData != null && cityData.Rows.Count > 0)
                    {
                        // The id is parsed as an integer; a non-integer CityID cell throws and is
                        // recorded by the catch.
                        CityId = int.Parse(cityData.Rows[0]["CityID"].ToString());
                    }
                    else
                    {
                        CustomerAddress_dt.Rows[i]["ImportStatus"] = "0";
                        CustomerAddress_dt.Rows[i]["Message"] = "City Not Found In CityMaster: " + CityName;
                        continue;
                    }

                    // Check if address exists for the same customer, address line 1, AND address line 2
                    DataTable addressData = await MasterUploadDataProvider.CheckAddressExists(CustomerId, AddressLine1, AddressLine2, CityId, "C");
                    // The duplicate key is customer, AddressLine1, AddressLine2, city id and flag
                    // "C". Pincode is not part of it, so a row that differs only by pincode
                    // matches the existing address and, in update mode, changes its pincode.
                    if (addressData != null && addressData.Rows.Count > 0)
                    {
                        if (obj.rbtUpdate)
                        {
                            // Only update mode reaches the update call, using the first matching
                            // AddressId. New addresses are sent with AddressId left as Guid.Empty.
                            CheckForAddUpdate = false;
                            AddressId = Guid.Parse(addressData.Rows[0]["AddressId"].ToString());
                        }
                        else
                        {
                            CustomerAddress_dt.Rows[i]["ImportStatus"] = "0";
                            CustomerAddress_dt.Rows[i]["Message"] = "Address Already Exists For This Customer";
                            continue;
                        }
                    }

                    // Prepare request
                    MasterImport_CustomerAddressMasterSaveRequest saveRequest = new MasterImport_CustomerAddressMasterSaveRequest
                    {
                        AddressId = AddressId,
                        CustomerId = CustomerId,
                        Customerflag = "C", // Customer
                        Street = AddressLine1,
                        Area = AddressLine2,
                        City = CityName,
                        CityId = CityId,
                        Pincode = Pincode,
                        CheckForAddUpdate = CheckForAddUpdate,
                        CreatedBy = obj.CreatedBy,
                        EntityId = obj.EntityId
                    };

                    // Insert or Update based on CheckForAddUpdate flag
                    if (CheckForAddUpdate)
                    {
                        // The insert receives the resolved CustomerId and CityId along with the
                        // raw city text.
                        await MasterUploadDataProvider.CustomerAddressMasterInsert(saveRequest);
                    }
                    else
                    {
                        // The update targets the existing AddressId found by the duplicate check.
                        await MasterUploadDataProvider.CustomerAddressMasterUpdate(saveRequest);
                    }

                    // Success is written only after the save call returns without throwing.
                    CustomerAddress_dt.Rows[i]["ImportStatus"] = "1";
                    CustomerAddress_dt.Rows[i]["Message"] = CheckForAddUpdate ? "Inserted Successfully" : "Updated Successfully";
                }
                catch (Exception ex)
                {
                    CustomerAddress_dt.Rows[i]["ImportStatus"] = "0";
                    CustomerAddress_dt.Rows[i]["Message"] = "Error: " + ex.Message;
                }
            }

            // The returned list holds all address rows with their outcome columns.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(CustomerAddress_dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Imports customer contacts. Each row must name an existing customer and a contact person.
        /// A match on customer, person, department, designation and flag "C" is updated in update
        /// mode or rejected in insert mode. Each row is wrapped in its own try/catch.
        /// </summary>
        public async Task<IEnumerable<object>> CustomerContactMasterSaveUpdate(MasterImport_CustomerContactMasterRequest obj)
        {
            DataTable CustomerContact_dt = ApplicationHelper.ToDataTable(obj.lstCustomerContactMasterTable);
            if (!CustomerContact_dt.Columns.Contains("ImportStatus"))
                CustomerContact_dt.Columns.Add("ImportStatus");

            if (!CustomerContact_dt.Columns.Contains("Message"))
                CustomerContact_dt.Columns.Add("Message");

            for (var i = 0; i < CustomerContact_dt.Rows.Count; i++)
            {
                try
                {
                    bool CheckForAddUpdate = true;
                    Guid ContactId = Guid.Empty;
                    Guid CustomerId = Guid.Empty;

                    // Validate mandatory fields
                    if (string.IsNullOrWhiteSpace(CustomerContact_dt.Rows[i]["CustomerName"].ToString()))
                    {
                        // CustomerName is checked before ContactPerson, so a row missing both
                        // reports only the customer name.
                        CustomerContact_dt.Rows[i]["ImportStatus"] = "0";
                        CustomerContact_dt.Rows[i]["Message"] = "Customer Name Is Missing";
                        continue;
                    }

                    if (string.IsNullOrWhiteSpace(CustomerContact_dt.Rows[i]["ContactPerson"].ToString()))
                    {
                        // Department, designation, email and number are optional and may be saved
                        // as empty strings.
                        CustomerContact_dt.Rows[i]["ImportStatus"] = "0";
                        CustomerContact_dt.Rows[i]["Message"] = "Contact Person Is Missing";
                        continue;
                    }

                    // Get Customer ID by Customer Name
                    string CustomerName = CustomerContact_dt.Rows[i]["CustomerName"].ToString().Trim();
                    // All contact cells are trimmed once and reused for both the duplicate check
                    // and the saved request.
                    string ContactPerson = CustomerContact_dt.Rows[i]["ContactPerson"].ToString().Trim();
                    string Department = CustomerContact_dt.Rows[i]["Department"].ToString().Trim();
                    string Designation = CustomerContact_dt.Rows[i]["Designation"].ToString().Trim();
                    string EmailId = CustomerContact_dt.Rows[i]["EmailId"].ToString().Trim();
                    string ContactNumber = CustomerContact_dt.Rows[i]["ContactNumber"].ToString().Trim();

                    // The contact's customer must already exist under the request's entity; this
                    // import never creates customers.
                    DataTable customerData = await MasterUploadDataProvider.CheckCustomerNameExists(CustomerName, obj.EntityId);
                    if (customerData == null || customerData.Rows.Count == 0)
                    {
                        CustomerContact_dt.Rows[i]["ImportStatus"] = "0";
                        CustomerContact_dt.Rows[i]["Message"] = "Customer Name Not Found";
                        continue;
                    }
                    // If several customers match the name, the first CustomerID is used.
                    CustomerId = Guid.Parse(customerData.Rows[0]["CustomerID"].ToString());

                    // Check if contact exists for the same customer, contact person, department, AND designation
                    DataTable contactData = await MasterUploadDataProvider.CheckContactExists(CustomerId, ContactPerson, Department, Designation, "C");
                    // The duplicate key excludes email and contact number. A row with the same
                    // person, department and designation but a new phone number therefore matches,
                    // and in update mode overwrites the stored number and email.
                    if (contactData != null && contactData.Rows.Count > 0)
                    {
                        if (obj.rbtUpdate)
                        {
                            // The first matching ContactId becomes the update target. On the
                            // insert path ContactId stays Guid.Empty.
                            CheckForAddUpdate = false;
                            ContactId = Guid.Parse(contactData.Rows[0]["ContactId"].ToString());
                        }
                        else
                        {
                            CustomerContact_dt.Rows[i]["ImportStatus"] = "0";
                            CustomerContact_dt.Rows[i]["Message"] = "Contact Already Exists For This Customer";
                            continue;
                        }
                    }

                    // Prepare request
                    MasterImport_CustomerContactMasterSaveRequest saveRequest = new MasterImport_CustomerContactMasterSaveRequest
                    {
                        ContactId = ContactId,
                        CustomerId = CustomerId,
                        Customerflag = "C", // Customer
                        PersonName = ContactPerson,
                        ContactNo = ContactNumber,
                        Email = EmailId,
                        Department = Department,
                        Designation = Designation,
                        CheckForAddUpdate = CheckForAddUpdate,
                        CreatedBy = obj.CreatedBy,
                        EntityId = obj.EntityId
                    };

                    // Insert or Update based on CheckForAddUpdate flag
                    if (CheckForAddUpdate)
                    {
                        // Insert of a new contact row carrying the resolved CustomerId and the
                        // flag "C".
                        await MasterUploadDataProvider.CustomerContactMasterInsert(saveRequest);
                    }
                    else
                    {
                        // The update targets the ContactId found by the duplicate check.
                        await MasterUploadDataProvider.CustomerContactMasterUpdate(saveRequest);
                    }

                    // Success is written only after the save call returns without throwing.
                    CustomerContact_dt.Rows[i]["ImportStatus"] = "1";
                    CustomerContact_dt.Rows[i]["Message"] = CheckForAddUpdate ? "Inserted Successfully" : "Updated Successfully";
                }
                catch (Exception ex)
                {
                    CustomerContact_dt.Rows[i]["ImportStatus"] = "0";
                    CustomerContact_dt.Rows[i]["Message"] = "Error: " + ex.Message;
                }
            }

            // The returned list holds all contact rows with their outcome columns.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(CustomerContact_dt);
            return await Task.FromResult(response);
        }

        #region Supplier Master Operations

        /// <summary>
        /// Imports suppliers into the same records the customer import writes, built with the
        /// customer save request and flag "S". The supplier type and sub group must already exist,
        /// and inactive ones are reported apart from missing ones. New suppliers also get plant
        /// mappings, and the company mapping is refreshed on both the insert and update paths.
        /// </summary>
        public async Task<IEnumerable<object>> SupplierMasterSaveUpdate(MasterImport_SupplierMasterRequest obj)
        {
            DataTable SupplierMaster_dt = ApplicationHelper.ToDataTable(obj.lstSupplierMasterTable);
            if (!SupplierMaster_dt.Columns.Contains("ImportStatus"))
                SupplierMaster_dt.Columns.Add("ImportStatus");

            if (!SupplierMaster_dt.Columns.Contains("Message"))
                SupplierMaster_dt.Columns.Add("Message");

            for (var i = 0; i < SupplierMaster_dt.Rows.Count; i++)
            {
                try
                {
                    // These are reset per row inside the try, so each row starts on the insert
                    // path.
                    bool CheckForAddUpdate = true;
                    Guid CustomerID = Guid.Empty;

                    // Validate mandatory fields
                    if (string.IsNullOrWhiteSpace(SupplierMaster_dt.Rows[i]["SupplierName"].ToString()))
                    {
                        // A blank supplier name fails the row before any database call.
                        SupplierMaster_dt.Rows[i]["ImportStatus"] = "0";
                        SupplierMaster_dt.Rows[i]["Message"] = "Supplier Name Is Missing";
                        continue;
                    }

                    // Check if supplier exists
                    string SupplierName = SupplierMaster_dt.Rows[i]["SupplierName"].ToString().Trim();
                    // Existence is checked with the same name lookup the customer import uses, and
                    // it takes no flag. A supplier whose name matches an existing customer under
                    // this entity is therefore treated as existing: it is rejected in insert mode,
                    // or updated in update mode.
                    DataTable customerData = await MasterUploadDataProvider.CheckCustomerNameExists(SupplierName, obj.EntityId);
                    if (customerData != null && customerData.Rows.Count > 0)
                    {
                        if (obj.rbtUpdate)
                        {
                            CheckForAddUpdate = false;
                            // The first matching CustomerID becomes the update target.
                            CustomerID = Guid.Parse(customerData.Rows[0]["CustomerID"].ToString());
                        }
                        else
                        {
                            SupplierMaster_dt.Rows[i]["ImportStatus"] = "0";
                            SupplierMaster_dt.Rows[i]["Message"] = "Supplier Name Already Exists";
                            continue;
                        }
                    }

                    // Get Supplier Type ID - Must exist in database
                    Guid CustomerTypeId = Guid.Empty;
                    string supplierType = SupplierMaster_dt.Rows[i]["SupplierType"].ToString().Trim();
                    // A blank supplier type is allowed and leaves CustomerTypeId as Guid.Empty. A
                    // named type must be found, or the row fails.
                    if (!string.IsNullOrEmpty(supplierType))
                    {
                        DataTable typeData = await MasterUploadDataProvider.GetSupplierTypeId(supplierType);
                        if (typeData != null && typeData.Rows.Count > 0)
                        {
                            // The id is read from the PurchaseItemTypeId column of the type lookup
                            // and stored as the request's CustomerTypeId.
                            CustomerTypeId = Guid.Parse(typeData.Rows[0]["PurchaseItemTypeId"].ToString());
                        }
                        else
                        {
                            // Check if SupplierType exists but is deleted
                            DataTable deletedData = await MasterUploadDataProvider.CheckSupplierTypeIsDeleted(supplierType);
                            // The deleted check only picks the message. Both outcomes fail the
                            // row: "InActive" when it returns rows, otherwise "Not found".
                            if (deletedData != null && deletedData.Rows.Count > 0)
                            {
                                SupplierMaster_dt.Rows[i]["ImportStatus"] = "0";
                                SupplierMaster_dt.Rows[i]["Message"] = "Supplier type is InActive";
                                continue;
                            }

                            SupplierMaster_dt.Rows[i]["ImportStatus"] = "0";
                            SupplierMaster_dt.Rows[i]["Message"] = "Not found Supplier Type";
                            continue;
                        }
                    }

                    // Get Supplier Category ID - Must exist in database
                    Guid CustomerCategoryId = Guid.Empty;
                    Guid CustomerGroupId = Guid.Empty;
                    string subGroup = SupplierMaster_dt.Rows[i]["SubGroup"].ToString().Trim();
                    // A blank sub group leaves both the category and group ids as Guid.Empty. A
                    // found sub group supplies both ids from one lookup row.
                    if (!string.IsNullOrEmpty(subGroup))
                    {
                        DataTable categoryData = await MasterUploadDataProvider.GetSupplierSubGroupId(subGroup);
                        if (categoryData != null && categoryData.Rows.Count > 0)
                        {
                            CustomerCategoryId = Guid.Parse(categoryData.Rows[0]["PurchaseItemCategoryId"].ToString());
                            CustomerGroupId = Guid.Parse(categoryData.Rows[0]["PurchaseItemGroupID"].ToString());
                        }
                        else
                        {
                            // Check if SubGroup exists but is deleted
                            DataTable deletedData = await MasterUploadDataProvider.CheckSupplierSubGroupIsDeleted(subGroup);
                            // As with the type, this second query only chooses between the
                            // inactive and not-found messages; the row fails either way.
                            if (deletedData != null && deletedData.Rows.Count > 0)
                            {
                                SupplierMaster_dt.Rows[i]["ImportStatus"] = "0";
                                SupplierMaster_dt.Rows[i]["Message"] = "Supplier Sub Group is InActive";
                                continue;
                            }

                            SupplierMaster_dt.Rows[i]["ImportStatus"] = "0";
                            SupplierMaster_dt.Rows[i]["Message"] = "Not found Supplier Sub Group";
                            continue;
                        }
                    }

                    // Default Under Ledger ID for Suppliers
                    int UnderLedgerId = 0;
                    // A separate ledger lookup is used for suppliers. With no result the id stays
                    // 0; a non-integer value throws and is caught for this row.
                    DataTable ledgerData = await MasterUploadDataProvider.GetSupplierUnderLedgerId();
                    if (ledgerData != null && ledgerData.Rows.Count > 0)
                    {
                        UnderLedgerId = int.Parse(ledgerData.Rows[0]["LedgerGroupId"].ToString());
                    }

                    // Parse Payment Terms
                    int PaymentTerms = 0;
                    // Payment terms that do not parse as a whole number become 0 without failing
                    // the row.
                    string paymentStr = SupplierMaster_dt.Rows[i]["PaymentTerms"].ToString().Trim();
                    if (!string.IsNullOrEmpty(paymentStr))
                    {
                        int.TryParse(paymentStr, out PaymentTerms);
                    }

                    // Parse Opening Balance
                    double OpeningBalance = 0;
                    // The opening balance is parsed with the current culture; unparsable text
                    // leaves 0.
                    string balanceStr = SupplierMaster_dt.Rows[i]["OpeningBalance"].ToString().Trim();
                    if (!string.IsNullOrEmpty(balanceStr))
                    {
                        double.TryParse(balanceStr, out OpeningBalance);
                    }

                    // Prepare request
                    MasterImport_CustomerMasterSaveRequest saveRequest = new MasterImport_CustomerMasterSaveRequest
                    {
                        CustomerID = CheckForAddUpdate ? Guid.NewGuid() : CustomerID,
                        CheckForAddUpdate = CheckForAddUpdate,
                        CustomerName = SupplierName,
                        Customerflag = "S", // Supplier
                        CustomerType = supplierType,
                        CustomerTypeId = CustomerTypeId,
                        Category = subGroup,
                        CustomerCategoryId = CustomerCategoryId,
                        CustomerGroupId = CustomerGroupId,
                        TAXNo3 = SupplierMaster_dt.Rows[i]["TAXNo3"].ToString().Trim(),
                        TAXNo1 = SupplierMaster_dt.Rows[i]["TAXNo1"].ToString().Trim(),
                        TAXNo2 = SupplierMaster_dt.Rows[i]["TAXNo2"].ToString().Trim(),
                        TAXNo4 = SupplierMaster_dt.Rows[i]["TAXNo4"].ToString().Trim(),
                        TAXNo5 = SupplierMaster_dt.Rows[i]["TAXNo5"].ToString().Trim(),
                        GSTIN = SupplierMaster_dt.Rows[i]["GSTIN"].ToString().Trim(),
                        PaymentTerms = PaymentTerms,
                        Range = SupplierMaster_dt.Rows[i]["Range"].ToString().Trim(),
                        Division = SupplierMaster_dt.Rows[i]["Division"].ToString().Trim(),
                        Commissionarate = SupplierMaster_dt.Rows[i]["Commissionarate"].ToString().Trim(),
                        OpeningBalance = OpeningBalance,
                        UnderLedgerId = UnderLedgerId,
                        CreatedBy = obj.CreatedBy,
                        EntityId = obj.EntityId,
                        PlantId = obj.PlantId,
                        PlantIdString = obj.PlantIdString
                    };

                    // Insert or Update based on CheckForAddUpdate flag
                    if (CheckForAddUpdate)
                    {
                        // The request sets the flag to "S" and puts the sub group text in
                        // Category. CustomerGroup text, VendorCode and CustomerCode are not set,
                        // so they keep the request type's defaults. For a new supplier the
                        // CustomerID was generated while building the request.
                        await MasterUploadDataProvider.CustomerMasterInsert(saveRequest);

                        // Insert plant mapping if plant is selected
                        if (!string.IsNullOrEmpty(obj.PlantIdString))
                        {
                            // A single leading comma is removed, so ",p1" is sent as "p1". A blank
                            // PlantIdString skips the plant mapping.
                            string plantIdStr = obj.PlantIdString.StartsWith(",") ? obj.PlantIdString.Substring(1) : obj.PlantIdString;
                            await MasterUploadDataProvider.InsertPlantCustomerMapping(saveRequest.CustomerID, plantIdStr);
                        }
                    }
                    else
                    {
                        await MasterUploadDataProvider.CustomerMasterUpdate(saveRequest);
                    }

                    // Delete and Insert customer company mapping
                    await MasterUploadDataProvider.DeleteCustomerCompanyMapping(saveRequest.CustomerID, obj.EntityId);
                    // The company mapping is deleted and re-inserted on both paths using the
                    // request's CustomerID.
                    await MasterUploadDataProvider.InsertCustomerCompanyMapping(saveRequest.CustomerID, obj.EntityId);

                    // Success is written only after the save and both mapping calls return.
                    SupplierMaster_dt.Rows[i]["ImportStatus"] = "1";
                    SupplierMaster_dt.Rows[i]["Message"] = CheckForAddUpdate ? "Inserted Successfully" : "Updated Successfully";
                }
                catch (Exception ex)
                {
                    // Errors from any step, including Guid.Parse on a lookup cell, end up here.
                    // Earlier writes for the row stay in place.
                    SupplierMaster_dt.Rows[i]["ImportStatus"] = "0";
                    SupplierMaster_dt.Rows[i]["Message"] = "Error: " + ex.Message;
                }
            }

            // The returned list holds all supplier rows with their outcome columns.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(SupplierMaster_dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Imports supplier addresses by first remapping each supplier row into the customer
        /// address row shape. It then applies the same validation and save sequence as the customer
        /// address import, with flag "S" for the duplicate check and the saved record. The update
        /// flag, entity and creator are read from the original request.
        /// </summary>
        public async Task<IEnumerable<object>> SupplierAddressMasterSaveUpdate(MasterImport_SupplierAddressMasterRequest obj)
        {
            // Convert SupplierAddressMasterTable to CustomerAddressMasterTable
            MasterImport_CustomerAddressMasterRequest customerAddressRequest = new MasterImport_CustomerAddressMasterRequest
            {
                CreatedBy = obj.CreatedBy,
                EntityId = obj.EntityId,
                PlantId = obj.PlantId,
                rbtUpdate = obj.rbtUpdate,
                lstCustomerAddressMasterTable = obj.lstSupplierAddressMasterTable.Select(s => new MasterImport_CustomerAddressMasterTable
                {
                    CompanyName = s.SupplierName,
                    AddressLine1 = s.AddressLine1,
                    AddressLine2 = s.AddressLine2,
                    City = s.City,
                    Pincode = s.Pincode
                }).ToList()
            };

            // Same processing as customer addresses, with the supplier flag
            DataTable SupplierAddress_dt = ApplicationHelper.ToDataTable(customerAddressRequest.lstCustomerAddressMasterTable);
            // The table is built from the remapped list, so the supplier name sits in a
            // CompanyName column. The returned rows carry CompanyName, not SupplierName.
            if (!SupplierAddress_dt.Columns.Contains("ImportStatus"))
                SupplierAddress_dt.Columns.Add("ImportStatus");

            if (!SupplierAddress_dt.Columns.Contains("Message"))
                SupplierAddress_dt.Columns.Add("Message");

            for (var i = 0; i < SupplierAddress_dt.Rows.Count; i++)
            {
                try
                {
                    bool CheckForAddUpdate = true;
                    Guid AddressId = Guid.Empty;
                    Guid CustomerId = Guid.Empty;

                    // Validate mandatory fields
                    if (string.IsNullOrWhiteSpace(SupplierAddress_dt.Rows[i]["CompanyName"].ToString()))
                    {
                        SupplierAddress_dt.Rows[i]["ImportStatus"] = "0";
                        SupplierAddress_dt.Rows[i]["Message"] = "Supplier Name Is Missing";
                        continue;
                    }

                    // City is required here as well; blank address lines and pincode are allowed.
                    if (string.IsNullOrWhiteSpace(SupplierAddress_dt.Rows[i]["City"].ToString()))
                    {
                        SupplierAddress_dt.Rows[i]["ImportStatus"] = "0";
                        SupplierAddress_dt.Rows[i]["Message"] = "City Is Missing";
                        continue;
                    }

                    // Get Customer ID by Company Name
                    string CompanyName = SupplierAddress_dt.Rows[i]["CompanyName"].ToString().Trim();
                    string AddressLine1 = SupplierAddress_dt.Rows[i]["AddressLine1"].ToString().Trim();
                    string AddressLine2 = SupplierAddress_dt.Rows[i]["AddressLine2"].ToString().Trim();
                    string CityName = SupplierAddress_dt.Rows[i]["City"].ToString().Trim();
                    string Pincode = SupplierAddress_dt.Rows[i]["Pincode"].ToString().Trim();

                    // The supplier must already exist. It is found through the same name lookup
                    // used for customers, which takes no flag.
                    DataTable customerData = await MasterUploadDataProvider.CheckCustomerNameExists(CompanyName, obj.EntityId);
                    if (customerData == null || customerData.Rows.Count == 0)
                    {
                        SupplierAddress_dt.Rows[i]["ImportStatus"] = "0";
                        SupplierAddress_dt.Rows[i]["Message"] = "Supplier Name Not Found";
                        continue;
                    }
                    // The first matching CustomerID is used when several rows come back.
                    CustomerId = Guid.Parse(customerData.Rows[0]["CustomerID"].ToString());

                    // Get City ID - Only from CityMaster, no insert
                    int CityId = 0;
                    // City resolution must match an existing city; a miss echoes the trimmed city
                    // text in the message.
                    DataTable cityData = await MasterUploadDataProvider.GetCityId(CityName);
                    if (cityData != null && cityData.Rows.Count > 0)
                    {
                        CityId = int.Parse(cityData.Rows[0]["CityID"].ToString());
                    }
                    else
                    {
                        SupplierAddress_dt.Rows[i]["ImportStatus"] = "0";
                        SupplierAddress_dt.Rows[i]["Message"] = "City Not Found In CityMaster: " + CityName;
                        continue;
                    }

                    // Check if address exists
                    DataTable addressData = await MasterUploadDataProvider.CheckAddressExists(CustomerId, AddressLine1, AddressLine2, CityId, "S");
                    // The duplicate key uses flag "S". The same customer id with the same lines
                    // and city under flag "C" does not count as a match here.
                    if (addressData != null && addressData.Rows.Count > 0)
                    {
                        if (obj.rbtUpdate)
                        {
                            CheckForAddUpdate = false;
                            // In update mode the first matching AddressId becomes the target; new
                            // addresses go in with Guid.Empty.
                            AddressId = Guid.Parse(addressData.Rows[0]["AddressId"].ToString());
                        }
                        else
                        {
                            SupplierAddress_dt.Rows[i]["ImportStatus"] = "0";
                            SupplierAddress_dt.Rows[i]["Message"] = "Address Already Exists For This Supplier";
                            continue;
                        }
                    }

                    // Prepare request
                    MasterImport_CustomerAddressMasterSaveRequest saveRequest = new MasterImport_CustomerAddressMasterSaveRequest
                    {
                        AddressId = AddressId,
                        CustomerId = CustomerId,
                        Customerflag = "S", // Supplier
                        Street = AddressLine1,
                        Area = AddressLine2,
                        City = CityName,
                        CityId = CityId,
                        Pincode = Pincode,
                        CheckForAddUpdate = CheckForAddUpdate,
                        CreatedBy = obj.CreatedBy,
                        EntityId = obj.EntityId
                    };

                    // Insert or Update based on CheckForAddUpdate flag
                    if (CheckForAddUpdate)
                    {
                        // The save calls are the same ones the customer import uses; only the flag
                        // in the request differs.
                        await MasterUploadDataProvider.CustomerAddressMasterInsert(saveRequest);
                    }
                    else
                    {
                        await MasterUploadDataProvider.CustomerAddressMasterUpdate(saveRequest);
                    }

                    // Success is written only after the save call returns.
                    SupplierAddress_dt.Rows[i]["ImportStatus"] = "1";
                    SupplierAddress_dt.Rows[i]["Message"] = CheckForAddUpdate ? "Inserted Successfully" : "Updated Successfully";
                }
                catch (Exception ex)
                {
                    SupplierAddress_dt.Rows[i]["ImportStatus"] = "0";
                    SupplierAddress_dt.Rows[i]["Message"] = "Error: " + ex.Message;
                }
            }

            // The returned list holds all supplier address rows with their outcome columns.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(SupplierAddress_dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Imports supplier contacts by remapping each supplier row into the customer contact row
        /// shape, then applying the customer contact validation and save sequence with flag "S".
        /// The supplier must already exist by name under the request's entity.
        /// </summary>
        public async Task<IEnumerable<object>> SupplierContactMasterSaveUpdate(MasterImport_SupplierContactMasterRequest obj)
        {
            // Convert SupplierContactMasterTable to CustomerContactMasterTable
            MasterImport_CustomerContactMasterRequest customerContactRequest = new MasterImport_CustomerContactMasterRequest
            {
                CreatedBy = obj.CreatedBy,
                EntityId = obj.EntityId,
                PlantId = obj.PlantId,
                rbtUpdate = obj.rbtUpdate,
                lstCustomerContactMasterTable = obj.lstSupplierContactMasterTable.Select(s => new MasterImport_CustomerContactMasterTable
                {
                    CustomerName = s.SupplierName,
                    ContactPerson = s.ContactPerson,
                    Department = s.Department,
                    Designation = s.Designation,
                    EmailId = s.EmailId,
                    ContactNumber = s.ContactNumber
                }).ToList()
            };

            // Same processing as customer contacts, with the supplier flag
            DataTable SupplierContact_dt = ApplicationHelper.ToDataTable(customerContactRequest.lstCustomerContactMasterTable);
            // The table comes from the remapped list, so the supplier name sits in a CustomerName
            // column in both processing and the returned rows.
            if (!SupplierContact_dt.Columns.Contains("ImportStatus"))
                SupplierContact_dt.Columns.Add("ImportStatus");

            if (!SupplierContact_dt.Columns.Contains("Message"))
                SupplierContact_dt.Columns.Add("Message");

            for (var i = 0; i < SupplierContact_dt.Rows.Count; i++)
            {
                try
                {
                    bool CheckForAddUpdate = true;
                    Guid ContactId = Guid.Empty;
                    Guid CustomerId = Guid.Empty;

                    // Validate mandatory fields
                    if (string.IsNullOrWhiteSpace(SupplierContact_dt.Rows[i]["CustomerName"].ToString()))
                    {
                        // The message names the supplier although the CustomerName cell is read,
                        // because the remapping put the supplier name there.
                        SupplierContact_dt.Rows[i]["ImportStatus"] = "0";
                        SupplierContact_dt.Rows[i]["Message"] = "Supplier Name Is Missing";
                        continue;
                    }

                    if (string.IsNullOrWhiteSpace(SupplierContact_dt.Rows[i]["ContactPerson"].ToString()))
                    {
                        // A contact person is required; department, designation, email and number
                        // may be blank.
                        SupplierContact_dt.Rows[i]["ImportStatus"] = "0";
                        SupplierContact_dt.Rows[i]["Message"] = "Contact Person Is Missing";
                        continue;
                    }

                    // Get Customer ID by Customer Name
                    string SupplierName = SupplierContact_dt.Rows[i]["CustomerName"].ToString().Trim();
                    string ContactPerson = SupplierContact_dt.Rows[i]["ContactPerson"].ToString().Trim();
                    string Department = SupplierContact_dt.Rows[i]["Department"].ToString().Trim();
                    string Designation = SupplierContact_dt.Rows[i]["Designation"].ToString().Trim();
                    string EmailId = SupplierContact_dt.Rows[i]["EmailId"].ToString().Trim();
                    string ContactNumber = SupplierContact_dt.Rows[i]["ContactNumber"].ToString().Trim();

                    // The name lookup is the flag-less one shared with the customer imports.
                    DataTable customerData = await MasterUploadDataProvider.CheckCustomerNameExists(SupplierName, obj.EntityId);
                    if (customerData == null || customerData.Rows.Count == 0)
                    {
                        SupplierContact_dt.Rows[i]["ImportStatus"] = "0";
                        SupplierContact_dt.Rows[i]["Message"] = "Supplier Name Not Found";
                        continue;
                    }
                    CustomerId = Guid.Parse(customerData.Rows[0]["CustomerID"].ToString());

                    // Check if contact exists
                    DataTable contactData = await MasterUploadDataProvider.CheckContactExists(CustomerId, ContactPerson, Department, Designation, "S");
                    // The duplicate key is customer, person, department, designation and flag "S".
                    // Email and number are not part of it, so they are overwritten on update.
                    if (contactData != null && contactData.Rows.Count > 0)
                    {
                        if (obj.rbtUpdate)
                        {
                            CheckForAddUpdate = false;
                            // The first matching ContactId becomes the update target; new contacts
                            // go in with Guid.Empty.
                            ContactId = Guid.Parse(contactData.Rows[0]["ContactId"].ToString());
                        }
                        else
                        {
                            SupplierContact_dt.Rows[i]["ImportStatus"] = "0";
                            SupplierContact_dt.Rows[i]["Message"] = "Contact Already Exists For This Supplier";
                            continue;
                        }
                    }

                    // Prepare request
                    MasterImport_CustomerContactMasterSaveRequest saveRequest = new MasterImport_CustomerContactMasterSaveRequest
                    {
                        ContactId = ContactId,
                        CustomerId = CustomerId,
                        Customerflag = "S", // Supplier
                        PersonName = ContactPerson,
                        ContactNo = ContactNumber,
                        Email = EmailId,
                        Department = Department,
                        Designation = Designation,
                        CheckForAddUpdate = CheckForAddUpdate,
                        CreatedBy = obj.CreatedBy,
                        EntityId = obj.EntityId
                    };

                    // Insert or Update based on CheckForAddUpdate flag
                    if (CheckForAddUpdate)
                    {
                        // The insert uses the same provider call as customer contacts, with the
                        // "S" flag in the request.
                        await MasterUploadDataProvider.CustomerContactMasterInsert(saveRequest);
                    }
                    else
                    {
                        await MasterUploadDataProvider.CustomerContactMasterUpdate(saveRequest);
                    }

                    // Success is written only after the save call returns.
                    SupplierContact_dt.Rows[i]["ImportStatus"] = "1";
                    SupplierContact_dt.Rows[i]["Message"] = CheckForAddUpdate ? "Inserted Successfully" : "Updated Successfully";
                }
                catch (Exception ex)
                {
                    SupplierContact_dt.Rows[i]["ImportStatus"] = "0";
                    SupplierContact_dt.Rows[i]["Message"] = "Error: " + ex.Message;
                }
            }

            // The returned list holds all supplier contact rows with their outcome columns.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(SupplierContact_dt);
            return await Task.FromResult(response);
        }
        #endregion
        /// <summary>
        /// Imports castings in three passes. First, when a pattern list is supplied, castings whose
        /// code is not in it are marked failed. Then each remaining casting is validated, resolved
        /// and inserted or updated, with its pattern code derived as the casting code plus "-D".
        /// Finally each pattern row is linked to a customer. The response lists the casting rows
        /// followed by the pattern rows when a pattern list was given.
        /// </summary>
        public async Task<IEnumerable<object>> CastingMasterSaveUpdate(MasterImport_CastingMasterRequest obj)
        {
            // The status columns are added to the casting table; the pattern table gets its own
            // status columns later.
            DataTable CastingMaster_dt = ApplicationHelper.ToDataTable(obj.lstCastingMasterTable);

            if (!CastingMaster_dt.Columns.Contains("ImportStatus"))
                CastingMaster_dt.Columns.Add("ImportStatus");

            if (!CastingMaster_dt.Columns.Contains("Message"))
                CastingMaster_dt.Columns.Add("Message");

            // PRE-CHECK: Validate CastingCodes exist in PatternUpload table before processing
            if (obj.lstPatternUploadTable != null && obj.lstPatternUploadTable.Count > 0)
            {
                // The pre-check runs only when lstPatternUploadTable is non-null and non-empty;
                // otherwise no casting is held back here. Codes are trimmed and blank ones
                // dropped. List.Contains compares ordinally and case-sensitively, so "c100" does
                // not match "C100".
                var patternCastingCodes = obj.lstPatternUploadTable
                    .Select(p => p.CastingCode?.Trim())
                    .Where(c => !string.IsNullOrEmpty(c))
                    .ToList();

                for (var i = 0; i < CastingMaster_dt.Rows.Count; i++)
                {
                    // A casting with a blank code never matches, because blank codes were dropped
                    // from the list. It fails here with "CastingCode '' not found in Pattern
                    // Upload Table - Cannot proceed" instead of the missing-code message below.
                    string castingCode = CastingMaster_dt.Rows[i]["CastingCode"].ToString().Trim();
                    if (!patternCastingCodes.Contains(castingCode))
                    {
                        // Marked rows are not removed; the main loop recognises them by this "0"
                        // status and leaves their message untouched.
                        CastingMaster_dt.Rows[i]["ImportStatus"] = "0";
                        CastingMaster_dt.Rows[i]["Message"] = $"CastingCode '{castingCode}' not found in Pattern Upload Table - Cannot proceed";
                    }
                }
            }

            // The main loop covers every row, but skips the rows already marked.
            for (var i = 0; i < CastingMaster_dt.Rows.Count; i++)
            {
                try
                {
                    // Skip already failed rows from pre-check
                    if (CastingMaster_dt.Rows[i]["ImportStatus"].ToString() == "0")
                    {
                        // A freshly added status column holds DBNull, whose ToString is empty. So,
                        // unless the input list already carried an ImportStatus value of "0", only
                        // rows marked by the pre-check are skipped.
                        continue;
                    }

                    bool CheckForAddUpdate = true;
                    Guid CastingId = Guid.Empty;

                    // Validate mandatory fields
                    if (string.IsNullOrWhiteSpace(CastingMaster_dt.Rows[i]["CastingName"].ToString()))
                    {
                        // CastingName, CastingCode and MetalName are required, checked in that
                        // order; the first missing one decides the message.
                        CastingMaster_dt.Rows[i]["ImportStatus"] = "0";
                        CastingMaster_dt.Rows[i]["Message"] = "Casting Name is Missing";
                        continue;
                    }

                    if (string.IsNullOrWhiteSpace(CastingMaster_dt.Rows[i]["CastingCode"].ToString()))
                    {
                        CastingMaster_dt.Rows[i]["ImportStatus"] = "0";
                        CastingMaster_dt.Rows[i]["Message"] = "Casting Code is Missing";
                        continue;
                    }

                    if (string.IsNullOrWhiteSpace(CastingMaster_dt.Rows[i]["MetalName"].ToString()))
                    {
                        CastingMaster_dt.Rows[i]["ImportStatus"] = "0";
                        CastingMaster_dt.Rows[i]["Message"] = "Metal Name is Missing";
                        continue;
                    }

                    // Validate Tolerance fields - block save if tolerance is filled but other fields are missing
                    string toleranceStr = CastingMaster_dt.Rows[i]["Tolerance"].ToString().Trim();
                    string toleranceOnStr = CastingMaster_dt.Rows[i]["ToleranceOn"].ToString().Trim();
                    string toleranceTypeStr = CastingMaster_dt.Rows[i]["ToleranceType"].ToString().Trim();

                    // Tolerance may be left blank together with ToleranceOn and ToleranceType.
                    // Once a tolerance is given, both other cells must be non-blank: "5" with On
                    // "Percentage" and a blank Type fails. Unrecognised text in those cells is not
                    // rejected here.
                    if (!string.IsNullOrEmpty(toleranceStr))
                    {
                        if (string.IsNullOrEmpty(toleranceOnStr) || string.IsNullOrEmpty(toleranceTypeStr))
                        {
                            CastingMaster_dt.Rows[i]["ImportStatus"] = "0";
                            CastingMaster_dt.Rows[i]["Message"] = "Tolerance,ToleranceOn and ToleranceType are Invalid";
                            continue;
                        }
                    }

                    // Trim string values
                    string CastingName = CastingMaster_dt.Rows[i]["CastingName"].ToString().Trim();
                    // The trimmed CastingCode is used for the duplicate check and for the derived
                    // pattern code. "C100" gives the pattern code "C100-D".
                    string CastingCode = CastingMaster_dt.Rows[i]["CastingCode"].ToString().Trim();
                    string MetalName = CastingMaster_dt.Rows[i]["MetalName"].ToString().Trim();

                    //Auto Generate Pattern Code is castingcode-D
                    string PatternCode = CastingCode + "-D";

                    // Check if CastingCode AND MetalName combination already exists
                    DataTable castingMetalData = await MasterUploadDataProvider.CheckCastingCodeAndMetalNameExist(CastingCode, MetalName, obj.EntityId);

                    // Defaults for the insert path. In update mode oldCastingCode is set to the
                    // same trimmed CastingCode, and metalId is taken from the existing record, so
                    // the metal name lookup below is skipped unless that id is 0.
                    string oldCastingCode = string.Empty;
                    int metalId = 0;

                    // The match is on casting code plus metal name within the entity. Exists with
                    // update gives an update; exists without update rejects as a duplicate.
                    // Missing with update is rejected with "not found - Cannot Update", unlike the
                    // other imports, whose update mode still inserts new records. Missing without
                    // update inserts.
                    if (castingMetalData != null && castingMetalData.Rows.Count > 0)
                    {
                        if (obj.rbtUpdate)
                        {
                            CheckForAddUpdate = false;
                            // The id is read from the first matching row; a non-GUID cell throws
                            // and is caught for this row.
                            CastingId = Guid.Parse(castingMetalData.Rows[0]["castingID"].ToString());
                            metalId = Convert.ToInt32(castingMetalData.Rows[0]["metalid"].ToString());
                            oldCastingCode = CastingCode;
                        }
                        else
                        {
                            CastingMaster_dt.Rows[i]["ImportStatus"] = "0";
                            CastingMaster_dt.Rows[i]["Message"] = "Casting Code and Metal Name are already exist";
                            continue;
                        }
                    }
                    else
                    {
                        if (obj.rbtUpdate)
                        {
                            CastingMaster_dt.Rows[i]["ImportStatus"] = "0";
                            CastingMaster_dt.Rows[i]["Message"] = "Casting Code and Metal Name not found - Cannot Update";
                            continue;
                        }
                    }

                    // Looks up the pattern with the derived code, such as "C100-D". A miss is not
                    // an error: PatternId stays Guid.Empty and the row continues.
                    Guid PatternId = Guid.Empty;
                    DataTable patternData = await MasterUploadDataProvider.GetPatternIdByPatternCode(PatternCode, obj.EntityId);
                    if (patternData != null && patternData.Rows.Count > 0)
                    {
                        PatternId = Guid.Parse(patternData.Rows[0]["PatternId"].ToString());
                    }

                    // Validate Priority (Low/Medium/High to 0/1/2) from string
                    int priorityValue = 1; // Default to Medium
                    // The raw priority text and the number are both sent. "LOW" gives 0, "Medium"
                    // gives 1 and "high" gives 2; blank or other text keeps the default of 1.
                    string priority = CastingMaster_dt.Rows[i]["Priority"].ToString().Trim();
                    string priorityLower = priority.ToLower();
                    if (priorityLower == "low")
                    {
                        priorityValue = 0;
                    }
                    else if (priorityLower == "medium")
                    {
                        priorityValue = 1;
                    }
                    else if (priorityLower == "high")
                    {
                        priorityValue = 2;
                    }

                    // Parse numeric values
                    double grossWeight = 0;
                    double afterFettlingWeight = 0;
                    double roughMachiningWeight = 0;
                    double afterMachiningWeight = 0;
                    double safetyStock = 0;
                    double tolerance = 0;

                    // Each weight, the safety stock and the tolerance use TryParse with the
                    // current culture. Unparsable text becomes 0 rather than failing the row.
                    double.TryParse(CastingMaster_dt.Rows[i]["GrossWeight"].ToString(), out grossWeight);
                    double.TryParse(CastingMaster_dt.Rows[i]["AfterFettlingWeight"].ToString(), out afterFettlingWeight);
                    double.TryParse(CastingMaster_dt.Rows[i]["RoughMachiningWeight"].ToString(), out roughMachiningWeight);
                    double.TryParse(CastingMaster_dt.Rows[i]["AfterMachiningWeight"].ToString(), out afterMachiningWeight);
                    double.TryParse(CastingMaster_dt.Rows[i]["SafetyStock"].ToString(), out safetyStock);
                    double.TryParse(CastingMaster_dt.Rows[i]["Tolerance"].ToString(), out tolerance);

                    // Validate Tolerance On (Percentage/No)
                    int toleranceOnValue = 0;
                    // Unlike the item import there is no else branch, but the start value is 0, so
                    // unknown text still gives 0. "Percentage" gives 0 and "No" gives 1.
                    string toleranceOn = CastingMaster_dt.Rows[i]["ToleranceOn"].ToString().Trim().ToLower();
                    if (toleranceOn == "percentage")
                    {
                        toleranceOnValue = 0;
                    }
                    else if (toleranceOn == "no")
                    {
                        toleranceOnValue = 1;
                    }

                    // Validate Tolerance Type (Plus/Minus/Plus-Minus)
                    int toleranceTypeValue = 1; // Default to Plus/Minus
                    // "Plus/Minus" gives 1, "Plus" gives 2 and "Minus" gives 3. Unknown or blank
                    // text keeps 1.
                    string toleranceType = CastingMaster_dt.Rows[i]["ToleranceType"].ToString().Trim().ToLower();
                    if (toleranceType == "plus/minus")
                    {
                        toleranceTypeValue = 1;
                    }
                    else if (toleranceType == "plus")
                    {
                        toleranceTypeValue = 2;
                    }
                    else if (toleranceType == "minus")
                    {
                        toleranceTypeValue = 3;
                    }

                    // Verify MetalName exists and get MetalId
                    if (metalId == 0)
                    {
                        // Reached for new castings, and for updates whose stored metal id is 0. A
                        // metal name the entity does not know fails the row with "Metal Name
                        // Invalid".
                        DataTable metalData = await MasterUploadDataProvider.GetMetalIdByMetalName(MetalName, obj.EntityId);
                        if (metalData != null && metalData.Rows.Count > 0)
                        {
                            // The id is converted through its text with Convert.ToInt32; a
                            // non-numeric value throws and is caught for this row.
                            metalId = Convert.ToInt32(metalData.Rows[0]["MetalID"].ToString());
                        }
                        else
                        {
                            CastingMaster_dt.Rows[i]["ImportStatus"] = "0";
                            CastingMaster_dt.Rows[i]["Message"] = "Metal Name Invalid";
                            continue;
                        }
                    }

                    // Verify and get ComponentName
                    Guid componentId = Guid.Empty;
                    string componentName = CastingMaster_dt.Rows[i]["ComponentName"].ToString().Trim();
                    // A blank component is allowed and leaves Guid.Empty. A named component must
                    // be found for the entity, and its id is sent as the request's
                    // PurchaseItemCategoryId.
                    if (!string.IsNullOrEmpty(componentName))
                    {
                        DataTable componentData = await MasterUploadDataProvider.GetComponentIdByName(componentName, obj.EntityId);
                        if (componentData != null && componentData.Rows.Count > 0)
                        {
                            // The first matching row's ComponentID is used.
                            componentId = Guid.Parse(componentData.Rows[0]["ComponentID"].ToString());
                        }
                        else
                        {
                            CastingMaster_dt.Rows[i]["ImportStatus"] = "0";
                            CastingMaster_dt.Rows[i]["Message"] = "Component Name Invalid";
                            continue;
                        }
                    }

                    // Prepare request
                    MasterImport_CastingMasterSaveRequest saveRequest = new MasterImport_CastingMasterSaveRequest
                    {
                        CastingId = CheckForAddUpdate ? Guid.NewGuid() : CastingId,
                        CheckForAddUpdate = CheckForAddUpdate,
                        CastingName = CastingName,
                        CastingCode = CastingCode,
                        OldCastingCode = oldCastingCode,
                        PatternCode = PatternCode,
                        PatternId = PatternId,
                        MetalName = MetalName,
                        MetalId = metalId,
                        Remarks = CastingMaster_dt.Rows[i]["Remarks"].ToString().Trim(),
                        Priority = priority,
                        PriorityValue = priorityValue,
                        GrossWeight = grossWeight,
                        AfterFettlingWeight = afterFettlingWeight,
                        RoughMachiningWeight = roughMachiningWeight,
                        AfterMachiningWeight = afterMachiningWeight,
                        SafetyStock = safetyStock,
                        CastingDwgNo = CastingMaster_dt.Rows[i]["CastingDwgNo"].ToString().Trim(),
                        RoughMachiningDrawing = CastingMaster_dt.Rows[i]["RoughMachiningDrawing"].ToString().Trim(),
                        FullMachiningDrawing = CastingMaster_dt.Rows[i]["FullMachiningDrawing"].ToString().Trim(),
                        ToleranceOn = CastingMaster_dt.Rows[i]["ToleranceOn"].ToString().Trim(),
                        ToleranceOnValue = toleranceOnValue,
                        ToleranceType = CastingMaster_dt.Rows[i]["ToleranceType"].ToString().Trim(),
                        ToleranceTypeValue = toleranceTypeValue,
                        Tolerance = tolerance,
                        ComponentName = componentName,
                        PurchaseItemCategoryId = componentId,
                        HSNCode = CastingMaster_dt.Rows[i]["HSNCode"].ToString().Trim(),
                        IsForging = 0,
                        CreatedBy = obj.CreatedBy,
                        EntityId = obj.EntityId,
                        PlantId = obj.PlantId
                    };

                    // New castings are sent with a freshly generated CastingId. Updates reuse the
                    // id found by the casting-and-metal check and send oldCastingCode equal to the
                    // current code.
                    int result = 0;
                    if (CheckForAddUpdate)
                    {
                        result = await MasterUploadDataProvider.CastingMasterInsert(saveRequest);
                        // An insert result of -3 is reported as the derived pattern code already
                        // belonging to another casting, and the row fails. Any other insert result
                        // is treated as success.
                        if (result == -3)
                        {
                            CastingMaster_dt.Rows[i]["ImportStatus"] = "0";
                            CastingMaster_dt.Rows[i]["Message"] = $"Pattern '{PatternCode}' already exists for another casting";
                            continue;
                        }
                    }
                    else
                    {
                        result = await MasterUploadDataProvider.CastingMasterUpdate(saveRequest);
                    }

                    // Success is written once the insert or update call returns, apart from the -3
                    // case above.
                    CastingMaster_dt.Rows[i]["ImportStatus"] = "1";
                    CastingMaster_dt.Rows[i]["Message"] = CheckForAddUpdate ? "Inserted Successfully" : "Updated Successfully";
                }
                catch (Exception ex)
                {
                    // The catch covers parse errors and provider exceptions for this casting row
                    // only.
                    CastingMaster_dt.Rows[i]["ImportStatus"] = "0";
                    CastingMaster_dt.Rows[i]["Message"] = "Error: " + ex.Message;
                }
            }

            // === Pattern-Customer Mapping Processing ===
            if (obj.lstPatternUploadTable != null && obj.lstPatternUploadTable.Count > 0)
            {
                // The pattern pass runs only after every casting row has been written. A pattern
                // lookup for a casting inserted earlier in this same call therefore sees whatever
                // that insert stored. Pattern rows are checked on their own and do not depend on
                // whether the matching casting row succeeded.
                DataTable PatternUpload_dt = ApplicationHelper.ToDataTable(obj.lstPatternUploadTable);
                if (!PatternUpload_dt.Columns.Contains("ImportStatus"))
                    PatternUpload_dt.Columns.Add("ImportStatus");
                if (!PatternUpload_dt.Columns.Contains("Message"))
                    PatternUpload_dt.Columns.Add("Message");

                for (var i = 0; i < PatternUpload_dt.Rows.Count; i++)
                {
                    try
                    {
                        // Validate mandatory fields
                        if (string.IsNullOrWhiteSpace(PatternUpload_dt.Rows[i]["CastingCode"].ToString()))
                        {
                            // CastingCode and CustomerName are both required; a missing code is
                            // reported first.
                            PatternUpload_dt.Rows[i]["ImportStatus"] = "0";
                            PatternUpload_dt.Rows[i]["Message"] = "Casting Code Is Missing";
                            continue;
                        }

                        if (string.IsNullOrWhiteSpace(PatternUpload_dt.Rows[i]["CustomerName"].ToString()))
                        {
                            PatternUpload_dt.Rows[i]["ImportStatus"] = "0";
                            PatternUpload_dt.Rows[i]["Message"] = "Customer Name Is Missing";
                            continue;
                        }

                        // Pattern code is castingcode + "-D"
                        string castingCode = PatternUpload_dt.Rows[i]["CastingCode"].ToString().Trim();
                        // The customer name is trimmed before lookup. The casting code is trimmed
                        // and gets "-D" appended, so " C100 " resolves to pattern "C100-D".
                        string customerName = PatternUpload_dt.Rows[i]["CustomerName"].ToString().Trim();
                        string generatedPatternCode = castingCode + "-D";

                        // Get pattern id by the generated pattern code
                        DataTable patternData = await MasterUploadDataProvider.GetPatternIdByPatternCode(generatedPatternCode, obj.EntityId);
                        // A missing pattern fails the mapping row and tells the user to upload the
                        // casting first; no pattern is created here.
                        if (patternData == null || patternData.Rows.Count == 0)
                        {
                            PatternUpload_dt.Rows[i]["ImportStatus"] = "0";
                            PatternUpload_dt.Rows[i]["Message"] = $"Pattern '{generatedPatternCode}' not found - Please upload casting first";
                            continue;
                        }
                        // The first matching PatternId is used.
                        Guid patternId = Guid.Parse(patternData.Rows[0]["PatternId"].ToString());

                        // Validate and get CustomerID from CustomerName
                        DataTable customerData = await MasterUploadDataProvider.GetCustomerIdByName(customerName, obj.EntityId);
                        // This pass resolves customers with GetCustomerIdByName, not the existence
                        // check the customer imports use. A miss fails the row, and no customer is
                        // created.
                        if (customerData == null || customerData.Rows.Count == 0)
                        {
                            PatternUpload_dt.Rows[i]["ImportStatus"] = "0";
                            PatternUpload_dt.Rows[i]["Message"] = "Customer Name Invalid - Customer not found";
                            continue;
                        }
                        Guid customerId = Guid.Parse(customerData.Rows[0]["CustomerID"].ToString());

                        // Check if mapping exists
                        DataTable mappingExists = await MasterUploadDataProvider.CheckPatternCustomerMappingExists(patternId, customerId);

                        // An existing pattern-customer link counts as success in update mode,
                        // marked "Skipped", because there is nothing to change. In insert mode it
                        // is a conflict and fails the row.
                        if (mappingExists != null && mappingExists.Rows.Count > 0)
                        {
                            // Mapping exists
                            if (obj.rbtUpdate)
                            {
                                // Update mode - already exists, skip
                                PatternUpload_dt.Rows[i]["ImportStatus"] = "1";
                                PatternUpload_dt.Rows[i]["Message"] = $"Mapping already exists - Skipped (Pattern: {generatedPatternCode})";
                                continue;
                            }
                            else
                            {
                                // Insert mode - conflict
                                PatternUpload_dt.Rows[i]["ImportStatus"] = "0";
                                PatternUpload_dt.Rows[i]["Message"] = "Pattern and Customer mapping already exists";
                                continue;
                            }
                        }

                        // Insert new mapping
                        await MasterUploadDataProvider.InsertCustomerPatternMapping(patternId, customerId);

                        // A new link is inserted only when none exists. Success is written after
                        // the insert returns.
                        PatternUpload_dt.Rows[i]["ImportStatus"] = "1";
                        PatternUpload_dt.Rows[i]["Message"] = $"Mapping Created Successfully (Pattern: {generatedPatternCode})";
                    }
                    catch (Exception ex)
                    {
                        // Any exception during one pattern row is recorded on that row, and later
                        // rows still run.
                        PatternUpload_dt.Rows[i]["ImportStatus"] = "0";
                        PatternUpload_dt.Rows[i]["Message"] = "Error: " + ex.Message;
                    }
                }

                // Create a new DataTable with only the columns we want to return for Pattern mapping
                DataTable PatternMappingResponse_dt = new DataTable();
                // The pattern response keeps only these four columns, whatever else the pattern
                // list's properties produced in PatternUpload_dt.
                PatternMappingResponse_dt.Columns.Add("CastingCode");
                PatternMappingResponse_dt.Columns.Add("CustomerName");
                PatternMappingResponse_dt.Columns.Add("ImportStatus");
                PatternMappingResponse_dt.Columns.Add("Message");

                // Copy only the required columns from PatternUpload_dt to PatternMappingResponse_dt
                foreach (DataRow row in PatternUpload_dt.Rows)
                {
                    // Rows are copied in their original order, so response positions match the
                    // uploaded pattern list.
                    DataRow newRow = PatternMappingResponse_dt.NewRow();
                    newRow["CastingCode"] = row["CastingCode"];
                    newRow["CustomerName"] = row["CustomerName"];
                    newRow["ImportStatus"] = row["ImportStatus"];
                    newRow["Message"] = row["Message"];
                    PatternMappingResponse_dt.Rows.Add(newRow);
                }

                // Combine both responses
                var castingResponse = GlobleFunctionsHelper.ConvertDataTableToDynamicList(CastingMaster_dt);
                var patternResponse = GlobleFunctionsHelper.ConvertDataTableToDynamicList(PatternMappingResponse_dt);

                // The casting rows come first, then the pattern rows. The caller can tell them
                // apart by their columns, since pattern rows carry only CastingCode, CustomerName,
                // ImportStatus and Message.
                var combinedResponse = castingResponse.Concat(patternResponse);
                return await Task.FromResult(combinedResponse);
            }

            // Reached only when no pattern list was given; the response then holds the casting
            // rows alone.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(CastingMaster_dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Loads opening casting stock. Each row must name an existing casting mapped to the
        /// request's plant, a metal, a process, a heat, a heat date and a positive stock. The heat
        /// is matched to a production batch, or one is created, and the stock is then written
        /// through a fixed chain of provider calls. There is no update mode; every valid row is
        /// processed the same way and marked "Success".
        /// </summary>
        public async Task<IEnumerable<object>> CastingStockUploadSaveUpdate(MasterImport_CastingStockRequest obj)
        {
            DataTable CastingStock_dt = ApplicationHelper.ToDataTable(obj.lstCastingStockTable);

            if (!CastingStock_dt.Columns.Contains("ImportStatus"))
                CastingStock_dt.Columns.Add("ImportStatus");

            if (!CastingStock_dt.Columns.Contains("Message"))
                CastingStock_dt.Columns.Add("Message");

            // Each row runs inside its own try/catch, so one failure does not stop later rows.
            for (var i = 0; i < CastingStock_dt.Rows.Count; i++)
            {
                try
                {
                    // Validate mandatory fields
                    if (string.IsNullOrWhiteSpace(CastingStock_dt.Rows[i]["CastingCode"].ToString()))
                    {
                        // Six cells are required, checked in this order: CastingCode, MetalName,
                        // ProcessName, HeatNo, HeatDate, Stock. Only the first missing one is
                        // reported.
                        CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                        CastingStock_dt.Rows[i]["Message"] = "Casting Code is Missing";
                        continue;
                    }

                    if (string.IsNullOrWhiteSpace(CastingStock_dt.Rows[i]["MetalName"].ToString()))
                    {
                        CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                        CastingStock_dt.Rows[i]["Message"] = "Metal Name is Missing";
                        continue;
                    }

                    if (string.IsNullOrWhiteSpace(CastingStock_dt.Rows[i]["ProcessName"].ToString()))
                    {
                        CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                        CastingStock_dt.Rows[i]["Message"] = "Process Name is Missing";
                        continue;
                    }

                    if (string.IsNullOrWhiteSpace(CastingStock_dt.Rows[i]["HeatNo"].ToString()))
                    {
                        CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                        CastingStock_dt.Rows[i]["Message"] = "Heat No is Missing";
                        continue;
                    }

                    if (string.IsNullOrWhiteSpace(CastingStock_dt.Rows[i]["HeatDate"].ToString()))
                    {
                        CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                        CastingStock_dt.Rows[i]["Message"] = "Heat Date is Missing";
                        continue;
                    }

                    if (string.IsNullOrWhiteSpace(CastingStock_dt.Rows[i]["Stock"].ToString()))
                    {
                        CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                        CastingStock_dt.Rows[i]["Message"] = "Stock is Missing";
                        continue;
                    }

                    // Get and trim values
                    string castingCode = CastingStock_dt.Rows[i]["CastingCode"].ToString().Trim();
                    string metalName = CastingStock_dt.Rows[i]["MetalName"].ToString().Trim();
                    string processName = CastingStock_dt.Rows[i]["ProcessName"].ToString().Trim();
                    string heatNo = CastingStock_dt.Rows[i]["HeatNo"].ToString().Trim();
                    string heatDateStr = CastingStock_dt.Rows[i]["HeatDate"].ToString().Trim();
                    string stockStr = CastingStock_dt.Rows[i]["Stock"].ToString().Trim();
                    // Operator, HeatCode, CustomerOrderNo and LineNo are optional. A blank cell
                    // gives an empty string, which is passed on unchanged.
                    string operatorName = CastingStock_dt.Rows[i]["Operator"]?.ToString()?.Trim() ?? "";
                    string heatCode = CastingStock_dt.Rows[i]["HeatCode"]?.ToString()?.Trim() ?? "";
                    string customerOrderNo = CastingStock_dt.Rows[i]["CustomerOrderNo"]?.ToString()?.Trim() ?? "";
                    string lineNo = CastingStock_dt.Rows[i]["LineNo"]?.ToString()?.Trim() ?? "";

                    // Validate Stock is valid decimal
                    decimal stock;
                    // Stock must parse as a decimal in the current culture and be above zero.
                    // "12.5" passes; "0", "-3" and "ten" fail with "Stock is Invalid".
                    if (!decimal.TryParse(stockStr, out stock) || stock <= 0)
                    {
                        CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                        CastingStock_dt.Rows[i]["Message"] = "Stock is Invalid";
                        continue;
                    }

                    // Validate Date format
                    DateTime heatDate;
                    // The date is parsed with DateTime.TryParse in the current culture, so whether
                    // "03/04/2024" means March or April depends on the server's culture setting.
                    if (!DateTime.TryParse(heatDateStr, out heatDate))
                    {
                        CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                        CastingStock_dt.Rows[i]["Message"] = "Heat Date is Invalid";
                        continue;
                    }

                    // 1. Check casting code exists
                    DataTable castingData = await MasterUploadDataProvider.CheckCastingCodeExistsByEntity(castingCode, obj.EntityId);
                    // The casting is found by code within the entity only; the metal is not part
                    // of this lookup.
                    if (castingData == null || castingData.Rows.Count == 0)
                    {
                        CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                        CastingStock_dt.Rows[i]["Message"] = "Casting Code Invalid";
                        continue;
                    }
                    // The direct cast needs the CastingID cell to hold a Guid value. A string or
                    // other type throws InvalidCastException, which the catch records on this row.
                    Guid castingId = (Guid)castingData.Rows[0]["CastingID"];

                    // 2. Check casting-plant mapping exists
                    DataTable plantMappingData = await MasterUploadDataProvider.CheckCastingPlantMapping(castingCode, obj.EntityId, obj.PlantId);
                    // The casting must also be mapped to the request's PlantId, otherwise the row
                    // fails before the metal is checked.
                    if (plantMappingData == null || plantMappingData.Rows.Count == 0)
                    {
                        CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                        CastingStock_dt.Rows[i]["Message"] = "Casting Code not mapped with selected plant";
                        continue;
                    }

                    // 3. Check metal name exists
                    DataTable metalData = await MasterUploadDataProvider.GetMetalIdByMetalName(metalName, obj.EntityId);
                    if (metalData == null || metalData.Rows.Count == 0)
                    {
                        CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                        CastingStock_dt.Rows[i]["Message"] = "Metal Name Invalid";
                        continue;
                    }
                    // Unlike the casting import, the metal id here is converted straight from the
                    // cell to a long.
                    long metalId = Convert.ToInt64(metalData.Rows[0]["MetalID"]);

                    // 4. Check metal-casting mapping
                    DataTable metalMappingData = await MasterUploadDataProvider.CheckMetalCastingMapping(metalId, castingId);
                    // Only an explicit count of 0 rejects the row. If the mapping query returns no
                    // rows or null, the check is passed and processing continues.
                    if (metalMappingData != null && metalMappingData.Rows.Count > 0)
                    {
                        int metalMappingCount = Convert.ToInt32(metalMappingData.Rows[0]["cnt"]);
                        if (metalMappingCount == 0)
                        {
                            CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                            CastingStock_dt.Rows[i]["Message"] = "Metal Grade is not matched with Casting";
                            continue;
                        }
                    }

                    // 5. Check process name exists
                    DataTable processData = await MasterUploadDataProvider.GetProcessIdByProcessName(processName);
                    // The process lookup takes only the name, with no entity or plant, and the row
                    // fails if nothing is found.
                    if (processData == null || processData.Rows.Count == 0)
                    {
                        CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                        CastingStock_dt.Rows[i]["Message"] = "Process Name Invalid";
                        continue;
                    }
                    // Like the casting id, ProcessId is cast directly and must already be a Guid
                    // value.
                    Guid processId = (Guid)processData.Rows[0]["ProcessId"];

                    // 7. Get casting net weight
                    decimal castingWeight = 0;
                    DataTable weightData = await MasterUploadDataProvider.GetCastingNetWeight(castingId, metalId);
                    // A missing weight row or a DBNull weight leaves castingWeight at 0, and the
                    // stock is still written.
                    if (weightData != null && weightData.Rows.Count > 0 && weightData.Rows[0]["CastingNetWeight"] != DBNull.Value)
                    {
                        castingWeight = Convert.ToDecimal(weightData.Rows[0]["CastingNetWeight"]);
                    }

                    // 8. Check Heat No / ProductionBatch
                    long batchId;
                    DataTable batchData = await MasterUploadDataProvider.CheckProductionBatchExists(heatNo, obj.EntityId);
                    // The heat number is matched within the entity. An existing heat is reused
                    // only if its metal equals the row's metal; otherwise the row fails.
                    if (batchData != null && batchData.Rows.Count > 0)
                    {
                        // Heat No exists - verify metal matches
                        long heatMetalId = Convert.ToInt64(batchData.Rows[0]["MetalID"]);
                        if (heatMetalId != metalId)
                        {
                            CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                            CastingStock_dt.Rows[i]["Message"] = "Metal of Casting and Metal of Heat is different";
                            continue;
                        }
                        // The existing batch id is reused, so several rows with the same heat add
                        // stock to one batch.
                        batchId = Convert.ToInt64(batchData.Rows[0]["BatchID"]);
                    }
                    else
                    {
                        // Create new production batch
                        batchId = await MasterUploadDataProvider.CreateProductionBatch(
                            heatNo, metalId, heatDate, obj.PlantId, obj.EntityId, obj.CreatedBy);
                        // A returned id of 0 from CreateProductionBatch is treated as failure to
                        // create the heat.
                        if (batchId == 0)
                        {
                            CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                            CastingStock_dt.Rows[i]["Message"] = "New heat cannot be created";
                            continue;
                        }
                    }

                    // 9. Update production batch IsManual flag
                    await MasterUploadDataProvider.UpdateProductionBatchManualFlag(batchId);

                    // 10. Get/Insert Sand Type
                    int sandTypeId = await MasterUploadDataProvider.GetOrCreateSandTypeId(castingId, obj.EntityId, obj.CreatedBy);

                    // 11. Get/Insert Operator
                    int operatorId = await MasterUploadDataProvider.GetOrCreateOperatorId(operatorName, obj.EntityId, obj.CreatedBy);

                    // 12. Insert/Update modified stock
                    await MasterUploadDataProvider.UpsertModifyStock(
                        castingId, batchId, metalId, stock, sandTypeId, operatorId,
                        castingWeight, obj.PlantId, obj.EntityId, heatCode);

                    // 13. Insert/Update casting stock batch
                    await MasterUploadDataProvider.UpsertCastingStockBatch(
                        castingId, batchId, processId, metalId, stock, castingWeight,
                        obj.PlantId, obj.EntityId, 0);

                    // 14. Update stock summary
                    await MasterUploadDataProvider.UpdateStockHierarchy(
                        castingId, processId, metalId, obj.PlantId, obj.EntityId);

                    // 15. Insert inventory history
                    await MasterUploadDataProvider.InsertFGInventoryHistory(
                        castingId, processId, metalId, stock, batchId, heatDate,
                        obj.PlantId, obj.EntityId, obj.CreatedBy);

                    // 15.5 Insert casting stock upload history for the current row
                    DataTable dtHistoryRow = new DataTable();
                    // The calls before this point already ran for this row, in order: manual flag
                    // on the batch, sand type and operator resolution, stock upserts, stock
                    // hierarchy update and inventory history. Each is awaited in turn. If a later
                    // one throws, the catch marks the row failed, but nothing in this method
                    // undoes the earlier writes.
                    dtHistoryRow.Columns.Add("CastingCode");
                    dtHistoryRow.Columns.Add("MetalName");
                    dtHistoryRow.Columns.Add("ProcessName");
                    dtHistoryRow.Columns.Add("HeatNo");
                    dtHistoryRow.Columns.Add("Stock");
                    dtHistoryRow.Columns.Add("Operator");
                    dtHistoryRow.Columns.Add("HeatCode");
                    dtHistoryRow.Columns.Add("CustomerOrderNo");
                    dtHistoryRow.Columns.Add("LineNo");

                    // An empty table with these column names is passed together with the row's
                    // resolved ids and its trimmed raw text. Stock goes in as the original text,
                    // and the operator as both name and resolved id.
                    await MasterUploadDataProvider.InsertCastingStockUploadHistory(
                        dtHistoryRow, castingId, metalId, processId, batchId, heatDate,
                        operatorId, obj.PlantId, obj.EntityId, obj.CreatedBy,
                        castingCode, metalName, processName, heatNo, stockStr, operatorName,
                        heatCode, customerOrderNo, lineNo);

                    // Mark as success
                    CastingStock_dt.Rows[i]["ImportStatus"] = "1";
                    // The message is always "Success" here, since this import has no separate
                    // insert and update outcomes.
                    CastingStock_dt.Rows[i]["Message"] = "Success";
                }
                catch (Exception ex)
                {
                    // Any exception, including a cast or conversion error on a lookup cell, marks
                    // only this row.
                    CastingStock_dt.Rows[i]["ImportStatus"] = "0";
                    CastingStock_dt.Rows[i]["Message"] = "Error: " + ex.Message;
                }
            }

            // The returned list holds every stock row in input order with its outcome columns.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(CastingStock_dt);
            return await Task.FromResult(response);
        }

        // Helper method to parse Yes/No values
        private bool ParseYesNo(string value)
        {
            // Turns a yes/no cell into a bool: blank or whitespace gives false without further
            // checks.
            if (string.IsNullOrWhiteSpace(value))
                return false;

            value = value.Trim().ToUpper();
            // After trimming and upper-casing, only "YES", "Y", "TRUE" and "1" give true. " yes "
            // is true, while "No", "N", "0" or "on" all give false.
            return value == "YES" || value == "Y" || value == "TRUE" || value == "1";
        }
    }
}

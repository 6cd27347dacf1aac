/*
 * Supplies the database calls behind the master upload: items and stores, customers and suppliers
 * with their addresses and contacts, castings with pattern mappings, and casting stock. Lookups
 * return DataTables through the base class's GetDataTableAsync. Writes go through Execute or
 * through ExecuteScalar wrapped in Task.FromResult, so they run synchronously and hand back an
 * already completed task. Every Guid-typed method argument is sent as text. Insert and update
 * pairs share one parameter builder, so both procedures receive the same set. The ids returned by
 * the create and get-or-create calls have the types the stock upsert and history methods take.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class MasterUploadDataProvider
    {
        /// <summary>
        /// Runs the write through ExecuteNonQuery and wraps its int in an already completed task.
        /// The work is done before the caller awaits, and an exception is thrown from this call
        /// directly instead of faulting the task. Every Task&lt;int&gt; method in this class uses
        /// it except CastingMasterInsert, GetOrCreateSandTypeId and GetOrCreateOperatorId.
        /// </summary>
        private Task<int> Execute(string procedureName, Action<MySqlParameterCollection> addParameters) =>
            Task.FromResult(ExecuteNonQuery(procedureName, addParameters));

        #region Items

        public Task<DataTable> CheckItemCodeExist(string itemCode) => GetDataTableAsync("MasterUpload_CheckItemCodeExist", p => p.AddWithValue("@ItemCode", itemCode));

        /// <summary>
        /// The unit text is passed exactly as the caller gives it; there is no trimming or case
        /// change here.
        /// </summary>
        public Task<DataTable> GetUOMId(string uom) => GetDataTableAsync("MasterUpload_GetUOMId", p => p.AddWithValue("@UOM", uom));

        /// <summary>
        /// Both the store name and the entity go to the procedure unchanged.
        /// </summary>
        public Task<DataTable> GetStoreId(string storeName, int entityId) =>
            GetDataTableAsync("MasterUpload_GetStoreId", p => { p.AddWithValue("@StoreName", storeName); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// The next free store code of the entity, in the column Code.
        /// </summary>
        public Task<DataTable> GetStoreMaxCode(int entityId) => GetDataTableAsync("MasterUpload_GetStoreMaxCode", p => p.AddWithValue("@EntityId", entityId));

        /// <summary>
        /// The caller supplies both the new id and the code, for example the Code value read from
        /// GetStoreMaxCode. Nothing here generates either one.
        /// </summary>
        public Task<int> InsertStore(Guid storeId, string code, string storeName, int createdBy, int entityId) =>
            Execute("MasterUpload_InsertStore", p =>
            {
                // A Guid becomes its 36-character hyphenated text, the form every Guid-typed
                // argument in this class takes.
                p.AddWithValue("@StoreId", storeId.ToString());
                p.AddWithValue("@Code", code);
                p.AddWithValue("@StoreName", storeName);
                p.AddWithValue("@CreatedBy", createdBy);
                p.AddWithValue("@EntityId", entityId);
            });

        public Task<DataTable> GetPurchaseItemTypeId(string itemType) => GetDataTableAsync("MasterUpload_GetPurchaseItemTypeId", p => p.AddWithValue("@ItemType", itemType));

        public Task<DataTable> GetPurchaseItemCategoryId(string subGroup) => GetDataTableAsync("MasterUpload_GetPurchaseItemCategoryId", p => p.AddWithValue("@CategoryName", subGroup));

        /// <summary>
        /// CheckSupplierSubGroupIsDeleted delegates here too, so item and supplier sheets get the
        /// same deleted check.
        /// </summary>
        public Task<DataTable> CheckPurchaseItemCategoryIsDeleted(string subGroup) =>
            GetDataTableAsync("MasterUpload_CheckPurchaseItemCategoryIsDeleted", p => p.AddWithValue("@CategoryName", subGroup));

        /// <summary>
        /// Insert and update share AddItem, so a parameter added or renamed there changes both
        /// procedure calls at once.
        /// </summary>
        public Task<int> ItemMasterInsert(MasterImport_ItemMasterSaveRequest obj) => Execute("MasterUpload_ItemMasterInsert", p => AddItem(p, obj));

        /// <summary>
        /// The result is ExecuteNonQuery's count, not an id. GetLastInsertedPurchaseItemId is the
        /// separate lookup by item code.
        /// </summary>
        public Task<int> ItemMasterUpdate(MasterImport_ItemMasterSaveRequest obj) => Execute("MasterUpload_ItemMasterUpdate", p => AddItem(p, obj));

        /// <summary>
        /// Fills the twenty-six parameters shared by ItemMasterInsert and ItemMasterUpdate. Id
        /// properties are converted with ToString, while flags, stock levels, quantities and the
        /// tolerance are passed without conversion.
        /// </summary>
        private static void AddItem(MySqlParameterCollection p, MasterImport_ItemMasterSaveRequest obj)
        {
            p.AddWithValue("@PurchaseItemID", obj.ItemId.ToString());
            p.AddWithValue("@ItemName", obj.ItemName);
            p.AddWithValue("@ItemCode", obj.ItemCode);
            p.AddWithValue("@ShortCode", obj.ShortCode);
            p.AddWithValue("@UOMId", obj.UOMId.ToString());
            p.AddWithValue("@ItemParameters", obj.ItemParameters);
            p.AddWithValue("@ISCHARGE", obj.ISCHARGE);
            p.AddWithValue("@ISBOQ", obj.ISBOQ);
            p.AddWithValue("@ISMoldingMaterial", obj.ISMoldingMaterial);
            p.AddWithValue("@Remark", obj.Remark);
            p.AddWithValue("@MinStockLevel", obj.MinStockLevel);
            p.AddWithValue("@MaxStockLevel", obj.MaxStockLevel);
            p.AddWithValue("@MinOrderQty", obj.MinOrderQty);
            p.AddWithValue("@OrderLeadTime", obj.OrderLeadTime);
            p.AddWithValue("@PackingSize", obj.PackingSize);
            p.AddWithValue("@StoreId", obj.StoreId.ToString());
            p.AddWithValue("@ToleranceOn", obj.ToleranceOnValue);
            p.AddWithValue("@ToleranceType", obj.ToleranceTypeValue);
            p.AddWithValue("@Tolerance", obj.Tolerance);
            p.AddWithValue("@HSNCode", obj.HSNCode);
            p.AddWithValue("@PurchaseItemTypeId", obj.PurchaseItemTypeId.ToString());
            p.AddWithValue("@PurchaseItemGroupId", obj.PurchaseItemGroupId.ToString());
            p.AddWithValue("@PurchaseItemCategoryId", obj.PurchaseItemCategoryId.ToString());
            p.AddWithValue("@CreatedBy", obj.CreatedBy);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
        }

        /// <summary>
        /// The id is read from the returned rows, because ItemMasterInsert returns only a count.
        /// </summary>
        public Task<DataTable> GetLastInsertedPurchaseItemId(string itemCode) => GetDataTableAsync("MasterUpload_GetLastInsertedPurchaseItemId", p => p.AddWithValue("@ItemCode", itemCode));

        /// <summary>
        /// The inventory call and both company-mapping calls share AddItemEntity, so each one takes
        /// the item id as text plus the entity.
        /// </summary>
        public Task<int> InsertInventoryDetails(Guid purchaseItemId, int entityId) => Execute("MasterUpload_InsertInventoryDetails", p => AddItemEntity(p, purchaseItemId, entityId));

        /// <summary>
        /// Takes the same two keys as InsertPurchaseCompanyMapping below, so a caller can clear the
        /// item's mapping for one entity and add it again.
        /// </summary>
        public Task<int> DeletePurchaseCompanyMappingByCompany(Guid purchaseItemId, int entityId) =>
            Execute("MasterUpload_DeletePurchaseCompanyMappingByCompany", p => AddItemEntity(p, purchaseItemId, entityId));

        public Task<int> InsertPurchaseCompanyMapping(Guid purchaseItemId, int entityId) => Execute("MasterUpload_InsertPurchaseCompanyMapping", p => AddItemEntity(p, purchaseItemId, entityId));

        /// <summary>
        /// Builds the two-key parameter set for the three item-and-entity calls above.
        /// </summary>
        private static void AddItemEntity(MySqlParameterCollection p, Guid purchaseItemId, int entityId)
        {
            p.AddWithValue("@PurchaseItemID", purchaseItemId.ToString());
            p.AddWithValue("@EntityId", entityId);
        }

        #endregion Items

        #region Customers and suppliers

        /// <summary>
        /// Checks a customer name within one entity. GetCustomerIdByName below runs this same
        /// procedure with the same parameters.
        /// </summary>
        public Task<DataTable> CheckCustomerNameExists(string customerName, int entityId) =>
            GetDataTableAsync("MasterUpload_CheckCustomerNameExists", p => { p.AddWithValue("@CustomerName", customerName); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// Same procedure and same two parameters as CheckCustomerNameExists, so both methods
        /// return the same table.
        /// </summary>
        public Task<DataTable> GetCustomerIdByName(string customerName, int entityId) =>
            GetDataTableAsync("MasterUpload_CheckCustomerNameExists", p => { p.AddWithValue("@CustomerName", customerName); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// The customer type, category and group lookups are each scoped by entity, and the sheet's
        /// text goes in unchanged.
        /// </summary>
        public Task<DataTable> GetCustomerTypeId(string customerType, int entityId) =>
            GetDataTableAsync("MasterUpload_GetCustomerTypeId", p => { p.AddWithValue("@TypeName", customerType); p.AddWithValue("@EntityId", entityId); });

        public Task<DataTable> GetCustomerCategoryId(string category, int entityId) =>
            GetDataTableAsync("MasterUpload_GetCustomerCategoryId", p => { p.AddWithValue("@CategoryName", category); p.AddWithValue("@EntityId", entityId); });

        public Task<DataTable> GetCustomerGroupId(string customerGroup, int entityId) =>
            GetDataTableAsync("MasterUpload_GetCustomerGroupId", p => { p.AddWithValue("@GroupName", customerGroup); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// The caller supplies the new group id and the group code; nothing here generates either.
        /// </summary>
        public Task<int> InsertCustomerGroup(Guid customerGroupId, string groupName, string groupCode, int createdBy, int entityId) =>
            Execute("MasterUpload_InsertCustomerGroup", p =>
            {
                p.AddWithValue("@CustomerGroupId", customerGroupId.ToString());
                p.AddWithValue("@GroupName", groupName);
                p.AddWithValue("@GroupCode", groupCode);
                p.AddWithValue("@CreatedBy", createdBy);
                p.AddWithValue("@EntityId", entityId);
            });

        /// <summary>
        /// The ledger group customers are booked under (Sundry Debtors).
        /// </summary>
        public Task<DataTable> GetUnderLedgerId() => GetDataTableAsync("MasterUpload_GetUnderLedgerId", p => p.AddWithValue("@LedgerGroupName", "Sundry Debtors"));

        /// <summary>
        /// The ledger group suppliers are booked under (Sundry Creditors).
        /// </summary>
        public Task<DataTable> GetSupplierUnderLedgerId() => GetDataTableAsync("MasterUpload_GetUnderLedgerId", p => p.AddWithValue("@LedgerGroupName", "Sundry Creditors"));

        public Task<DataTable> GetSupplierTypeId(string supplierType) => GetDataTableAsync("MasterUpload_GetPurchaseItemTypeId", p => p.AddWithValue("@ItemType", supplierType));

        public Task<DataTable> CheckSupplierTypeIsDeleted(string supplierType) => GetDataTableAsync("MasterUpload_CheckPurchaseItemTypeIsDeleted", p => p.AddWithValue("@ItemType", supplierType));

        /// <summary>
        /// Pure delegation: a supplier sub-group resolves exactly as an item category does.
        /// </summary>
        public Task<DataTable> GetSupplierSubGroupId(string subGroup) => GetPurchaseItemCategoryId(subGroup);

        /// <summary>
        /// Likewise, the supplier sub-group deleted check is the item category one.
        /// </summary>
        public Task<DataTable> CheckSupplierSubGroupIsDeleted(string subGroup) => CheckPurchaseItemCategoryIsDeleted(subGroup);

        /// <summary>
        /// Insert and update both go through AddCustomer, so both procedures receive the same
        /// twenty-three parameters.
        /// </summary>
        public Task<int> CustomerMasterInsert(MasterImport_CustomerMasterSaveRequest obj) => Execute("MasterUpload_CustomerMasterInsert", p => AddCustomer(p, obj));

        public Task<int> CustomerMasterUpdate(MasterImport_CustomerMasterSaveRequest obj) => Execute("MasterUpload_CustomerMasterUpdate", p => AddCustomer(p, obj));

        /// <summary>
        /// The id properties are sent as text, but OpeningBalance and UnderLedgerId go without
        /// conversion, in the property's own type. GetUnderLedgerId and GetSupplierUnderLedgerId
        /// are the lookups whose rows can supply that ledger id.
        /// </summary>
        private static void AddCustomer(MySqlParameterCollection p, MasterImport_CustomerMasterSaveRequest obj)
        {
            p.AddWithValue("@CustomerID", obj.CustomerID.ToString());
            p.AddWithValue("@CustomerName", obj.CustomerName);
            p.AddWithValue("@CustomerFlag", obj.Customerflag);
            p.AddWithValue("@CustomerTypeId", obj.CustomerTypeId.ToString());
            p.AddWithValue("@CustomerCategoryId", obj.CustomerCategoryId.ToString());
            p.AddWithValue("@CustomerGroupId", obj.CustomerGroupId.ToString());
            p.AddWithValue("@VendorCode", obj.VendorCode);
            p.AddWithValue("@CustomerCode", obj.CustomerCode);
            p.AddWithValue("@TAXNo1", obj.TAXNo1);
            p.AddWithValue("@TAXNo2", obj.TAXNo2);
            p.AddWithValue("@TAXNo3", obj.TAXNo3);
            p.AddWithValue("@TAXNo4", obj.TAXNo4);
            p.AddWithValue("@TAXNo5", obj.TAXNo5);
            p.AddWithValue("@GSTIN", obj.GSTIN);
            p.AddWithValue("@PaymentTerms", obj.PaymentTerms);
            p.AddWithValue("@Range", obj.Range);
            p.AddWithValue("@Division", obj.Division);
            p.AddWithValue("@Commissionarate", obj.Commissionarate);
            p.AddWithValue("@OpeningBalance", obj.OpeningBalance);
            p.AddWithValue("@UnderLedgerId", obj.UnderLedgerId);
            p.AddWithValue("@CreatedBy", obj.CreatedBy);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
        }

        /// <summary>
        /// Maps the customer to each plant of the comma-separated list.
        /// </summary>
        public Task<int> InsertPlantCustomerMapping(Guid customerId, string plantIds) =>
            Execute("MasterUpload_InsertPlantCustomerMapping", p => { p.AddWithValue("@CustomerID", customerId.ToString()); p.AddWithValue("@PlantIds", plantIds); });

        /// <summary>
        /// Takes the same two keys as InsertCustomerCompanyMapping, so a caller can drop the
        /// customer's mapping for one entity and add it again.
        /// </summary>
        public Task<int> DeleteCustomerCompanyMapping(Guid customerId, int entityId) =>
            Execute("MasterUpload_DeleteCustomerCompanyMapping", p => { p.AddWithValue("@CustomerID", customerId.ToString()); p.AddWithValue("@EntityId", entityId); });

        public Task<int> InsertCustomerCompanyMapping(Guid customerId, int entityId) =>
            Execute("MasterUpload_InsertCustomerCompanyMapping", p => { p.AddWithValue("@CustomerID", customerId.ToString()); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// Looks the city up by name only, with no entity. Its id is the int that
        /// CheckAddressExists takes as cityId.
        /// </summary>
        public Task<DataTable> GetCityId(string cityName) => GetDataTableAsync("MasterUpload_GetCityId", p => p.AddWithValue("@CityName", cityName));

        /// <summary>
        /// An address is matched on customer, both street lines, city and flag. Pincode is not
        /// sent, so two addresses that differ only by pincode cannot be told apart by this check.
        /// </summary>
        public Task<DataTable> CheckAddressExists(Guid customerId, string addressLine1, string addressLine2, int cityId, string customerFlag) =>
            GetDataTableAsync("MasterUpload_CheckAddressExists", p =>
            {
                p.AddWithValue("@CustomerID", customerId.ToString());
                // The first and second address lines go as @Street and @Area, the same names
                // AddAddress uses for the insert and update.
                p.AddWithValue("@Street", addressLine1);
                p.AddWithValue("@Area", addressLine2);
                p.AddWithValue("@CityId", cityId);
                p.AddWithValue("@CustomerFlag", customerFlag);
            });

        /// <summary>
        /// Insert and update both use AddAddress, so an address with no id is given a fresh one on
        /// either call.
        /// </summary>
        public Task<int> CustomerAddressMasterInsert(MasterImport_CustomerAddressMasterSaveRequest obj) => Execute("MasterUpload_CustomerAddressMasterInsert", p => AddAddress(p, obj));

        public Task<int> CustomerAddressMasterUpdate(MasterImport_CustomerAddressMasterSaveRequest obj) => Execute("MasterUpload_CustomerAddressMasterUpdate", p => AddAddress(p, obj));

        private static void AddAddress(MySqlParameterCollection p, MasterImport_CustomerAddressMasterSaveRequest obj)
        {
            // A Guid.Empty id is replaced by a new random Guid for this call only. The request
            // object is not changed, so the caller cannot read the generated id back from it. For
            // example, an AddressId of Guid.Empty sends a newly made id, while a set AddressId is
            // sent as its own text.
            p.AddWithValue("@AddressId", (obj.AddressId == Guid.Empty ? Guid.NewGuid() : obj.AddressId).ToString());
            p.AddWithValue("@CustomerID", obj.CustomerId.ToString());
            p.AddWithValue("@Street", obj.Street);
            p.AddWithValue("@Area", obj.Area);
            p.AddWithValue("@CityId", obj.CityId);
            p.AddWithValue("@Pincode", obj.Pincode);
            // No entity or plant is sent; the customer id is the only owner key.
            p.AddWithValue("@CreatedBy", obj.CreatedBy);
        }

        /// <summary>
        /// A contact is matched on customer, person name, department, designation and flag. Contact
        /// number and email are not sent, so they play no part in the match.
        /// </summary>
        public Task<DataTable> CheckContactExists(Guid customerId, string contactPerson, string department, string designation, string customerFlag) =>
            GetDataTableAsync("MasterUpload_CheckContactExists", p =>
            {
                p.AddWithValue("@CustomerID", customerId.ToString());
                p.AddWithValue("@PersonName", contactPerson);
                p.AddWithValue("@Department", department);
                p.AddWithValue("@Designation", designation);
                p.AddWithValue("@CustomerFlag", customerFlag);
            });

        public Task<int> CustomerContactMasterInsert(MasterImport_CustomerContactMasterSaveRequest obj) => Execute("MasterUpload_CustomerContactMasterInsert", p => AddContact(p, obj));

        public Task<int> CustomerContactMasterUpdate(MasterImport_CustomerContactMasterSaveRequest obj) => Execute("MasterUpload_CustomerContactMasterUpdate", p => AddContact(p, obj));

        /// <summary>
        /// Sends no CreatedBy, unlike AddAddress.
        /// </summary>
        private static void AddContact(MySqlParameterCollection p, MasterImport_CustomerContactMasterSaveRequest obj)
        {
            // Same Guid.Empty rule as AddAddress: a missing contact id becomes a new Guid that is
            // not written back to the request.
            p.AddWithValue("@ContactId", (obj.ContactId == Guid.Empty ? Guid.NewGuid() : obj.ContactId).ToString());
            p.AddWithValue("@CustomerID", obj.CustomerId.ToString());
            p.AddWithValue("@PersonName", obj.PersonName);
            p.AddWithValue("@ContactNo", obj.ContactNo);
            p.AddWithValue("@Email", obj.Email);
            p.AddWithValue("@Department", obj.Department);
            p.AddWithValue("@Designation", obj.Designation);
        }

        #endregion Customers and suppliers

        #region Castings and patterns

        /// <summary>
        /// Checks the casting code and the metal name together, both within one entity.
        /// </summary>
        public Task<DataTable> CheckCastingCodeAndMetalNameExist(string castingCode, string metalName, int entityId) =>
            GetDataTableAsync("MasterUpload_CheckCastingCodeAndMetalNameExist", p =>
            {
                p.AddWithValue("@CastingCode", castingCode);
                p.AddWithValue("@MetalName", metalName);
                p.AddWithValue("@EntityId", entityId);
            });

        /// <summary>
        /// The pattern, metal and component lookups all match on the given text within one entity.
        /// </summary>
        public Task<DataTable> GetPatternIdByPatternCode(string patternCode, int entityId) =>
            GetDataTableAsync("MasterUpload_GetPatternIdByPatternCode", p => { p.AddWithValue("@PatternCode", patternCode); p.AddWithValue("@EntityId", entityId); });

        public Task<DataTable> GetMetalIdByMetalName(string metalName, int entityId) =>
            GetDataTableAsync("MasterUpload_GetMetalIdByMetalName", p => { p.AddWithValue("@MetalName", metalName); p.AddWithValue("@EntityId", entityId); });

        public Task<DataTable> GetComponentIdByName(string componentName, int entityId) =>
            GetDataTableAsync("MasterUpload_GetComponentIdByName", p => { p.AddWithValue("@ComponentName", componentName); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// Adds the casting with its pattern, metal and plant mappings; -3 when the pattern code
        /// already belongs to another casting.
        /// </summary>
        public Task<int> CastingMasterInsert(MasterImport_CastingMasterSaveRequest obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("MasterUpload_CastingMasterInsert", p => AddCasting(p, obj))));

        /// <summary>
        /// Returns ExecuteNonQuery's count through Execute. CastingMasterInsert instead reads a
        /// scalar status with ExecuteScalar and Convert.ToInt32, where a null scalar becomes 0. The
        /// two results therefore mean different things: a row count here, a status code there.
        /// </summary>
        public Task<int> CastingMasterUpdate(MasterImport_CastingMasterSaveRequest obj) => Execute("MasterUpload_CastingMasterUpdate", p => AddCasting(p, obj));

        /// <summary>
        /// One parameter set of twenty-four values for casting insert and update. CastingId and
        /// PurchaseItemCategoryId are sent as text, while MetalId is sent as it is.
        /// </summary>
        private static void AddCasting(MySqlParameterCollection p, MasterImport_CastingMasterSaveRequest obj)
        {
            p.AddWithValue("@CastingId", obj.CastingId.ToString());
            p.AddWithValue("@CastingName", obj.CastingName);
            p.AddWithValue("@CastingCode", obj.CastingCode);
            p.AddWithValue("@PatternCode", obj.PatternCode);
            p.AddWithValue("@MetalId", obj.MetalId);
            p.AddWithValue("@Remarks", obj.Remarks);
            p.AddWithValue("@Priority", obj.PriorityValue);
            // The four weights are sent as given, with no check between them.
            p.AddWithValue("@GrossWeight", obj.GrossWeight);
            p.AddWithValue("@AfterFettlingWeight", obj.AfterFettlingWeight);
            p.AddWithValue("@RoughMachiningWeight", obj.RoughMachiningWeight);
            p.AddWithValue("@AfterMachiningWeight", obj.AfterMachiningWeight);
            p.AddWithValue("@SafetyStock", obj.SafetyStock);
            p.AddWithValue("@CastingDwgNo", obj.CastingDwgNo);
            p.AddWithValue("@RoughMachiningDrawing", obj.RoughMachiningDrawing);
            p.AddWithValue("@FullMachiningDrawing", obj.FullMachiningDrawing);
            p.AddWithValue("@ToleranceOn", obj.ToleranceOnValue);
            p.AddWithValue("@ToleranceType", obj.ToleranceTypeValue);
            p.AddWithValue("@Tolerance", obj.Tolerance);
            p.AddWithValue("@PurchaseItemCategoryId", obj.PurchaseItemCategoryId.ToString());
            p.AddWithValue("@HSNCode", obj.HSNCode);
            p.AddWithValue("@IsForging", obj.IsForging);
            p.AddWithValue("@CreatedBy", obj.CreatedBy);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
        }

        /// <summary>
        /// Takes the same pair as InsertCustomerPatternMapping, so a caller can check for the pair
        /// before inserting it.
        /// </summary>
        public Task<DataTable> CheckPatternCustomerMappingExists(Guid patternId, Guid customerId) =>
            GetDataTableAsync("MasterUpload_CheckPatternCustomerMappingExists", p => { p.AddWithValue("@PatternId", patternId.ToString()); p.AddWithValue("@CustomerID", customerId.ToString()); });

        public Task<int> InsertCustomerPatternMapping(Guid patternId, Guid customerId) =>
            Execute("MasterUpload_InsertCustomerPatternMapping", p => { p.AddWithValue("@PatternId", patternId.ToString()); p.AddWithValue("@CustomerID", customerId.ToString()); });

        #endregion Castings and patterns

        #region Casting stock

        /// <summary>
        /// Checks the code per entity only; CheckCastingPlantMapping narrows the same code to one
        /// plant.
        /// </summary>
        public Task<DataTable> CheckCastingCodeExistsByEntity(string castingCode, int entityId) =>
            GetDataTableAsync("MasterUpload_CheckCastingCodeExistsByEntity", p => { p.AddWithValue("@CastingCode", castingCode); p.AddWithValue("@EntityId", entityId); });

        public Task<DataTable> CheckCastingPlantMapping(string castingCode, int entityId, int plantId) =>
            GetDataTableAsync("MasterUpload_CheckCastingPlantMapping", p =>
            {
                p.AddWithValue("@CastingCode", castingCode);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId);
            });

        /// <summary>
        /// How many mappings the metal and casting have, in the column cnt.
        /// </summary>
        public Task<DataTable> CheckMetalCastingMapping(long metalId, Guid castingId) =>
            GetDataTableAsync("MasterUpload_CheckMetalCastingMapping", p => { p.AddWithValue("@MetalId", metalId); p.AddWithValue("@CastingId", castingId.ToString()); });

        /// <summary>
        /// Looks the process up by name alone, with no entity or plant. The processId arguments
        /// taken below are Guids, sent as text.
        /// </summary>
        public Task<DataTable> GetProcessIdByProcessName(string processName) => GetDataTableAsync("MasterUpload_GetProcessIdByProcessName", p => p.AddWithValue("@ProcessName", processName));

        /// <summary>
        /// The arguments come in the order casting then metal, the reverse of
        /// CheckMetalCastingMapping, which takes metalId first.
        /// </summary>
        public Task<DataTable> GetCastingNetWeight(Guid castingId, long metalId) =>
            GetDataTableAsync("MasterUpload_GetCastingNetWeight", p => { p.AddWithValue("@CastingId", castingId.ToString()); p.AddWithValue("@MetalId", metalId); });

        /// <summary>
        /// The heat number is checked per entity, not per plant, although CreateProductionBatch
        /// also takes a plant.
        /// </summary>
        public Task<DataTable> CheckProductionBatchExists(string heatNo, int entityId) =>
            GetDataTableAsync("MasterUpload_CheckProductionBatchExists", p => { p.AddWithValue("@HeatNo", heatNo); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// The new batch's id.
        /// </summary>
        public Task<long> CreateProductionBatch(string heatNo, long metalId, DateTime heatDate, int plantId, int entityId, int createdBy) =>
            Task.FromResult(Convert.ToInt64(ExecuteScalar("MasterUpload_CreateProductionBatch", p =>
            {
                // The scalar goes through Convert.ToInt64, giving the long type every batchId
                // parameter below takes; a null scalar converts to 0. HeatDate is the same value
                // that InsertFGInventoryHistory and InsertCastingStockUploadHistory take.
                p.AddWithValue("@HeatNo", heatNo);
                p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@HeatDate", heatDate);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@CreatedBy", createdBy);
            })));

        /// <summary>
        /// Takes the batch id as a long, the type CreateProductionBatch returns.
        /// </summary>
        public Task<int> UpdateProductionBatchManualFlag(long batchId) => Execute("MasterUpload_UpdateProductionBatchManualFlag", p => p.AddWithValue("@BatchId", batchId));

        public Task<int> GetOrCreateSandTypeId(Guid castingId, int entityId, int createdBy) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("MasterUpload_GetOrCreateSandTypeId", p =>
            {
                // The scalar goes through Convert.ToInt32 and becomes the sandTypeId that
                // UpsertModifyStock takes. It is keyed by casting and entity only.
                p.AddWithValue("@CastingId", castingId.ToString());
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@CreatedBy", createdBy);
            })));

        /// <summary>
        /// The operator's employee id, the operator added when new; 0 for no name.
        /// </summary>
        public Task<int> GetOrCreateOperatorId(string operatorName, int entityId, int createdBy) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("MasterUpload_GetOrCreateOperatorId", p =>
            {
                // Converted with Convert.ToInt32 like the sand type id. The int is what
                // UpsertModifyStock and InsertCastingStockUploadHistory take as operatorId.
                p.AddWithValue("@OperatorName", operatorName);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@CreatedBy", createdBy);
            })));

        /// <summary>
        /// Writes the batch's stock with sand type, operator and heat code, but no process;
        /// UpsertCastingStockBatch below carries the process instead.
        /// </summary>
        public Task<int> UpsertModifyStock(Guid castingId, long batchId, long metalId, decimal stock, int sandTypeId, int operatorId, decimal castingWeight, int plantId, int entityId, string heatCode) =>
            Execute("MasterUpload_UpsertModifyStock", p =>
            {
                p.AddWithValue("@CastingId", castingId.ToString());
                p.AddWithValue("@BatchId", batchId);
                p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@Stock", stock);
                p.AddWithValue("@SandTypeId", sandTypeId);
                p.AddWithValue("@OperatorId", operatorId);
                p.AddWithValue("@CastingWeight", castingWeight);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@HeatCode", heatCode);
            });

        /// <summary>
        /// Uses the same keys as UpsertModifyStock plus the process. isRejection goes to the
        /// procedure as the given int, with no mapping here.
        /// </summary>
        public Task<int> UpsertCastingStockBatch(Guid castingId, long batchId, Guid processId, long metalId, decimal stock, decimal castingWeight, int plantId, int entityId, int isRejection) =>
            Execute("MasterUpload_UpsertCastingStockBatch", p =>
            {
                p.AddWithValue("@CastingId", castingId.ToString());
                p.AddWithValue("@BatchId", batchId);
                p.AddWithValue("@ProcessId", processId.ToString());
                p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@Stock", stock);
                p.AddWithValue("@CastingWeight", castingWeight);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@IsRejection", isRejection);
            });

        /// <summary>
        /// Recounts the casting's stock at the process from its batches.
        /// </summary>
        public Task<int> UpdateStockHierarchy(Guid castingId, Guid processId, long metalId, int plantId, int entityId) =>
            Execute("MasterUpload_UpdateStockHierarchy", p =>
            {
                // Receives keys only and no quantity. These are the keys of
                // UpsertCastingStockBatch without the batch, so the call is not tied to any one
                // batch.
                p.AddWithValue("@CastingId", castingId.ToString());
                p.AddWithValue("@ProcessId", processId.ToString());
                p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@EntityId", entityId);
            });

        /// <summary>
        /// Takes the stock, batch and heatDate a caller has already used for the batch and upsert
        /// calls; nothing here checks that they match.
        /// </summary>
        public Task<int> InsertFGInventoryHistory(Guid castingId, Guid processId, long metalId, decimal stock, long batchId, DateTime heatDate, int plantId, int entityId, int createdBy) =>
            Execute("MasterUpload_InsertFGInventoryHistory", p =>
            {
                p.AddWithValue("@CastingId", castingId.ToString());
                p.AddWithValue("@ProcessId", processId.ToString());
                p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@Stock", stock);
                p.AddWithValue("@BatchId", batchId);
                p.AddWithValue("@HeatDate", heatDate);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@CreatedBy", createdBy);
            });

        /// <summary>
        /// Logs one uploaded stock row: the sheet's values as typed and the ids they resolved to.
        /// The table the caller passes only names the sheet's columns.
        /// </summary>
        public Task<int> InsertCastingStockUploadHistory(DataTable sheetColumns, Guid castingId, long metalId, Guid processId, long batchId, DateTime heatDate,
            int operatorId, int plantId, int entityId, int createdBy, string castingCode, string metalName, string processName, string heatNo,
            string stock, string operatorName, string heatCode, string customerOrderNo, string lineNo) =>
            Execute("MasterUpload_InsertCastingStockUploadHistory", p =>
            {
                // The resolved Guids and longs come first, then the raw strings. Stock arrives as
                // a string, not the decimal the upsert methods take, so a sheet value such as
                // "12.50" is logged character for character.
                p.AddWithValue("@CastingId", castingId.ToString());
                p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@ProcessId", processId.ToString());
                p.AddWithValue("@BatchId", batchId);
                p.AddWithValue("@HeatDate", heatDate);
                p.AddWithValue("@OperatorId", operatorId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@CreatedBy", createdBy);
                p.AddWithValue("@CastingCode", castingCode);
                p.AddWithValue("@MetalName", metalName);
                p.AddWithValue("@ProcessName", processName);
                p.AddWithValue("@HeatNo", heatNo);
                p.AddWithValue("@Stock", stock);
                p.AddWithValue("@OperatorName", operatorName);
                p.AddWithValue("@HeatCode", heatCode);
                // customerOrderNo and lineNo are only logged; no other method in this class takes
                // them.
                p.AddWithValue("@CustomerOrderNo", customerOrderNo);
                p.AddWithValue("@LineNo", lineNo);
            });

        #endregion Casting stock
    }
}

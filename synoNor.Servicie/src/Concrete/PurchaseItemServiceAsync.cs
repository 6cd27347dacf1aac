/*
 * Purchase items and related lookups are read from the item, customer and purchase data providers
 * and returned as typed lists or as lists of column-name dictionaries. Most read methods follow
 * one path: copy request fields into a context or parameter list, call a synchronous provider
 * method that returns a DataTable, map the rows, and wrap the list with Task.FromResult. The bulk
 * import validates every requested item against master data loaded once per request. It then
 * stages the accepted items, their suppliers and their parameters in three DataTables that share a
 * generated PurchaseItemId, and sends them to the database in one call.
 */
using AutoMapper;
using DAL;
using DAL.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using synoNor.Common.Extension;
using synoNor.Common.Helper;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using CommonResponse = synoNor.Common.Models.Response.CommonResponse;
using CommonUtilities;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Service for purchase items, their group, subgroup and type lookups, purchase reports, and
    /// bulk import; all data access goes through the three injected providers, and the mapper is
    /// passed on to ServiceBase.
    /// </summary>
    public class PurchaseItemServiceAsync : ServiceBase, IPurchaseItemServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;
        /// <summary>
        /// Item provider used for item lookups, the master data of the bulk import and the bulk
        /// insert itself; the customer provider resolves company names and suppliers, and the
        /// purchase provider serves the invoice, PO and amount-trend reports.
        /// </summary>
        private ItemDataProvider _ItemDataProvider;
        private CustomerDataProvider _CustomerDataProvider;
        private PurchaseDataProvider _purchaseDataProvider;
        public PurchaseItemServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService,
            ItemDataProvider itemDataProvider, CustomerDataProvider customerDataProvider, PurchaseDataProvider purchaseDataProvider
           ) : base(mapper)
        {
            _QueryService = QueryService;
            _ItemDataProvider = itemDataProvider;
            _CustomerDataProvider = customerDataProvider;
            _purchaseDataProvider = purchaseDataProvider;
        }
        /// <summary>
        /// Builds an ItemRequestContext from the request and returns the item-name rows from
        /// GetItemName; the provider call is synchronous, so the work is done before the returned
        /// task exists.
        /// </summary>
        public async Task<IEnumerable<SetPurchaseItemDetail>> GetPurchaseItemList(GetPurchaseItemDetail getpurchaseitemdetail)
        {
            ItemRequestContext ITR = new ItemRequestContext();
            // Convert.ToInt32 throws for a value that cannot be converted to an int, so EntityID
            // must hold a number in int range.
            ITR.EntityId = Convert.ToInt32(getpurchaseitemdetail.EntityID);
            ITR.OnlyPurchaseItem = getpurchaseitemdetail.OnlyPurchaseItem;
            ITR.AllItem = getpurchaseitemdetail.AllItem;
            // Each of these four ids goes through ToString and Guid.Parse, so each must render as
            // valid GUID text, or Guid.Parse throws FormatException before the provider is called.
            ITR.ItemGroupId = System.Guid.Parse(getpurchaseitemdetail.itemGroupId.ToString());
            ITR.ItemSubGroupId = System.Guid.Parse(getpurchaseitemdetail.ItemSubGroupId.ToString());
            ITR.ItemTypeId = System.Guid.Parse(getpurchaseitemdetail.ItemTypeId.ToString());
            ITR.PurchaseItemId = System.Guid.Parse(getpurchaseitemdetail.PurchaseItemId.ToString());
            ITR.SysDepartmentId = getpurchaseitemdetail.SysDepartmentId;
            ITR.IsAllLoad = getpurchaseitemdetail.IsAllLoad;
            ITR.OnlyIssueAsConsumed = getpurchaseitemdetail.OnlyIssueAsConsumed;
            ITR.PageType = getpurchaseitemdetail.PageType;
            ITR.CustomerId = getpurchaseitemdetail.CustomerId;

            // The DataTable rows are mapped by column name onto SetPurchaseItemDetail through the
            // ToList extension; a query with no matches gives an empty list.
            DataTable dt = _ItemDataProvider.GetItemName(ITR);
            List<SetPurchaseItemDetail> response = new List<SetPurchaseItemDetail>();
            response = dt.ToList<SetPurchaseItemDetail>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Same mapping as GetPurchaseItemList, except that PurchaseItemId and OnlyIssueAsConsumed
        /// are not set (they keep their defaults) and the rows come from GetItemCode.
        /// </summary>
        public async Task<IEnumerable<SetPurchaseItemDetail>> GetPurchaseItemCodeList(GetPurchaseItemDetail getpurchaseitemdetail)
        {
            ItemRequestContext ITR = new ItemRequestContext();

            ITR.EntityId = Convert.ToInt32(getpurchaseitemdetail.EntityID);
            ITR.OnlyPurchaseItem = getpurchaseitemdetail.OnlyPurchaseItem;
            ITR.AllItem = getpurchaseitemdetail.AllItem;
            ITR.ItemGroupId = System.Guid.Parse(getpurchaseitemdetail.itemGroupId.ToString());
            ITR.ItemSubGroupId = System.Guid.Parse(getpurchaseitemdetail.ItemSubGroupId.ToString());
            ITR.ItemTypeId = System.Guid.Parse(getpurchaseitemdetail.ItemTypeId.ToString());
            ITR.SysDepartmentId = getpurchaseitemdetail.SysDepartmentId;
            ITR.IsAllLoad = getpurchaseitemdetail.IsAllLoad;
            ITR.PageType = getpurchaseitemdetail.PageType;
            ITR.CustomerId = getpurchaseitemdetail.CustomerId;
            DataTable dt = _ItemDataProvider.GetItemCode(ITR);
            List<SetPurchaseItemDetail> response = new List<SetPurchaseItemDetail>();
            response = dt.ToList<SetPurchaseItemDetail>();
            return await Task.FromResult(response);
        }


        /// <summary>
        /// Returns the combined name and code details for one entity; only EntityId is set on the
        /// context.
        /// </summary>
        public async Task<IEnumerable<SetPurchaseItemDetail>> GetAllPurchaseItemList(long entityId)
        {
            ItemRequestContext ITR = new ItemRequestContext();
            // The long id is narrowed to int; a value outside int range makes Convert.ToInt32
            // throw OverflowException.
            ITR.EntityId = Convert.ToInt32(entityId);
            DataTable dt = _ItemDataProvider.GetItemNameItemCodeDetails(ITR);
            List<SetPurchaseItemDetail> response = new List<SetPurchaseItemDetail>();
            response = dt.ToList<SetPurchaseItemDetail>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Reads a DataSet whose first three tables must be, in this order, the items, their
        /// parameters and their supplier details, and joins the last two onto each item by
        /// PurchaseItemId.
        /// </summary>
        public async Task<IEnumerable<SetPurchaseItem>> GetPurchaseItems(long entityId)
        {
            DataSet dataSet = _ItemDataProvider.GetPurchaseItems(entityId);
            // Tables are read by index, so a result with fewer than three tables throws
            // IndexOutOfRangeException.
            List<SetPurchaseItem> purchaseItems = dataSet.Tables[0].DataTableToList<SetPurchaseItem>();
            List<ItemParameter> parameters = dataSet.Tables[1].DataTableToList<ItemParameter>();
            List<SupplierDetail> supplierDetails = dataSet.Tables[2].DataTableToList<SupplierDetail>();
            // Each item scans the full parameter and supplier lists, so the work grows as items
            // times rows; an item with no matching rows gets an empty list, not null.
            foreach (var item in purchaseItems)
            {
                item.ItemParameters = parameters.Where(x => x.PurchaseItemId == item.PurchaseItemId)?.Select(s => s.Parameter)?.ToList();
                // Only SupplierName and ProductName are copied into each new SupplierDetail, so
                // other columns of the supplier table are not returned.
                item.SupplierDetails = supplierDetails.Where(x => x.PurchaseItemId == item.PurchaseItemId)?.Select(s => new SupplierDetail
                {
                    SupplierName = s.SupplierName,
                    ProductName = s.ProductName
                })?.ToList();
            }
            return await Task.FromResult(purchaseItems);
        }

        /// <summary>
        /// Reuses GetItemName for the average-purchase-rate screen with only the entity and the
        /// three category ids set; other context fields keep their defaults, so the rows may differ
        /// from GetPurchaseItemList for the same ids.
        /// </summary>
        public async Task<IEnumerable<SetPurchaseItemDetail>> GetPurchaseItemNames(GetAvgPurchaseRateItemName getAvgPurchaseRateItemName)
        {
            ItemRequestContext ITR = new ItemRequestContext();
            ITR.EntityId = Convert.ToInt32(getAvgPurchaseRateItemName.EntityId);
            ITR.ItemGroupId = System.Guid.Parse(getAvgPurchaseRateItemName.ItemGroupId.ToString());
            ITR.ItemSubGroupId = System.Guid.Parse(getAvgPurchaseRateItemName.ItemSubGroupId.ToString());
            ITR.ItemTypeId = System.Guid.Parse(getAvgPurchaseRateItemName.ItemTypeId.ToString());

            DataTable dt = _ItemDataProvider.GetItemName(ITR);
            List<SetPurchaseItemDetail> response = new List<SetPurchaseItemDetail>();
            response = dt.ToList<SetPurchaseItemDetail>();
            return await Task.FromResult(response);
        }

        #region Bulk Import
        /// <summary>
        /// Validates each requested item, resolves its names to ids against this company's master
        /// data, and inserts only the items with no errors. Example: 5 items are sent, 2 fail
        /// validation, and the insert succeeds. Data becomes "3 out of 5 Data Inserted
        /// Successfully!" and ErrorDetails holds the failed items' errors. If all 5 fail, nothing
        /// is inserted and Data reports the number of error records, not the number of items.
        /// </summary>
        public async Task<CommonResponse> InsertPurchaseItems(RequestPurchaseDetail purchaseDetail)
        {
            var commonResponse = new CommonResponse();
            List<CastingError> errorRecords = new List<CastingError>();
            string nullErrorMessage = "Value can't be null or empty";
            // Format string whose {0} takes the field name, as used for ConversionRatio below.
            string zeroErrorMessage = "{0} can't be null or '0'";
            long entityId = 0;
            // A null request or a null item list counts as zero items and falls through to the "No
            // records found to insert!" error.
            int requestedItemCount = (purchaseDetail != null && purchaseDetail.PurchaseItems != null) ? purchaseDetail.PurchaseItems.Count : 0;

            if (requestedItemCount > 0)
            {
                if (string.IsNullOrEmpty(purchaseDetail.CompanyName))
                {
                    errorRecords.Add(new CastingError { FieldName = "CompanyName", Message = "Company Name can't be null or empty" });
                }
                else
                {
                    // The trimmed company name is resolved to an entity id; only a positive id is
                    // treated as found, and every later lookup and inserted row is scoped to it.
                    entityId = _CustomerDataProvider.ValidateEntityName(purchaseDetail.CompanyName.Trim());
                    if (entityId > 0)
                    {
                        #region Setup Table Formats
                        // Column names of these three tables are passed straight to
                        // BulkInsertPurchaseItems, so renaming or removing one changes what the
                        // provider receives.
                        DataTable dtSupplierDetail = new DataTable();
                        dtSupplierDetail.Columns.Add("PurchaseItemId");
                        dtSupplierDetail.Columns.Add("CustomerId");
                        dtSupplierDetail.Columns.Add("ProductName");

                        DataTable dtParameter = new DataTable();
                        dtParameter.Columns.Add("PurchaseItemId");
                        dtParameter.Columns.Add("ItemParameter");

                        DataTable dtPurchaseItem = new DataTable();
                        dtPurchaseItem.Columns.Add("EntityId");
                        dtPurchaseItem.Columns.Add("PurchaseItemId");
                        dtPurchaseItem.Columns.Add("ItemName");
                        dtPurchaseItem.Columns.Add("ItemCode");
                        dtPurchaseItem.Columns.Add("GroupId");
                        dtPurchaseItem.Columns.Add("PurchaseItemCategoryId");
                        dtPurchaseItem.Columns.Add("PurchaseItemTypeId");
                        dtPurchaseItem.Columns.Add("ShortCode");
                        dtPurchaseItem.Columns.Add("UOMId");
                        dtPurchaseItem.Columns.Add("SecondoryUOMId");
                        dtPurchaseItem.Columns.Add("ConversionRatio");
                        dtPurchaseItem.Columns.Add("ChargingMaterialType");
                        dtPurchaseItem.Columns.Add("IsBOQ");
                        dtPurchaseItem.Columns.Add("IsMoldingMaterial");
                        dtPurchaseItem.Columns.Add("IsIssueAsConsumed");
                        dtPurchaseItem.Columns.Add("MinStockLevel");
                        dtPurchaseItem.Columns.Add("MaxStockLevel");
                        dtPurchaseItem.Columns.Add("OrderLeadTime");
                        dtPurchaseItem.Columns.Add("MinOrderQty");
                        dtPurchaseItem.Columns.Add("StoreId");
                        dtPurchaseItem.Columns.Add("StoreLocation");
                        dtPurchaseItem.Columns.Add("PackingSize");
                        dtPurchaseItem.Columns.Add("Remarks");
                        dtPurchaseItem.Columns.Add("IsNonConsumable");
                        dtPurchaseItem.Columns.Add("TariffCode");
                        dtPurchaseItem.Columns.Add("ShelfLife");
                        #endregion

                        #region Get Master-Data
                        // All master data is loaded once, before the loop, and every check below
                        // is an in-memory case-insensitive match against these lists; names
                        // created during this import are not in them.
                        var purchaseItemCodes = await _ItemDataProvider.GetPurchaseItemCodesByEntityId<SetPurchaseItemCode>(entityId).ConfigureAwait(false);
                        var groupMaster = await _ItemDataProvider.GetPurchaseItemGroupMaster<SetPurchaseGroupMaster>(entityId).ConfigureAwait(false);
                        var subGroupMaster = await _ItemDataProvider.GetPurchaseItemCategoryMaster<SetPurchaseItemCategoryMaster>(entityId).ConfigureAwait(false);
                        var itemTypeMaster = await _ItemDataProvider.GetPurchaseItemTypeMaster<SetPurchaseItemTypeMaster>(entityId).ConfigureAwait(false);
                        var uomMaster = await _ItemDataProvider.GetUOMMasterLookup<SetUOMMasterLookup>(entityId).ConfigureAwait(false);
                        var supplierMaster = await _CustomerDataProvider.GetSupplierLookup<SetSupplierLookup>(entityId).ConfigureAwait(false);
                        var storeMaster = await _ItemDataProvider.GetStoreLookup<SetStoreLookup>(entityId).ConfigureAwait(false);
                        #endregion

                        #region Iterate all Items
                        foreach (var item in purchaseDetail.PurchaseItems)
                        {
                            // A new id per item links its main row to its supplier and parameter
                            // rows in the other two tables; it is generated even for items later
                            // rejected.
                            Guid purchaseItemId = Guid.NewGuid();
                            // Guid.Empty marks an optional lookup that was not given; such fields
                            // are left unset (DBNull) in the item row.
                            Guid purchaseItemGroupId = Guid.Empty;
                            Guid purchaseItemCategoryId = Guid.Empty;
                            Guid purchaseItemTypeId = Guid.Empty;
                            Guid storeId = Guid.Empty;
                            Guid uomId = Guid.Empty;
                            Guid secondoryUOMId = Guid.Empty;
                            // Flags stored as 0/1; MaterialType sets exactly one of them for a
                            // valid item.
                            int IsCharging = 0;
                            int IsBOQ = 0;
                            int IsMolding = 0;
                            int IsIssueAsConsumed = 0;

                            // Supplier and parameter rows are collected here and only moved into
                            // the shared tables when the item passes, so a rejected item leaves no
                            // rows behind.
                            List<DataRow> drSupplierDetails = new List<DataRow>();
                            List<DataRow> drParameters = new List<DataRow>();
                            // Used as CastingName in every error for this item, so errors for an
                            // item with no name carry an empty string.
                            string _itemName = item.ItemName ?? "";


                            #region Setup Item Data Table Columns
                            var patternId = Guid.NewGuid();
                            var errors = new List<CastingError>();

                            #endregion

                            #region Validate Purchase Item
                            if (string.IsNullOrEmpty(item.ItemName))
                            {
                                errors.Add(new CastingError { CastingName = _itemName, FieldName = "ItemName", Message = nullErrorMessage });
                            }
                            if (string.IsNullOrEmpty(item.ItemCode))
                            {
                                errors.Add(new CastingError { CastingName = _itemName, FieldName = "ItemCode", Message = nullErrorMessage });
                            }
                            else
                            {
                                // ItemCode is compared case-insensitively with codes already
                                // stored for the entity; "abc1" is rejected if "ABC1" exists.
                                if (purchaseItemCodes.Any(x => x.ItemCode.ToLower() == item.ItemCode.ToLower()))
                                {
                                    errors.Add(new CastingError { CastingName = _itemName, FieldName = "ItemCode", Message = "ItemCode: " + item.ItemCode + " already exists" });
                                }
                            }
                            // GroupName, SubGroupName, ItemType and StoreName are optional: left
                            // empty they add no error, but a given name with no master match does.
                            if (!string.IsNullOrEmpty(item.GroupName))
                            {
                                if (groupMaster.Any(x => x.GroupName.ToLower() == item.GroupName.ToLower()))
                                    purchaseItemGroupId = groupMaster.First(x => x.GroupName.ToLower() == item.GroupName.ToLower()).PurchaseItemGroupId;
                                else
                                {
                                    errors.Add(new CastingError { CastingName = _itemName, FieldName = "GroupName", Message = "GroupName: " + item.GroupName + " does not exists" });
                                }
                            }
                            if (!string.IsNullOrEmpty(item.SubGroupName))
                            {
                                if (subGroupMaster.Any(x => x.CategoryName.ToLower() == item.SubGroupName.ToLower()))
                                    purchaseItemCategoryId = subGroupMaster.First(x => x.CategoryName.ToLower() == item.SubGroupName.ToLower()).PurchaseItemCategoryId;
                                else
                                {
                                    errors.Add(new CastingError { CastingName = _itemName, FieldName = "SubGroupName", Message = "SubGroupName: " + item.SubGroupName + " does not exists" });
                                }
                            }
                            if (!string.IsNullOrEmpty(item.ItemType))
                            {
                                if (itemTypeMaster.Any(x => x.TypeName.ToLower() == item.ItemType.ToLower()))
                                {
                                    purchaseItemTypeId = itemTypeMaster.First(x => x.TypeName.ToLower() == item.ItemType.ToLower()).PurchaseItemTypeId;
                                }
                                else
                                {
                                    errors.Add(new CastingError { CastingName = _itemName, FieldName = "ItemType", Message = "ItemType: " + item.ItemType + " does not exists" });
                                }
                            }
                            if (!string.IsNullOrEmpty(item.StoreName))
                            {
                                if (storeMaster.Any(x => x.StoreName.ToLower() == item.StoreName.ToLower()))
                                {
                                    storeId = storeMaster.First(x => x.StoreName.ToLower() == item.StoreName.ToLower()).StoreId;
                                }
                                else
                                {
                                    errors.Add(new CastingError { CastingName = _itemName, FieldName = "StoreName", Message = "StoreName: " + item.StoreName + " does not exists" });
                                }
                            }
                            // UOM and SecondaryUOM are both required and both resolved against the
                            // same UOM master list.
                            if (string.IsNullOrEmpty(item.UOM))
                            {
                                errors.Add(new CastingError { CastingName = _itemName, FieldName = "UOM", Message = nullErrorMessage });
                            }
                            else
                            {
                                if (uomMaster.Any(x => x.UOM.ToLower() == item.UOM.ToLower()))
                                    uomId = uomMaster.First(x => x.UOM.ToLower() == item.UOM.ToLower()).UOMId;
                                else
                                {
                                    errors.Add(new CastingError { CastingName = _itemName, FieldName = "UOM", Message = "UOM: " + item.UOM + " does not exists" });
                                }
                            }
                            if (string.IsNullOrEmpty(item.SecondaryUOM))
                            {
                                errors.Add(new CastingError { CastingName = _itemName, FieldName = "SecondaryUOM", Message = nullErrorMessage });
                            }
                            else
                            {
                                if (uomMaster.Any(x => x.UOM.ToLower() == item.SecondaryUOM.ToLower()))
                                    secondoryUOMId = uomMaster.First(x => x.UOM.ToLower() == item.SecondaryUOM.ToLower()).UOMId;
                                else
                                {
                                    errors.Add(new CastingError { CastingName = _itemName, FieldName = "SecondaryUOM", Message = "SecondaryUOM: " + item.SecondaryUOM + " does not exists" });
                                }
                            }
                            // Only zero is rejected here; the message format reads
                            // "ConversionRatio can't be null or '0'".
                            if (item.ConversionRatio == 0)
                            {
                                errors.Add(new CastingError { CastingName = _itemName, FieldName = "ConversionRatio", Message = string.Format(zeroErrorMessage, "ConversionRatio") });
                            }
                            if (string.IsNullOrEmpty(item.MaterialType))
                            {
                                errors.Add(new CastingError { CastingName = _itemName, FieldName = "MaterialType", Message = nullErrorMessage });
                            }
                            else
                            {
                                // The comparison is case-insensitive against the enum member
                                // names, so "boq" sets IsBOQ; any other text adds an error listing
                                // the four accepted names.
                                if (string.Equals(item.MaterialType, MaterialType.Charging.ToString(), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    IsCharging = 1;
                                }
                                else if (string.Equals(item.MaterialType, MaterialType.BOQ.ToString(), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    IsBOQ = 1;
                                }
                                else if (string.Equals(item.MaterialType, MaterialType.Molding.ToString(), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    IsMolding = 1;
                                }
                                else if (string.Equals(item.MaterialType, MaterialType.IssueAsConsumed.ToString(), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    IsIssueAsConsumed = 1;
                                }
                                else
                                {
                                    errors.Add(new CastingError
                                    {
                                        CastingName = _itemName,
                                        FieldName = "MaterialType",
                                        Message = $"MaterialType: {item.MaterialType} does not exists, it must be only {MaterialType.Charging.ToString()} or {MaterialType.BOQ.ToString()} or {MaterialType.Molding.ToString()} or {MaterialType.IssueAsConsumed.ToString()}"
                                    });
                                }
                            }
                            // An item needs at least one supplier; the error is added but the loop
                            // below still runs over an empty list.
                            if (item.SupplierDetails == null || item.SupplierDetails.Count == 0)
                            {
                                errors.Add(new CastingError { CastingName = _itemName, FieldName = "SupplierDetails", Message = "SupplierDetails should have atleast one record" });
                            }
                            #endregion

                            #region Iterate Supplier-Details
                            // A null supplier list is replaced by an empty one so the loop is
                            // skipped instead of throwing.
                            foreach (var supplier in item.SupplierDetails ?? new List<SupplierDetail>())
                            {
                                bool hasError = false;
                                Guid supplierId = Guid.Empty;
                                if (string.IsNullOrEmpty(supplier.SupplierName))
                                {
                                    errors.Add(new CastingError { CastingName = _itemName, FieldName = "SupplierDetails.SupplierName", Message = nullErrorMessage });
                                    hasError = true;
                                }
                                else
                                {
                                    // The supplier name is trimmed before matching, while master
                                    // names are compared as stored.
                                    if (supplierMaster.Any(m => m.SupplierName.ToLower() == supplier.SupplierName.Trim().ToLower()))
                                    {
                                        supplierId = supplierMaster.First(m => m.SupplierName.ToLower() == supplier.SupplierName.Trim().ToLower()).SupplierId;
                                    }
                                    else
                                    {
                                        errors.Add(new CastingError { CastingName = _itemName, FieldName = "SupplierDetails.SupplierName", Message = "Supplier with Name: " + supplier.SupplierName + " does not exists!" });
                                        hasError = true;
                                    }
                                }
                                if (string.IsNullOrEmpty(supplier.ProductName))
                                {
                                    errors.Add(new CastingError { CastingName = _itemName, FieldName = "SupplierDetails.ProductName", Message = nullErrorMessage });
                                    hasError = true;
                                }

                                // The first supplier with any error stops the loop, so later
                                // suppliers of this item are not validated and produce no errors;
                                // the item is rejected anyway because errors is not empty.
                                if (hasError)
                                    break;

                                // The row is created from the table's schema but not added yet; it
                                // is added only if the whole item passes.
                                DataRow dr = dtSupplierDetail.NewRow();
                                dr["PurchaseItemId"] = purchaseItemId;
                                dr["CustomerId"] = supplierId;
                                dr["ProductName"] = supplier.ProductName;
                                drSupplierDetails.Add(dr);
                            }
                            #endregion

                            #region Validate Item-Parameter
                            // Parameters are optional and never produce errors; null or empty
                            // strings are dropped, so ["A", "", "B"] gives two rows.
                            foreach (var param in item.ItemParameters ?? new List<string>())
                            {
                                if (!string.IsNullOrEmpty(param))
                                {
                                    DataRow dr = dtParameter.NewRow();
                                    dr["PurchaseItemId"] = purchaseItemId;
                                    dr["ItemParameter"] = param;
                                    drParameters.Add(dr);
                                }
                            }
                            #endregion

                            // Any error rejects the whole item and only its errors are kept; the
                            // other items still go on.
                            if (errors.Count > 0)
                            {
                                errorRecords.AddRange(errors);
                            }
                            else
                            {
                                DataRow drPurchaseItem = dtPurchaseItem.NewRow();
                                drPurchaseItem["EntityId"] = entityId;
                                drPurchaseItem["PurchaseItemId"] = purchaseItemId;
                                drPurchaseItem["ItemName"] = item.ItemName;
                                drPurchaseItem["ItemCode"] = item.ItemCode;
                                drPurchaseItem["UOMId"] = uomId;
                                drPurchaseItem["SecondoryUOMId"] = secondoryUOMId;
                                drPurchaseItem["ConversionRatio"] = item.ConversionRatio;
                                drPurchaseItem["ChargingMaterialType"] = IsCharging;
                                drPurchaseItem["IsBOQ"] = IsBOQ;
                                drPurchaseItem["IsMoldingMaterial"] = IsMolding;
                                drPurchaseItem["IsIssueAsConsumed"] = IsIssueAsConsumed;
                                drPurchaseItem["IsNonConsumable"] = item.IsNonConsumable;
                                if (purchaseItemGroupId != Guid.Empty) drPurchaseItem["GroupId"] = purchaseItemGroupId;
                                if (purchaseItemCategoryId != Guid.Empty) drPurchaseItem["PurchaseItemCategoryId"] = purchaseItemCategoryId;
                                if (purchaseItemTypeId != Guid.Empty) drPurchaseItem["PurchaseItemTypeId"] = purchaseItemTypeId;
                                if (!string.IsNullOrEmpty(item.ShortCode)) drPurchaseItem["ShortCode"] = item.ShortCode;
                                // Numeric optional fields are written only when positive, so zero
                                // and negative values are stored as DBNull.
                                if (item.MinStockLevel > 0) drPurchaseItem["MinStockLevel"] = item.MinStockLevel;
                                if (item.MaxStockLevel > 0) drPurchaseItem["MaxStockLevel"] = item.MaxStockLevel;
                                if (item.OrderLeadTime > 0) drPurchaseItem["OrderLeadTime"] = item.OrderLeadTime;
                                if (item.MinOrderQty > 0) drPurchaseItem["MinOrderQty"] = item.MinOrderQty;
                                if (storeId != Guid.Empty) drPurchaseItem["StoreId"] = storeId;
                                if (!string.IsNullOrEmpty(item.StoreLocation)) drPurchaseItem["StoreLocation"] = item.StoreLocation;
                                if (item.PackingSize > 0) drPurchaseItem["PackingSize"] = item.PackingSize;
                                if (!string.IsNullOrEmpty(item.Remarks)) drPurchaseItem["Remarks"] = item.Remarks;
                                if (!string.IsNullOrEmpty(item.TariffCode)) drPurchaseItem["TariffCode"] = item.TariffCode;
                                if (item.ShelfLife > 0) drPurchaseItem["ShelfLife"] = item.ShelfLife;
                                dtPurchaseItem.Rows.Add(drPurchaseItem);

                                // The table is rebuilt from its existing rows plus this item's
                                // rows through CopyToDataTable; accepted items always bring at
                                // least one supplier row, so the source is never empty here.
                                var existingRows = dtSupplierDetail.Rows.Cast<DataRow>().ToList();
                                existingRows.AddRange(drSupplierDetails);
                                dtSupplierDetail = existingRows.CopyToDataTable();

                                var parameterExistingRows = dtParameter.Rows.Cast<DataRow>().ToList();
                                parameterExistingRows.AddRange(drParameters);
                                // CopyToDataTable throws InvalidOperationException on an empty
                                // sequence, so the parameter table is rebuilt only when there is
                                // at least one row; otherwise the empty table keeps its columns.
                                if (parameterExistingRows.Count > 0)
                                    dtParameter = parameterExistingRows.CopyToDataTable();
                            }

                        }
                        #endregion

                        int purchaseItemCount = dtPurchaseItem.Rows.Count;
                        int supplierDetailsCount = dtSupplierDetail.Rows.Count;
                        int parametersCount = dtParameter.Rows.Count;

                        // The database is called only when at least one item was accepted;
                        // otherwise the response carries only the validation errors.
                        if (purchaseItemCount > 0 && supplierDetailsCount > 0)
                        {
                            // All three tables go in one provider call; the first row of the
                            // returned table reports the outcome.
                            DataTable dtResult = await _ItemDataProvider.BulkInsertPurchaseItems(dtPurchaseItem, dtSupplierDetail, dtParameter).ConfigureAwait(false);
                            if (dtResult != null && dtResult.Rows.Count > 0)
                            {
                                var result = dtResult.Rows[0];
                                // IsSuccess equal to 1 means success. Otherwise a non-empty
                                // ErrorMessage becomes a "Database Error" record. An empty
                                // ErrorMessage adds nothing, and a result without either column
                                // adds a generic failure record.
                                if (dtResult.Columns.Contains("IsSuccess") && Convert.ToInt32(result["IsSuccess"]) == 1)
                                {
                                    // The count shows accepted items against requested items, so
                                    // "3 out of 5" means two items were rejected by validation.
                                    commonResponse.Data = $"{purchaseItemCount} out of {requestedItemCount} Data Inserted Successfully!";
                                }
                                else if (dtResult.Columns.Contains("ErrorMessage"))
                                {
                                    string errorMessage = Convert.ToString(result["ErrorMessage"]);
                                    if (!string.IsNullOrEmpty(errorMessage))
                                    {
                                        errorRecords.Add(new CastingError { FieldName = "", Message = "Database Error : " + errorMessage });
                                        commonResponse.ErrorDetails = errorRecords;
                                    }
                                }
                                else
                                {
                                    errorRecords.Add(new CastingError { FieldName = "", Message = "oops! Database operation was not successful." });
                                    commonResponse.ErrorDetails = errorRecords;
                                }
                            }

                        }
                    }
                    else
                    {
                        errorRecords.Add(new CastingError { FieldName = "CompanyName", Message = "Company Name: " + purchaseDetail.CompanyName + " does not exists" });
                    }
                }
            }
            else
            {
                errorRecords.Add(new CastingError { FieldName = "", Message = "No records found to insert!" });
            }

            // ErrorDetails is always set, even when the list is empty, and it replaces any
            // assignment made above with the same list.
            commonResponse.ErrorDetails = errorRecords;
            if (errorRecords.Count > 0)
            {
                // Data is replaced only when no success message was set, so a partly successful
                // import keeps "N out of M" and still carries its errors.
                if (string.IsNullOrEmpty((string)commonResponse.Data))
                    commonResponse.Data = $"{errorRecords.Count} errors found";

                // Errors are logged only when at least one record exists.
                GenerateErrorLog(errorRecords);
            }

            return commonResponse;
        }

        #endregion

        #region Itemtype dll
        /// <summary>
        /// Maps item-type rows by hand; PurchaseItemTypeId is read with Field&lt;Guid&gt;, so a
        /// DBNull in that column throws InvalidCastException.
        /// </summary>
        public async Task<IEnumerable<SetItemType>> GetItemType(GetPurchaseItemDetail getPurchaseItemDetail)
        {
            DataTable dt = _ItemDataProvider.GetItemType(getPurchaseItemDetail.EntityID, getPurchaseItemDetail.isPurchaseItem);
            List<SetItemType> response = new List<SetItemType>();
            response = dt.AsEnumerable().Select(row => new SetItemType
            {
                PurchaseItemTypeId = row.Field<Guid>("PurchaseItemTypeId"),
                TypeCode = row.Field<string>("TypeCode"),
                TypeName = row.Field<string>("TypeName"),
                TypeShortCode = row.IsNull("TypeShortCode") ? null : row.Field<string>("TypeShortCode")
            }).ToList();
            return await Task.FromResult(response);
        }
        #endregion

        #region itemgroup
        /// <summary>
        /// Entity id is converted to int here before the provider call; isPurchaseItem is passed
        /// through to pick the item kind.
        /// </summary>
        public async Task<IEnumerable<SetItemGroup>> GetItemGroup(GetPurchaseItemDetail getpurchaseitemdetail)
        {
            DataTable dt = _ItemDataProvider.GetItemGroup(Convert.ToInt32(getpurchaseitemdetail.EntityID), getpurchaseitemdetail.isPurchaseItem);
            List<SetItemGroup> response = new List<SetItemGroup>();
            response = dt.ToList<SetItemGroup>();
            return await Task.FromResult(response);
        }
        #endregion
        #region itemsubgroup
        /// <summary>
        /// Subgroups are filtered by the given group id, along with the entity and item kind.
        /// </summary>
        public async Task<IEnumerable<SetItemSubGroup>> GetItemSubGroup(GetPurchaseItemDetail getpurchaseitemdetail)
        {
            DataTable dt = _ItemDataProvider.GetItemSubGroup(getpurchaseitemdetail.EntityID, getpurchaseitemdetail.itemGroupId, getpurchaseitemdetail.isPurchaseItem);
            List<SetItemSubGroup> response = new List<SetItemSubGroup>();
            response = dt.ToList<SetItemSubGroup>();
            return await Task.FromResult(response);
        }
        #endregion
        #region GetPurchaseItems
        /// <summary>
        /// Takes no filter, so every row the provider returns is mapped to SetPurchaseItems.
        /// </summary>
        public async Task<IEnumerable<SetPurchaseItems>> GetPurchaseItems()
        {
            DataTable dt = _ItemDataProvider.GetPurchaseItems();
            List<SetPurchaseItems> response = new List<SetPurchaseItems>();
            response = dt.ToList<SetPurchaseItems>();
            return await Task.FromResult(response);
        }
        #endregion

        /// <summary>
        /// Passes all filters straight to the provider; the defaults send timeType 0, no supplier
        /// and entity 0.
        /// </summary>
        public async Task<IEnumerable<SetPurchasePriceTrendChart>> GetPurchasePriceTrendChart(
            DateTime fromDate,
            DateTime toDate,
            Guid purchaseItemId,
            int timeType = 0,
            Guid? supplierId = null,
            int entityId = 0)
        {
            return await _ItemDataProvider.GetPurchasePriceTrendChartAsync<SetPurchasePriceTrendChart>(fromDate, toDate, purchaseItemId, timeType, supplierId, entityId).ConfigureAwait(false);
        }

        /// <summary>
        /// Passes the thirteen filters to the pending-invoice query in the provider's positional
        /// order and returns each row as a dictionary from the helper, so the columns follow the
        /// query.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetPendingInvoiceReport(GetPendingInvoice getPendingInvoice)
        {
            try
            {
                DataTable dt = _purchaseDataProvider.GetPendingInvoice(

                  getPendingInvoice.supplierId,
                  getPendingInvoice.itemId,
                  getPendingInvoice.itemName,
                  getPendingInvoice.purchaseOrderId,
                  getPendingInvoice.castingId,
                  getPendingInvoice.castingName,
                  getPendingInvoice.groupId,
                  getPendingInvoice.subGroupId,
                  getPendingInvoice.typeId,
                  getPendingInvoice.inwardDateFrom,
                  getPendingInvoice.inwardDateTo,
                  getPendingInvoice.entityId,
                  getPendingInvoice.plantId
              );
                List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();
                response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
                return await Task.FromResult(response);
            }
            catch (Exception)
            {
                // throw; with no operand rethrows the caught exception with its stack trace
                // unchanged, so the caller sees the provider's exception.
                throw;
            }
        }

        public async Task<IEnumerable<SetPONo>> GetPONo(GetPONo getPONo)
        {
            // Arguments are positional, so their order must match GetPONoFilter's parameter list.
            DataTable dt = _purchaseDataProvider.GetPONoFilter(
                getPONo.entityId,
                getPONo.plantId,
                getPONo.pONo,
                getPONo.inwardId,
                getPONo.purchaseOrderId,
                getPONo.dateFrom,
                getPONo.dateTo,
                getPONo.supplierId,
                getPONo.purchaseItemId,
                getPONo.customerId,
                getPONo.purchaseItemGroupId,
                getPONo.purchaseItemSubGroupId,
                getPONo.purchaseItemTypeId,
                getPONo.startDate,
                getPONo.endDate,
                getPONo.isPendingInward,
                getPONo.storeSummary,
                getPONo.orderDateFrom,
                getPONo.orderDateTo,
                getPONo.itemId,
                getPONo.castingId,
                getPONo.castingName,
                getPONo.seriesId,
                getPONo.itemName,
                getPONo.reportType
                );
            List<SetPONo> response = new List<SetPONo>();
            // Only PurchaseOrderId and PONo are read from each row; any other column is ignored.
            foreach (DataRow row in dt.Rows)
            {
                SetPONo setPONo = new SetPONo();

                string PurchaseOrderIdString = row["PurchaseOrderId"].ToString();
                if (!string.IsNullOrEmpty(PurchaseOrderIdString))
                {
                    Guid castingId;
                    // An empty or non-GUID PurchaseOrderId leaves the property at its default
                    // instead of failing the whole list.
                    if (Guid.TryParse(PurchaseOrderIdString, out castingId))
                    {
                        setPONo.PurchaseOrderId = castingId;
                    }
                }
                // A DBNull PONo becomes an empty string through ToString.
                setPONo.PONo = Convert.ToString(row["PONo"].ToString());

                response.Add(setPONo);
            }
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Only EntityId and PlantId of the request object are used for the month-on-month amount
        /// trend.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetPurchaseAmountTrendMoMChart(GetProductionVsRejectionTrendDrillThroughData obj)
        {
            DataTable dt = _purchaseDataProvider.PurchaseAmountTrendMoMChart(obj.EntityId, obj.PlantId);
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetPurchaseAmountTrendChartDrillThrough
            (GetPurchaseAmountTrendChartDrillThrough obj)
        {
            // Drill-through for one month of the amount trend: year, month, entity and plant-id
            // string are passed in that order.
            DataTable dt = _purchaseDataProvider.GetPurchaseAmountTrendChartDrillThrough(
                obj.startYear,
                obj.invoiceMonth,
                obj.entityid,
                obj.plantIdString);
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetRateContractBOMItems(PODetailsRequestContext obj)
        {
            // The whole request context is handed to the provider, and the rows come back as
            // dictionaries keyed by column name.
            DataTable dt = _purchaseDataProvider.GetRateContractBOMItems(obj);
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Overload of GetPurchaseItemNames that awaits an async provider call and uses only
        /// EntityId; the rows are returned as dictionaries.
        /// </summary>
        public async Task<IEnumerable<object>> GetPurchaseItemNames(ItemRequestContext obj)
        {
            DataTable dt = await _ItemDataProvider.GetPurchaseItemNames(obj.EntityId);
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Price-trend rows for every purchase item of the entity; only EntityId is used.
        /// </summary>
        public async Task<IEnumerable<object>> GetPurchaseItemsPriceTrend(ItemRequestContext obj)
        {
            DataTable dt = await _ItemDataProvider.GetPurchaseItemsPriceTrend(obj.EntityId);
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Supplier-level price trend for one item, filtered by EntityId and PurchaseItemId.
        /// </summary>
        public async Task<IEnumerable<object>> GetPurchaseItemsPriceTrendSupplier(ItemRequestContext obj)
        {
            DataTable dt = await _ItemDataProvider.GetPurchaseItemsPriceTrendSupplier(obj.EntityId, obj.PurchaseItemId);
            List<Dictionary<string, object>> response = new List<Dictionary<string, object>>();
            response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

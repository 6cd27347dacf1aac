/*
 * Maps the purchase item master's stored procedures onto three private helpers chosen by result
 * shape. The procedures also cover stores, item types, categories, groups and departments. Table
 * returns rows, NonQuery returns the count ExecuteNonQuery reports, and Exists returns a yes or
 * no. All three fill parameters through AddAll, so every call sends the request's full field set
 * whatever the procedure uses. Each helper runs its query synchronously and wraps the outcome with
 * Task.FromResult, so a database error is thrown from the call itself.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class PurchaseItemMasterDataProvider
    {
        /// <summary>
        /// Returns the procedure's table inside a completed task; the only difference from NonQuery
        /// and Exists is which base method reads the result.
        /// </summary>
        private Task<DataTable> Table(string procedureName, PurchaseItemMasterRequestContext obj) =>
            Task.FromResult(GetDataTable(procedureName, p => AddAll(p, obj)));

        /// <summary>
        /// Insert, update, delete and activation calls land here. The int is passed back unchanged,
        /// so callers decide what a zero means.
        /// </summary>
        private Task<int> NonQuery(string procedureName, PurchaseItemMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery(procedureName, p => AddAll(p, obj)));

        /// <summary>
        /// Converts with Convert.ToInt32, then applies a strict greater-than-zero test. A scalar of
        /// 3 gives true; 0 or a negative value gives false. A null scalar also converts to 0 and
        /// gives false, while a DBNull scalar would throw instead.
        /// </summary>
        private Task<bool> Exists(string procedureName, PurchaseItemMasterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar(procedureName, p => AddAll(p, obj))) > 0);

        /// <summary>
        /// Every procedure of the item master takes the same parameter list, the request's fields.
        /// </summary>
        private static void AddAll(MySqlConnector.MySqlParameterCollection p, PurchaseItemMasterRequestContext obj)
        {
            // Thirty-seven parameters in all, added in this order with no null or blank mapping. A
            // new request field reaches the procedures only once it is added here, and
            // FetchUOMAsync bypasses this list and sends @IsAll alone.
            p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@UserId", obj.UserId); p.AddWithValue("@PurchaseItemID", obj.PurchaseItemID);
            p.AddWithValue("@ItemName", obj.ItemName); p.AddWithValue("@ItemCode", obj.ItemCode); p.AddWithValue("@ShortCode", obj.ShortCode);
            p.AddWithValue("@PurchaseItemGroupId", obj.PurchaseItemGroupId); p.AddWithValue("@PurchaseItemCategoryId", obj.PurchaseItemCategoryId); p.AddWithValue("@PurchaseItemTypeId", obj.PurchaseItemTypeId);
            p.AddWithValue("@UOMId", obj.UOMId); p.AddWithValue("@SecondoryUOMId", obj.SecondoryUOMId); p.AddWithValue("@ConversionRatio", obj.ConversionRatio);
            p.AddWithValue("@MinStockLevel", obj.MinStockLevel); p.AddWithValue("@MaxStockLevel", obj.MaxStockLevel); p.AddWithValue("@OrderLeadTime", obj.OrderLeadTime);
            p.AddWithValue("@MinOrderQty", obj.MinOrderQty); p.AddWithValue("@Rate", obj.Rate); p.AddWithValue("@StoreId", obj.StoreId); p.AddWithValue("@StoreLocation", obj.StoreLocation);
            p.AddWithValue("@Remarks", obj.Remarks); p.AddWithValue("@TariffCode", obj.TariffCode); p.AddWithValue("@ShelfLife", obj.ShelfLife); p.AddWithValue("@PackingSize", obj.PackingSize);
            p.AddWithValue("@ChargingMaterialType", obj.ChargingMaterialType); p.AddWithValue("@IsBOQ", obj.IsBOQ); p.AddWithValue("@IsMoldingMaterial", obj.IsMoldingMaterial);
            p.AddWithValue("@IsIssueAsConsumed", obj.IsIssueAsConsumed); p.AddWithValue("@IsNonConsumable", obj.IsNonConsumable); p.AddWithValue("@IsSample", obj.IsSample);
            p.AddWithValue("@MSDSFileName", obj.MSDSFileName); p.AddWithValue("@Id", obj.Id); p.AddWithValue("@Code", obj.Code); p.AddWithValue("@Name", obj.Name);
            p.AddWithValue("@IsActive", obj.IsActive); p.AddWithValue("@IsAll", obj.IsAll); p.AddWithValue("@DepartmentId", obj.DepartmentId); p.AddWithValue("@SearchText", obj.SearchText);
        }

        /// <summary>
        /// Each method below only names a procedure and a helper. The helper fixes the return type,
        /// so moving a procedure from Table to Exists changes what callers receive.
        /// </summary>
        public Task<DataTable> FetchOrderNoAsync(PurchaseItemMasterRequestContext obj) => Table("FetchOrderNo", obj);
        public Task<DataTable> Fetch_ItemQualityPeraMappingAsync(PurchaseItemMasterRequestContext obj) => Table("Fetch_ItemQualityPeraMapping", obj);
        public Task<bool> CheckPurchaseItemStockAndOrderExistAsync(PurchaseItemMasterRequestContext obj) => Exists("CheckPurchaseItemStockAndOrderExist", obj);
        public Task<DataTable> FetchDepartmentAsync(PurchaseItemMasterRequestContext obj) => Table("FetchDepartment", obj);
        public Task<DataTable> Fetch_Supplier_Name_With_FiltersAsync(PurchaseItemMasterRequestContext obj) => Table("Fetch_Supplier_Name_With_Filters", obj);
        public Task<DataTable> Fetch_Customer_Name_With_FiltersAsync(PurchaseItemMasterRequestContext obj) => Table("Fetch_Customer_Name_With_Filters", obj);
        /// <summary>
        /// Builds its own scalar call instead of using Exists, so the raw integer is returned
        /// rather than a yes or no; a null scalar comes back as 0.
        /// </summary>
        public Task<int> Fetch_New_Customer_Or_ApprovalAsync(PurchaseItemMasterRequestContext obj) => Task.FromResult(Convert.ToInt32(ExecuteScalar("Fetch_New_Customer_Or_Approval", p => AddAll(p, obj))));
        public Task<int> Insert_Purchase_Item_masterAsync(PurchaseItemMasterRequestContext obj) => NonQuery("Insert_Purchase_Item_master", obj);
        public Task<DataTable> FetchLastEnteredItemAsync(PurchaseItemMasterRequestContext obj) => Table("FetchLastEnteredItem", obj);
        public Task<int> Update_Purchase_Item_masterAsync(PurchaseItemMasterRequestContext obj) => NonQuery("Update_Purchase_Item_master", obj);
        public Task<DataTable> Fetch_Store_CodeAsync(PurchaseItemMasterRequestContext obj) => Table("Fetch_Store_Code", obj);
        public Task<int> Insert_Store_DetailsAsync(PurchaseItemMasterRequestContext obj) => NonQuery("Insert_Store_Details", obj);
        public Task<int> Update_Store_DetailsAsync(PurchaseItemMasterRequestContext obj) => NonQuery("Update_Store_Details", obj);
        public Task<int> Delete_Store_DetailsAsync(PurchaseItemMasterRequestContext obj) => NonQuery("Delete_Store_Details", obj);
        /// <summary>
        /// Unlike CheckPurchaseItemShortCodeAsync, which yields a bool, the item code and item name
        /// checks return the procedure's table and leave the decision to the caller.
        /// </summary>
        public Task<DataTable> CheckItemCodeExistAsync(PurchaseItemMasterRequestContext obj) => Table("CheckItemCodeExist", obj);
        public Task<bool> CheckPurchaseItemShortCodeAsync(PurchaseItemMasterRequestContext obj) => Exists("CheckPurchaseItemShortCode", obj);
        public Task<DataTable> CheckItemNameExistOrNotAsync(PurchaseItemMasterRequestContext obj) => Table("CheckItemNameExistOrNot", obj);
        public Task<DataTable> FetchMaxNumberUsingCategoryIdAsync(PurchaseItemMasterRequestContext obj) => Table("FetchMaxNumberUsingCategoryId", obj);
        /// <summary>
        /// From here the methods drop the Async suffix but behave the same, returning completed
        /// tasks.
        /// </summary>
        public Task<int> Insert_PurchaseItem_Type_Details(PurchaseItemMasterRequestContext obj) => NonQuery("Insert_PurchaseItem_Type_Details", obj);
        public Task<int> Update_PurchaseItem_Type_Details(PurchaseItemMasterRequestContext obj) => NonQuery("Update_PurchaseItem_Type_Details", obj);
        public Task<int> Insert_PurchaseItem_Category_Details(PurchaseItemMasterRequestContext obj) => NonQuery("Insert_PurchaseItem_Category_Details", obj);
        public Task<int> Update_PurchaseItem_Category_Details(PurchaseItemMasterRequestContext obj) => NonQuery("Update_PurchaseItem_Category_Details", obj);
        public Task<int> Insert_PurchaseItem_Group_Details(PurchaseItemMasterRequestContext obj) => NonQuery("Insert_PurchaseItem_Group_Details", obj);
        public Task<int> Update_PurchaseItem_Group_Details(PurchaseItemMasterRequestContext obj) => NonQuery("Update_PurchaseItem_Group_Details", obj);
        public Task<DataTable> Fetch_All_PurchaseItem_Type_Details(PurchaseItemMasterRequestContext obj) => Table("Fetch_All_PurchaseItem_Type_Details", obj);
        public Task<DataTable> Fetch_ALL_PurchaseItem_Category_Details(PurchaseItemMasterRequestContext obj) => Table("Fetch_ALL_PurchaseItem_Category_Details", obj);
        public Task<DataTable> Fetch_All_PurchaseItem_Group_Details(PurchaseItemMasterRequestContext obj) => Table("Fetch_All_PurchaseItem_Group_Details", obj);
        public Task<int> ActiveInActicve_PurchaseItem_Type_Details(PurchaseItemMasterRequestContext obj) => NonQuery("ActiveInActicve_PurchaseItem_Type_Details", obj);
        public Task<int> ActiveInActicve_PurchaseItem_Category_Details(PurchaseItemMasterRequestContext obj) => NonQuery("ActiveInActicve_PurchaseItem_Category_Details", obj);
        public Task<int> ActiveInActicve_PurchaseItem_Group_Details(PurchaseItemMasterRequestContext obj) => NonQuery("ActiveInActicve_PurchaseItem_Group_Details", obj);
        public Task<DataTable> Fetch_Type_Code(PurchaseItemMasterRequestContext obj) => Table("Fetch_Type_Code", obj);
        public Task<DataTable> fetch_CategoryCodeNo(PurchaseItemMasterRequestContext obj) => Table("fetch_CategoryCodeNo", obj);
        public Task<DataTable> fetch_GroupCodeNo(PurchaseItemMasterRequestContext obj) => Table("fetch_GroupCodeNo", obj);
        public Task<int> Department_Insert(PurchaseItemMasterRequestContext obj) => NonQuery("Department_Insert", obj);
        public Task<int> Department_Update(PurchaseItemMasterRequestContext obj) => NonQuery("Department_Update", obj);
        public Task<DataTable> FetchDepartmentMapped(PurchaseItemMasterRequestContext obj) => Table("FetchDepartmentMapped", obj);
        public Task<int> Department_Delete(PurchaseItemMasterRequestContext obj) => NonQuery("Department_Delete", obj);
        public Task<DataTable> GetMSDMFileName(PurchaseItemMasterRequestContext obj) => Table("GetMSDMFileName", obj);
    }
}

/*
 * Exposes purchase item master operations as async methods over two injected data providers. These
 * cover lookups, existence checks, and insert, update and delete calls for items, store details,
 * departments and item types, categories and groups. All but one method forward the caller's
 * request context to the like-named method of the purchase item provider. Those that get a
 * DataTable back turn it into a list of dynamic objects through the shared helper, while those
 * returning an int or bool pass the provider's value straight through. The class adds no state
 * beyond the two provider references set in the constructor, so its methods have no required call
 * order.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// The mapper is handed to ServiceBase; the methods in this class reach data only through the
    /// two provider fields.
    /// </summary>
    public class PurchaseItemMasterServiceAsync : ServiceBase, IPurchaseItemMasterServiceAsync
    {
        /// <summary>
        /// Backs every method except GetItemParameter, and each call receives the caller's request
        /// context unchanged.
        /// </summary>
        private PurchaseItemMasterDataProvider objPurchaseItemMasterDataProvider;
        /// <summary>
        /// Used only by GetItemParameter, whose provider call takes a Guid rather than the request
        /// context and returns its table synchronously.
        /// </summary>
        private ItemDataProvider itemDataProvider;
        /// <summary>
        /// Stores the injected providers without null checks, so a null provider surfaces as a
        /// NullReferenceException in the first method that uses it, not here.
        /// </summary>
        public PurchaseItemMasterServiceAsync(IMapper mapper, PurchaseItemMasterDataProvider purchaseItemMasterDataProvider, ItemDataProvider _itemDataProvider)
            : base(mapper)
        {
            this.objPurchaseItemMasterDataProvider = purchaseItemMasterDataProvider;
            itemDataProvider = _itemDataProvider;
        }

        /// <summary>
        /// Every table-returning method follows this pattern. It awaits the provider's DataTable,
        /// converts its rows with ConvertDataTableToDynamicList, then wraps the finished list in a
        /// completed task via Task.FromResult, so that final await returns at once. How an empty or
        /// null table converts is decided by the helper.
        /// </summary>
        public async Task<IEnumerable<object>> FetchOrderNoAsync(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.FetchOrderNoAsync(obj);
            // Conversion runs after the provider's await completes, so any exception the helper
            // throws surfaces through this method's returned task.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchUOMAsync(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.FetchUOMAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> Fetch_ItemQualityPeraMappingAsync(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.Fetch_ItemQualityPeraMappingAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Returns the provider's bool as is; what true signifies is defined by the provider, not
        /// by this layer.
        /// </summary>
        public async Task<bool> CheckPurchaseItemStockAndOrderExistAsync(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.CheckPurchaseItemStockAndOrderExistAsync(obj);
        }
        public async Task<IEnumerable<object>> FetchDepartmentAsync(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.FetchDepartmentAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> Fetch_Supplier_Name_With_FiltersAsync(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.Fetch_Supplier_Name_With_FiltersAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> Fetch_Customer_Name_With_FiltersAsync(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.Fetch_Customer_Name_With_FiltersAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Like every int-returning method here, it returns the provider's value unchanged with no
        /// check or mapping, so callers read it the way the provider defines it.
        /// </summary>
        public async Task<int> Fetch_New_Customer_Or_ApprovalAsync(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.Fetch_New_Customer_Or_ApprovalAsync(obj);
        }
        /// <summary>
        /// No validation of the request happens in this layer. Checks such as
        /// CheckItemCodeExistAsync or CheckPurchaseItemShortCodeAsync are separate calls, so any
        /// such check has to be made by the caller before inserting.
        /// </summary>
        public async Task<int> Insert_Purchase_Item_masterAsync(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.Insert_Purchase_Item_masterAsync(obj);
        }
        public async Task<IEnumerable<object>> FetchLastEnteredItemAsync(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.FetchLastEnteredItemAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Same pass-through as the insert; the request context alone tells the provider which
        /// record to change.
        /// </summary>
        public async Task<int> Update_Purchase_Item_masterAsync(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.Update_Purchase_Item_masterAsync(obj);
        }
        public async Task<IEnumerable<object>> Fetch_Store_CodeAsync(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.Fetch_Store_CodeAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Store insert, update and delete each go to their own provider method with the same
        /// request context type; which fields each one reads is up to the provider.
        /// </summary>
        public async Task<int> Insert_Store_DetailsAsync(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.Insert_Store_DetailsAsync(obj);
        }
        public async Task<int> Update_Store_DetailsAsync(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.Update_Store_DetailsAsync(obj);
        }
        public async Task<int> Delete_Store_DetailsAsync(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.Delete_Store_DetailsAsync(obj);
        }
        /// <summary>
        /// Unlike CheckPurchaseItemShortCodeAsync, which yields a bool, this returns the provider's
        /// rows converted to a list, leaving callers to read the answer from its contents.
        /// </summary>
        public async Task<IEnumerable<object>> CheckItemCodeExistAsync(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.CheckItemCodeExistAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<bool> CheckPurchaseItemShortCodeAsync(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.CheckPurchaseItemShortCodeAsync(obj);
        }
        public async Task<IEnumerable<object>> CheckItemNameExistOrNotAsync(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.CheckItemNameExistOrNotAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchMaxNumberUsingCategoryIdAsync(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.FetchMaxNumberUsingCategoryIdAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Type, category and group each get insert, update, fetch-all, ActiveInActicve and
        /// code-fetch methods built from the same two patterns. These lack the Async suffix but are
        /// awaited like the rest.
        /// </summary>
        public async Task<int> Insert_PurchaseItem_Type_Details(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.Insert_PurchaseItem_Type_Details(obj);
        }
        public async Task<int> Update_PurchaseItem_Type_Details(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.Update_PurchaseItem_Type_Details(obj);
        }
        public async Task<int> Insert_PurchaseItem_Category_Details(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.Insert_PurchaseItem_Category_Details(obj);
        }
        public async Task<int> Update_PurchaseItem_Category_Details(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.Update_PurchaseItem_Category_Details(obj);
        }
        public async Task<int> Insert_PurchaseItem_Group_Details(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.Insert_PurchaseItem_Group_Details(obj);
        }
        public async Task<int> Update_PurchaseItem_Group_Details(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.Update_PurchaseItem_Group_Details(obj);
        }
        public async Task<IEnumerable<object>> Fetch_All_PurchaseItem_Type_Details(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.Fetch_All_PurchaseItem_Type_Details(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> Fetch_ALL_PurchaseItem_Category_Details(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.Fetch_ALL_PurchaseItem_Category_Details(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> Fetch_All_PurchaseItem_Group_Details(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.Fetch_All_PurchaseItem_Group_Details(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// As with the insert and update calls, the provider's int comes back untouched.
        /// </summary>
        public async Task<int> ActiveInActicve_PurchaseItem_Type_Details(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.ActiveInActicve_PurchaseItem_Type_Details(obj);
        }
        public async Task<int> ActiveInActicve_PurchaseItem_Category_Details(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.ActiveInActicve_PurchaseItem_Category_Details(obj);
        }
        public async Task<int> ActiveInActicve_PurchaseItem_Group_Details(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.ActiveInActicve_PurchaseItem_Group_Details(obj);
        }
        public async Task<IEnumerable<object>> Fetch_Type_Code(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.Fetch_Type_Code(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> fetch_CategoryCodeNo(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.fetch_CategoryCodeNo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> fetch_GroupCodeNo(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.fetch_GroupCodeNo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Department insert, update and delete are int pass-throughs, while FetchDepartmentAsync
        /// and FetchDepartmentMapped convert tables. All of them take the same request context.
        /// </summary>
        public async Task<int> Department_Insert(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.Department_Insert(obj);
        }
        public async Task<int> Department_Update(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.Department_Update(obj);
        }
        public async Task<IEnumerable<object>> FetchDepartmentMapped(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.FetchDepartmentMapped(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> Department_Delete(PurchaseItemMasterRequestContext obj)
        {
            return await objPurchaseItemMasterDataProvider.Department_Delete(obj);
        }
        /// <summary>
        /// This is the only method that takes a Guid instead of the request context and uses
        /// itemDataProvider. GetItemParameter is called there without await, so the query runs on
        /// the calling thread and the whole method finishes synchronously, with Task.FromResult
        /// only fitting the async signature. An exception from the provider is still stored in the
        /// returned task, because it is thrown inside the async method body.
        /// </summary>
        public async Task<IEnumerable<object>> GetItemParameter(Guid purchaseItemId)
        {
            DataTable dt = itemDataProvider.GetItemParameter(purchaseItemId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Follows the same table-to-list path as the other fetches, using the purchase item
        /// provider.
        /// </summary>
        public async Task<IEnumerable<object>> GetMSDMFileName(PurchaseItemMasterRequestContext obj)
        {
            DataTable dt = await objPurchaseItemMasterDataProvider.GetMSDMFileName(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

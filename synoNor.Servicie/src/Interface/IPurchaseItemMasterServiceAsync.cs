/*
 * Declares the asynchronous purchase-item master contract. All members except GetItemParameter
 * take one PurchaseItemMasterRequestContext, so a single request object is filled and passed to
 * each call. The members return dynamic rows, int results or bool checks for item, store, type,
 * category, group and department records. Type, category and group each get a matching set of
 * insert, update, fetch-all, active-inactive and code-fetch members.
 */
using DAL.Models.Request;
using synoNor.Db;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    /// <summary>
    /// Every implementing class must supply all of these members, so adding one here breaks each
    /// implementation until it is added there too.
    /// </summary>
    public interface IPurchaseItemMasterServiceAsync
    {
        Task<IEnumerable<dynamic>> FetchOrderNoAsync(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> FetchUOMAsync(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> Fetch_ItemQualityPeraMappingAsync(PurchaseItemMasterRequestContext obj);
        /// <summary>
        /// Returns a bool, while CheckItemCodeExistAsync and CheckItemNameExistOrNotAsync return
        /// rows, which callers must inspect themselves.
        /// </summary>
        Task<bool> CheckPurchaseItemStockAndOrderExistAsync(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> FetchDepartmentAsync(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> Fetch_Supplier_Name_With_FiltersAsync(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> Fetch_Customer_Name_With_FiltersAsync(PurchaseItemMasterRequestContext obj);
        /// <summary>
        /// Returns Task&lt;int&gt; rather than rows like the other Fetch members.
        /// </summary>
        Task<int> Fetch_New_Customer_Or_ApprovalAsync(PurchaseItemMasterRequestContext obj);
        Task<int> Insert_Purchase_Item_masterAsync(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> FetchLastEnteredItemAsync(PurchaseItemMasterRequestContext obj);
        Task<int> Update_Purchase_Item_masterAsync(PurchaseItemMasterRequestContext obj);
        /// <summary>
        /// Fetch_Store_CodeAsync and the Insert, Update and Delete store members all share the
        /// request type, and the three store writes each return an int.
        /// </summary>
        Task<IEnumerable<dynamic>> Fetch_Store_CodeAsync(PurchaseItemMasterRequestContext obj);
        Task<int> Insert_Store_DetailsAsync(PurchaseItemMasterRequestContext obj);
        Task<int> Update_Store_DetailsAsync(PurchaseItemMasterRequestContext obj);
        Task<int> Delete_Store_DetailsAsync(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> CheckItemCodeExistAsync(PurchaseItemMasterRequestContext obj);
        Task<bool> CheckPurchaseItemShortCodeAsync(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> CheckItemNameExistOrNotAsync(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> FetchMaxNumberUsingCategoryIdAsync(PurchaseItemMasterRequestContext obj);
        /// <summary>
        /// Members from here on have no Async suffix but still return a Task, so they must be
        /// awaited like the rest.
        /// </summary>
        Task<int> Insert_PurchaseItem_Type_Details(PurchaseItemMasterRequestContext obj);
        Task<int> Update_PurchaseItem_Type_Details(PurchaseItemMasterRequestContext obj);
        Task<int> Insert_PurchaseItem_Category_Details(PurchaseItemMasterRequestContext obj);
        Task<int> Update_PurchaseItem_Category_Details(PurchaseItemMasterRequestContext obj);
        Task<int> Insert_PurchaseItem_Group_Details(PurchaseItemMasterRequestContext obj);
        Task<int> Update_PurchaseItem_Group_Details(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> Fetch_All_PurchaseItem_Type_Details(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> Fetch_ALL_PurchaseItem_Category_Details(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> Fetch_All_PurchaseItem_Group_Details(PurchaseItemMasterRequestContext obj);
        /// <summary>
        /// The three ActiveInActicve members take the same request type as the insert and update
        /// members of their group and each return an int.
        /// </summary>
        Task<int> ActiveInActicve_PurchaseItem_Type_Details(PurchaseItemMasterRequestContext obj);
        Task<int> ActiveInActicve_PurchaseItem_Category_Details(PurchaseItemMasterRequestContext obj);
        Task<int> ActiveInActicve_PurchaseItem_Group_Details(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> Fetch_Type_Code(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> fetch_CategoryCodeNo(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> fetch_GroupCodeNo(PurchaseItemMasterRequestContext obj);
        /// <summary>
        /// Department_Insert, Department_Update and Department_Delete each return an int, and
        /// FetchDepartmentMapped returns rows for the same request type.
        /// </summary>
        Task<int> Department_Insert(PurchaseItemMasterRequestContext obj);
        Task<int> Department_Update(PurchaseItemMasterRequestContext obj);
        Task<IEnumerable<dynamic>> FetchDepartmentMapped(PurchaseItemMasterRequestContext obj);
        Task<int> Department_Delete(PurchaseItemMasterRequestContext obj);
        /// <summary>
        /// The only member keyed by a bare Guid instead of the shared request type.
        /// </summary>
        Task<IEnumerable<dynamic>> GetItemParameter(Guid purchaseItemId);
        Task<IEnumerable<dynamic>> GetMSDMFileName(PurchaseItemMasterRequestContext obj);
    }
}

/*
 * Declares the asynchronous purchase-item register contract. Every member takes one
 * PurchaseItemRegisterRequestContext and returns a Task of dynamic rows, except
 * GetTotalPurchaseItemMasterDetails and Delete_From_PurchaseItemMaster, which return an int.
 */
using AutoMapper;
using DAL.Models.Request;
using synoNor.Db;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IPurchaseItemRegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> GetPurchaseItemMasterDetails(PurchaseItemRegisterRequestContext obj);
        /// <summary>
        /// Shares its request type with GetPurchaseItemMasterDetails, so the same request yields
        /// both the rows and this int total.
        /// </summary>
        Task<int> GetTotalPurchaseItemMasterDetails(PurchaseItemRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetDetailsFromPurchaseItemMaster(PurchaseItemRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetCustomersFromCustomerPurchaseitemMappping(PurchaseItemRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPurchaseItemDetailsExcel(PurchaseItemRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> Fetch_Item_Stock(PurchaseItemRegisterRequestContext obj);
        Task<int> Delete_From_PurchaseItemMaster(PurchaseItemRegisterRequestContext obj);
    }
}

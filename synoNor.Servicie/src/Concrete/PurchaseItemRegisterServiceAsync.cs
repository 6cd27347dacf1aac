/*
 * Wraps PurchaseItemRegisterDataProvider for the purchase item register and hands each call the
 * whole PurchaseItemRegisterRequestContext. Lookups that return a DataTable are converted to lists
 * of string-keyed dictionaries and returned as completed tasks. The count and delete calls instead
 * await the provider's own Task<int> and pass the number through. The list and its total count
 * take the same request, so one filter object drives both.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Concrete;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class PurchaseItemRegisterServiceAsync : ServiceBase, IPurchaseItemRegisterServiceAsync
    {
        private PurchaseItemRegisterDataProvider _PurchaseItemRegisterDataProvider;
        public PurchaseItemRegisterServiceAsync(IMapper mapper, PurchaseItemRegisterDataProvider purchaseItemRegisterDataProvider) : base(mapper)
        {
            _PurchaseItemRegisterDataProvider = purchaseItemRegisterDataProvider;
        }
        /// <summary>
        /// Returns the register rows; calling GetTotalPurchaseItemMasterDetails with the same
        /// request gives the matching total.
        /// </summary>
        public async Task<IEnumerable<object>> GetPurchaseItemMasterDetails(PurchaseItemRegisterRequestContext obj)
        {
            DataTable dt = _PurchaseItemRegisterDataProvider.GetPurchaseItemMasterDetails(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Awaits the provider's count and returns it as is, with no adjustment for paging or
        /// filters in this class.
        /// </summary>
        public async Task<int> GetTotalPurchaseItemMasterDetails(PurchaseItemRegisterRequestContext obj)
        {

            return await _PurchaseItemRegisterDataProvider.GetTotalPurchaseItemMasterDetails(obj);
        }
        public async Task<IEnumerable<object>> GetDetailsFromPurchaseItemMaster(PurchaseItemRegisterRequestContext obj)
        {
            DataTable dt = _PurchaseItemRegisterDataProvider.GetDetailsFromPurchaseItemMaster(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCustomersFromCustomerPurchaseitemMappping(PurchaseItemRegisterRequestContext obj)
        {
            DataTable dt = _PurchaseItemRegisterDataProvider.GetCustomersFromCustomerPurchaseitemMappping(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPurchaseItemDetailsExcel(PurchaseItemRegisterRequestContext obj)
        {
            DataTable dt = _PurchaseItemRegisterDataProvider.GetPurchaseItemDetailsExcel(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Uses the same request type as the master lookups, and the provider decides which of its
        /// fields select the stock rows.
        /// </summary>
        public async Task<IEnumerable<object>> Fetch_Item_Stock(PurchaseItemRegisterRequestContext obj)
        {
            DataTable dt = _PurchaseItemRegisterDataProvider.Fetch_Item_Stock(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// The only method here whose name implies a change to data. Its integer comes straight
        /// from the provider and is passed on without any check in this class.
        /// </summary>
        public async Task<int> Delete_From_PurchaseItemMaster(PurchaseItemRegisterRequestContext obj)
        {

            return await _PurchaseItemRegisterDataProvider.Delete_From_PurchaseItemMaster(obj);
        }
    }
}

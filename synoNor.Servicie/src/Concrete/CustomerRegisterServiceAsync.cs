/*
 * Serves customer register reads and deletion by routing a CustomerRegisterRequestContext to one
 * of two data providers. CustomerDataProvider handles the address-detail and image lookups, and
 * CustomerRegisterDataProvider handles everything else. Search-style and Fetch methods pass the
 * whole context. The per-customer lookups pull out just CustomerId, or ImagePathId for images.
 * Each row query runs synchronously, is converted from a DataTable by GlobleFunctionsHelper, and
 * is returned in an already-completed task. Counts and deletes pass the provider's int straight
 * through.
 */
using AutoMapper;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using DAL;
using DAL.Models.Request;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class CustomerRegisterServiceAsync : ServiceBase, ICustomerRegisterServiceAsync
    {
        /// <summary>
        /// Used only by GetCustomerAddressDetail and GetImage. Every other method goes through
        /// _CustomerRegisterDataProvider.
        /// </summary>
        private CustomerDataProvider _CustomerDataProvider;
        private CustomerRegisterDataProvider _CustomerRegisterDataProvider;
        /// <summary>
        /// Both providers are stored without null checks. A null provider fails only when a method
        /// that uses it is called, and the failure surfaces through that method's task.
        /// </summary>
        public CustomerRegisterServiceAsync(IMapper mapper, CustomerDataProvider CustomerDataProvider, CustomerRegisterDataProvider customerRegisterDataProvider) : base(mapper)
        {
            _CustomerDataProvider = CustomerDataProvider;
            _CustomerRegisterDataProvider = customerRegisterDataProvider;
        }
        public async Task<IEnumerable<object>> GetCustomerDetail(CustomerRegisterRequestContext obj)
        {
            DataTable dt = _CustomerRegisterDataProvider.GetCustomerDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the total for a context of the same type as GetCustomerDetail. The awaited int
        /// is returned unchanged.
        /// </summary>
        public async Task<int> GetTotalCustomerRecords(CustomerRegisterRequestContext obj)
        {
            return await _CustomerRegisterDataProvider.GetTotalCustomerRecords(obj);
        }

        /// <summary>
        /// The Fetch methods pass the whole context. The Get…Detail lookups that follow pass only
        /// obj.CustomerId.
        /// </summary>
        public async Task<IEnumerable<object>> FetchCustomerAddressDetail(CustomerRegisterRequestContext obj)
        {
            DataTable dt = _CustomerRegisterDataProvider.FetchCustomerAddressDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchCustomerContactDetail(CustomerRegisterRequestContext obj)
        {
            DataTable dt = _CustomerRegisterDataProvider.FetchCustomerContactDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCustomerAddressDetail(CustomerRegisterRequestContext obj)
        {
            // The address detail comes from CustomerDataProvider, not from the register provider
            // used for contact and bank lookups. Reading CustomerId means a null obj throws here,
            // and the exception is captured in the returned task.
            DataTable dt = _CustomerDataProvider.GetCustomerAddressDetail(obj.CustomerId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCustomerContactDetail(CustomerRegisterRequestContext obj)
        {
            DataTable dt = _CustomerRegisterDataProvider.GetCustomerContactDetail(obj.CustomerId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCustomerBankDetail(CustomerRegisterRequestContext obj)
        {
            DataTable dt = _CustomerRegisterDataProvider.GetCustomerBankDetail(obj.CustomerId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetTestingChargeDetail(CustomerRegisterRequestContext obj)
        {
            DataTable dt = _CustomerRegisterDataProvider.GetTestingChargeDetail(obj.CustomerId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetTDDetail(CustomerRegisterRequestContext obj)
        {
            DataTable dt = _CustomerRegisterDataProvider.GetTDDetail(obj.CustomerId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Export query. It follows the same synchronous fetch-and-convert path as the other row
        /// reads.
        /// </summary>
        public async Task<IEnumerable<object>> CustomerDetailExcel(CustomerRegisterRequestContext obj)
        {
            DataTable dt = _CustomerRegisterDataProvider.CustomerDetailExcel(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchCustomerBankDetail(CustomerRegisterRequestContext obj)
        {
            DataTable dt = _CustomerRegisterDataProvider.FetchCustomerBankDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetImage(CustomerRegisterRequestContext obj)
        {
            // Keyed by ImagePathId rather than CustomerId, and served by CustomerDataProvider.
            DataTable dt = _CustomerDataProvider.GetImage(obj.ImagePathId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> DeleteCustomerMaster(CustomerRegisterRequestContext obj)
        {
            // Returns the provider's int for the delete as it is. No check is made on it here.
            return await _CustomerRegisterDataProvider.DeleteCustomerMaster(obj);
        }
    }
}

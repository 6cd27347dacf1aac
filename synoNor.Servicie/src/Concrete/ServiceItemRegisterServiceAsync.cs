/*
 * Exposes service item register lookups by passing the whole ServiceItemRegisterRequestContext to
 * ServiceItemRegisterDataProvider. Each list method converts the returned DataTable into
 * string-keyed dictionaries and returns it as a completed task, while GetTotalRecords awaits the
 * provider's count. Nothing is cached or shared between calls.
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
    public class ServiceItemRegisterServiceAsync : ServiceBase, IServiceItemRegisterServiceAsync
    {
        private ServiceItemRegisterDataProvider _ServiceItemRegisterDataProvider;
        public ServiceItemRegisterServiceAsync(IMapper mapper, ServiceItemRegisterDataProvider serviceItemRegisterDataProvider) : base(mapper)
        {
            _ServiceItemRegisterDataProvider = serviceItemRegisterDataProvider;
        }
        /// <summary>
        /// Returns the register rows for the request; GetTotalRecords with the same request gives
        /// the total for the same filters.
        /// </summary>
        public async Task<IEnumerable<object>> GetServiceItemMasterDetails(ServiceItemRegisterRequestContext obj)
        {

            DataTable dt=_ServiceItemRegisterDataProvider.GetServiceItemMasterDetails(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Awaits the provider's task and returns its integer unchanged.
        /// </summary>
        public async Task<int> GetTotalRecords(ServiceItemRegisterRequestContext obj)
        {

            return await _ServiceItemRegisterDataProvider.GetTotalRecords(obj);
        }
        public async Task<IEnumerable<object>> GetServiceItemName(ServiceItemRegisterRequestContext obj)
        {

            DataTable dt = _ServiceItemRegisterDataProvider.GetServiceItemName(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetServiceCode(ServiceItemRegisterRequestContext obj)
        {

            DataTable dt = _ServiceItemRegisterDataProvider.GetServiceCode(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetItemTypeForServiceItem(ServiceItemRegisterRequestContext obj)
        {

            DataTable dt = _ServiceItemRegisterDataProvider.GetItemTypeForServiceItem(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Uses the same conversion as GetServiceItemMasterDetails, and the provider decides which
        /// request field identifies the item.
        /// </summary>
        public async Task<IEnumerable<object>> GetServiceItemMasterDetailsById(ServiceItemRegisterRequestContext obj)
        {
            DataTable dt = _ServiceItemRegisterDataProvider.GetServiceItemMasterDetailsById(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

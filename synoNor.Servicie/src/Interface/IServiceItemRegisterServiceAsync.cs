/*
 * Declares async reads for a service item register: detail rows, a separate int total, and lookup
 * lists for names, codes and item types. All of them take ServiceItemRegisterRequestContext from
 * the DAL namespace.
 */
using DAL;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IServiceItemRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetServiceItemMasterDetails(ServiceItemRegisterRequestContext obj);
        Task<int> GetTotalRecords(ServiceItemRegisterRequestContext obj);
        Task<IEnumerable<object>> GetServiceItemName(ServiceItemRegisterRequestContext obj);
        Task<IEnumerable<object>> GetServiceCode(ServiceItemRegisterRequestContext obj);
        Task<IEnumerable<object>> GetItemTypeForServiceItem(ServiceItemRegisterRequestContext obj);
        Task<IEnumerable<object>> GetServiceItemMasterDetailsById(ServiceItemRegisterRequestContext obj);
    }
}

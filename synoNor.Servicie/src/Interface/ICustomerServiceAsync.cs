/*
 * Declares asynchronous customer and web-user operations that take specific request models or
 * plain values rather than one shared context object. Many return typed results such as
 * CustomerMaster, WebuserMaster, GetCustomerNameCode and ResponseVM. Others return
 * IEnumerable<object>, dynamic items, or sequences of string-keyed dictionaries with dynamic
 * values, so callers read those fields by key at run time. GetPendingReportISSueNo and
 * GetCustomerCode take no arguments at all.
 */
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Db.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICustomerServiceAsync
    {

        Task<int> BlockUnBlockWebUser(WebuserMaster webuserMaster);
        /// <summary>
        /// Takes a userId and a second int flag as plain values beside the request model.
        /// GetCustomersName takes the same two ints without any model.
        /// </summary>
        Task<IEnumerable<CustomerMaster>> GetAllCustomers(GetCustomerDetail getCustomerDetail, int userId, int printCustomerCode);
        Task<IEnumerable<CustomerMaster>> GetAllDispatchCustomers(GetCustomerDetail getCustomerDetail);
        Task<IEnumerable<GetCustomerNameCode>> GetCustomerNameCode(GetReportMarketingRateHistory getReportMarketingRateHistory);
        Task<IEnumerable<GetCustomerNameCode>> GetPendingInvoiceSupplier(GetReportMarketingRateHistory getReportMarketingRateHistory);
        Task<IEnumerable<object>> GetCustomers(long entityId, string flagType);
        Task<IEnumerable<CustomerMaster>> GetCustomersName(int userId, int printCustomerCod);
        Task<IEnumerable<WebuserMaster>> GetWebUser(GetWebUserDetail getWebUserDetail);
        /// <summary>
        /// Takes a whole list of InsertCustomer plus a flagType string and returns one ResponseVM
        /// for the entire list, not one result per item.
        /// </summary>
        Task<ResponseVM> InsertCustomers(List<Common.Models.Request.InsertCustomer> insertCustomer, string flagType);
        Task<ResponseVM> Save_AccessReportList(List<WebReportUsers> webReportUsers);
        Task<int> Save_UpdateWebUser(WebuserMaster webuserMaster);
        /// <summary>
        /// Returns a long, the same type as the entityId parameter taken by GetCustomers.
        /// </summary>
        Task<long> ValidateEntityName(string entityName);
        Task<IEnumerable<SetCustomerGroupDetails>> GetCustomerGroupDetails(GetCustomerwiseCastingwiseStockBreakup getWebUserDetail);

        Task<IEnumerable<SetCustomerCodeActive>> GetCustomerCodeActive(GetCustomerCodeActive getCustomerCodeActive);
        /// <summary>
        /// This member and GetPendingReportISSueNo return dictionaries with dynamic values, so a
        /// missing or misspelled key only shows up at run time.
        /// </summary>
        Task<IEnumerable<Dictionary<string, dynamic>>>GetPendingReportSupplier(GetPendingReportSupplier getPendingReportSupplier);
        Task<IEnumerable<Dictionary<string, dynamic>>> GetPendingReportISSueNo();
        Task<IEnumerable<Common.Models.Response.SetCustomerNameForRateContract>> GetCustomerNameForRateContract(GetCustomerNameForRateContract getCustomerNameForRateContract);
        Task<IEnumerable<Common.Models.Response.SetCustomerCode>> GetCustomerCode();
        Task<IEnumerable<dynamic>> GetCustomerTypeDetails(GetCustomerCodeActive getCustomerCodeActive);
        Task<IEnumerable<dynamic>> GetCustomerCategoryDetails(GetCustomerCodeActive getCustomerCodeActive);
    }
}

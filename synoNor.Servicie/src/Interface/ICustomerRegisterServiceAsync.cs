/*
 * Declares asynchronous customer register queries and one delete, all taking a
 * CustomerRegisterRequestContext. The detail members return IEnumerable<object> rows whose shape
 * this contract leaves open. GetTotalCustomerRecords and DeleteCustomerMaster return an int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICustomerRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetCustomerDetail(CustomerRegisterRequestContext obj);
        /// <summary>
        /// Shares its parameter type with GetCustomerDetail, so the same request object can be
        /// passed for the rows and for the int total.
        /// </summary>
        Task<int> GetTotalCustomerRecords(CustomerRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchCustomerAddressDetail(CustomerRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchCustomerContactDetail(CustomerRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCustomerAddressDetail(CustomerRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCustomerContactDetail(CustomerRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCustomerBankDetail(CustomerRegisterRequestContext obj);
        Task<IEnumerable<object>> GetTestingChargeDetail(CustomerRegisterRequestContext obj);
        Task<IEnumerable<object>> GetTDDetail(CustomerRegisterRequestContext obj);
        Task<IEnumerable<object>> CustomerDetailExcel(CustomerRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchCustomerBankDetail(CustomerRegisterRequestContext obj);
        Task<IEnumerable<object>> GetImage(CustomerRegisterRequestContext obj);
        Task<int> DeleteCustomerMaster(CustomerRegisterRequestContext obj);
    }
}

/*
 * Declares asynchronous customer return register operations, each taking a
 * CustomerReturnRegisterRequestContext. Most return IEnumerable<object> rows; GetTotalRecords and
 * CheckForMakeInvoice return an int, and GetDynamicRdlcName returns a string.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICustomerReturnRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetCastingCodeCusreturn(CustomerReturnRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCastingNameCusreturn(CustomerReturnRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCusreturnno(CustomerReturnRegisterRequestContext obj);
        Task<IEnumerable<object>> SearchingAllRecords(CustomerReturnRegisterRequestContext obj);
        /// <summary>
        /// Takes the same context type as SearchingAllRecords and DownloadAllRecords, so one filter
        /// object can feed the row calls and this int count.
        /// </summary>
        Task<int> GetTotalRecords(CustomerReturnRegisterRequestContext obj);
        Task<IEnumerable<object>> CheckInwardtakenForcusreturn(CustomerReturnRegisterRequestContext obj);
        Task<int> CheckForMakeInvoice(CustomerReturnRegisterRequestContext obj);
        Task<IEnumerable<object>> GetingCustomerReturnEntry(CustomerReturnRegisterRequestContext obj);
        /// <summary>
        /// This is the only member returning a single string instead of rows or a number.
        /// </summary>
        Task<string> GetDynamicRdlcName(CustomerReturnRegisterRequestContext obj);
        Task<IEnumerable<object>> DownloadAllRecords(CustomerReturnRegisterRequestContext obj);
        Task<IEnumerable<object>> GetHeatNoCustomerReturnRegister(CustomerReturnRegisterRequestContext obj);
        Task<IEnumerable<object>> GetHeatCodeCustomerReturnRegister(CustomerReturnRegisterRequestContext obj);


    }
}

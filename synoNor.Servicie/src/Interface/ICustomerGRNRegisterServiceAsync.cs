/*
 * Declares asynchronous customer GRN register reads over one CustomerGRNRegister argument,
 * returning record rows, an int total, download rows and item detail rows.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICustomerGRNRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetAllRecordCustomerGRN(CustomerGRNRegister obj);

        Task<int> GetTotalRecords(CustomerGRNRegister obj);

        Task<IEnumerable<object>> DownloadCustomerGRN(CustomerGRNRegister obj);

        Task<IEnumerable<object>> ItemDetailCustomerGRN(CustomerGRNRegister obj);
    }
}

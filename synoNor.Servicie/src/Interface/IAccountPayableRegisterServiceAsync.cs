/*
 * Declares the asynchronous operations of an account payable register: fetching payment details
 * and their total record count, supplier invoice numbers, invoice details, a download listing, an
 * export returning a string, and deleting a payment receipt. Each takes an
 * AccountPayableRegisterRequestContext, and the export also takes an entity id.
 */
using DAL.Models.Request;
using synoNor.Common.Models;
using synoNor.Common.Models.Response;
using System.Collections.Generic;

using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IAccountPayableRegisterServiceAsync
    {

        Task<IEnumerable<dynamic>> GetPaymentDetails(AccountPayableRegisterRequestContext obj);

        Task<int> GetPaymentDetailsTotalRecords(AccountPayableRegisterRequestContext obj);

        Task<IEnumerable<dynamic>> GetSupplierInvoiceNo(AccountPayableRegisterRequestContext obj);

        Task<IEnumerable<dynamic>> GetInvoiceDetails(AccountPayableRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetPaymentDetailsDownload(AccountPayableRegisterRequestContext obj);

        Task<string> AccountPayableRegisterExport(AccountPayableRegisterRequestContext requestContext, long entityId);
        Task<int> DeletePaymentReceipt(AccountPayableRegisterRequestContext obj);

    }



}

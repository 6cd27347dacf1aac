/*
 * Declares an asynchronous bill-pass register service in which every member with a parameter takes
 * a BillPassRegisterRequestContext, returning rows, an export string or an int.
 */
using DAL.Models.Request;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IBillPassRegisterServiceAsync
    {
        Task<System.Collections.Generic.IEnumerable<object>> GetInvoicePass(BillPassRegisterRequestContext obj);
        /// <summary>
        /// Both filter lookups take no parameters, so what they return cannot depend on any request
        /// object.
        /// </summary>
        Task<System.Collections.Generic.IEnumerable<object>> GetInvoiceNoRegisterFilter();
        Task<System.Collections.Generic.IEnumerable<object>> GetGrnNoRegisterFilter();
        Task<System.Collections.Generic.IEnumerable<object>> BillPassDetail(BillPassRegisterRequestContext obj);
        /// <summary>
        /// Returns a string rather than rows, so the export result reaches the caller as text.
        /// </summary>
        Task<string> BillPassRegisterExport(BillPassRegisterRequestContext requestContext);
        Task<int> DeleteInvoiceBillPass(BillPassRegisterRequestContext obj);
    }
}

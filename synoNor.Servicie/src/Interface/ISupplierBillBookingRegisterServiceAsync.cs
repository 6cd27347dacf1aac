/*
 * Declares the async contract for a supplier bill booking register: lookups, the register with a
 * separate int total, print and report data, edit logs, export, and deletion. Every member takes
 * SupplierBillBookingRegisterRequestContext, so callers fill one request type for all of them.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
   public interface ISupplierBillBookingRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetCastingNameCodeSupplierInvoiceNo(SupplierBillBookingRegisterRequestContext obj);
        Task<IEnumerable<object>> GetPurchaseInvoiceRegister(SupplierBillBookingRegisterRequestContext obj);
        Task<int> GetPurchaseInvoiceRegisterTotalRecords(SupplierBillBookingRegisterRequestContext obj);
        Task<IEnumerable<object>> GetSeriesType(SupplierBillBookingRegisterRequestContext obj);
        /// <summary>
        /// Returns rows for download, while PurchaseInvoiceRegisterExport returns a string instead.
        /// </summary>
        Task<IEnumerable<object>> GetPurchaseInvoiceRegisterDownload(SupplierBillBookingRegisterRequestContext obj);
        Task<IEnumerable<object>> GetDispatchItemDetails(SupplierBillBookingRegisterRequestContext obj);
        Task<IEnumerable<object>> GetCustomLabel(SupplierBillBookingRegisterRequestContext obj);
        Task<IEnumerable<object>> GetDispatchDetailsPrint(SupplierBillBookingRegisterRequestContext obj);
        Task<IEnumerable<object>> GetPurchaseInvoiceReportTitle(SupplierBillBookingRegisterRequestContext obj);
        Task<IEnumerable<object>> GetPageSetting(SupplierBillBookingRegisterRequestContext obj);
        Task<IEnumerable<object>> GetEditLog(SupplierBillBookingRegisterRequestContext obj);
        /// <summary>
        /// Returns a string, not rows, and the signature does not say what that string holds.
        /// </summary>
        Task<string> PurchaseInvoiceRegisterExport(SupplierBillBookingRegisterRequestContext requestContext);
        /// <summary>
        /// Both this check and DeleteDispatch return only an int whose meaning the signature leaves
        /// open.
        /// </summary>
        Task<int> CheckAccountPayble(SupplierBillBookingRegisterRequestContext obj);
        Task<int> DeleteDispatch(SupplierBillBookingRegisterRequestContext obj);
    }
}

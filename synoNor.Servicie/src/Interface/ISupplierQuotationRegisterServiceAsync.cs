/*
 * Declares async reads for a supplier quotation register: quote numbers, quotation rows with a
 * separate int total, and quotation items. All members take
 * SupplierQuotationRegisterRequestContext.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ISupplierQuotationRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetAllQuoteNo(SupplierQuotationRegisterRequestContext obj);
        Task<IEnumerable<object>> GetQuotationData(SupplierQuotationRegisterRequestContext obj);
        Task<int> GetQuotationRegisterTotalRecords(SupplierQuotationRegisterRequestContext obj);
        Task<IEnumerable<object>> GetQuotationItem(SupplierQuotationRegisterRequestContext obj);

    }
}

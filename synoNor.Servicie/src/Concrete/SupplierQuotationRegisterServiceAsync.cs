/*
 * Exposes the supplier quotation register. Each method hands the request context straight to
 * SupplierQuotationRegisterDataProvider, calls it synchronously, and returns its rows as dynamic
 * lists or the record total as an int.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class SupplierQuotationRegisterServiceAsync : ServiceBase, ISupplierQuotationRegisterServiceAsync
    {
        private SupplierQuotationRegisterDataProvider _SupplierQuotationRegisterDataProvider;
        public SupplierQuotationRegisterServiceAsync(IMapper mapper, SupplierQuotationRegisterDataProvider supplierQuotationRegisterDataProvider)
            : base(mapper)
        {
            _SupplierQuotationRegisterDataProvider = supplierQuotationRegisterDataProvider;
        }

        public async Task<IEnumerable<dynamic>> GetAllQuoteNo(SupplierQuotationRegisterRequestContext obj)
        {
            // Each DataTable row becomes one dynamic object, and Task.FromResult only wraps a
            // result that is already complete.
            var dt = _SupplierQuotationRegisterDataProvider.GetAllQuoteNo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetQuotationData(SupplierQuotationRegisterRequestContext obj)
        {
            var dt = _SupplierQuotationRegisterDataProvider.GetQuotationData(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> GetQuotationRegisterTotalRecords(SupplierQuotationRegisterRequestContext obj)
        {
            // Takes the same request context type as GetQuotationData, so the grid's rows and its
            // paging total can be asked for with one request object; the count is returned
            // directly.
            return _SupplierQuotationRegisterDataProvider.GetQuotationRegisterTotalRecords(obj);
        }
        public async Task<IEnumerable<dynamic>> GetQuotationItem(SupplierQuotationRegisterRequestContext obj)
        {
            // Converted the same way as the other queries; the provider decides which quotation's
            // items to return from the request context.
            var dt = _SupplierQuotationRegisterDataProvider.GetQuotationItem(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

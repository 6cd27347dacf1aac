/*
 * Provides inspection intimation register queries by handing an
 * InspecationIntimationRegisterRequestContext to the injected
 * InspecationIntimationRegisterDataProvider and awaiting it. Every list method converts its table
 * result with GlobleFunctionsHelper.ConvertDataTableToDynamicList into a list of dictionaries.
 * GetTotalRecords returns the provider's integer unchanged. The provider reference is the only
 * state the methods share.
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
    public class InspecationIntimationRegisterServiceAsync : ServiceBase, IInspecationIntimationRegisterAsync
    {
        /// <summary>
        /// Assigned in the constructor; each method reads it and none reassigns it.
        /// </summary>
        private InspecationIntimationRegisterDataProvider _InspecationIntimationRegisterDataProvider;
        public InspecationIntimationRegisterServiceAsync(
            IMapper mapper,
            InspecationIntimationRegisterDataProvider inspecationIntimationRegisterDataProvider) : base(mapper)
        {
            _InspecationIntimationRegisterDataProvider = inspecationIntimationRegisterDataProvider;
        }
        public async Task<IEnumerable<object>> GetGRNNo(InspecationIntimationRegisterRequestContext obj)
        {
            var dt = await _InspecationIntimationRegisterDataProvider.GetGRNNo(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetSlipNo(InspecationIntimationRegisterRequestContext obj)
        {
            var dt = await _InspecationIntimationRegisterDataProvider.GetSlipNo(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetInspectionIntimationData(InspecationIntimationRegisterRequestContext obj)
        {
            var dt = await _InspecationIntimationRegisterDataProvider.GetInspectionIntimationData(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        /// <summary>
        /// No conversion happens here; the integer from the provider is the result.
        /// </summary>
        public async Task<int> GetTotalRecords(InspecationIntimationRegisterRequestContext obj)
        {
            var ds = await _InspecationIntimationRegisterDataProvider.GetTotalRecords(obj);

            return await Task.FromResult(ds);
        }

        /// <summary>
        /// Follows the same table-to-dictionary path as the other list methods, so the output holds
        /// rows rather than a typed report model.
        /// </summary>
        public async Task<IEnumerable<object>> GetDataForRDLC(InspecationIntimationRegisterRequestContext obj)
        {
            var dt = await _InspecationIntimationRegisterDataProvider.GetDataForRDLC(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
    }
}

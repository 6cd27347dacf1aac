/*
 * Serves gate pass inward and outward register lookups by forwarding a
 * GetpassRegisterRequestContext to the injected GatepassInOutRegisterDataProvider and awaiting its
 * result. Most methods convert the returned table with
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList into a list of dictionaries.
 * GetOutwardDetailsForChallan instead converts a data set into a List<object>. GetTotalRecords
 * returns the provider's count as is, and the methods don't call one another.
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
    public class GatepassInOutRegisterServiceAsync : ServiceBase, IGatepassInOutRegisterServiceAsync
    {
        /// <summary>
        /// Set once in the constructor and used by every method below.
        /// </summary>
        private GatepassInOutRegisterDataProvider _gatepassInOutRegisterDataProvider;
        public GatepassInOutRegisterServiceAsync(
            IMapper mapper,
            GatepassInOutRegisterDataProvider gatepassInOutRegisterDataProvider) : base(mapper)
        {
            _gatepassInOutRegisterDataProvider = gatepassInOutRegisterDataProvider;
        }
        public async Task<IEnumerable<object>> GetSupplierName(GetpassRegisterRequestContext obj)
        {
            var dt = await _gatepassInOutRegisterDataProvider.GetSupplierName(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetReturnNo(GetpassRegisterRequestContext obj)
        {
            var dt = await _gatepassInOutRegisterDataProvider.GetReturnNo(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetInwardDetails(GetpassRegisterRequestContext obj)
        {
            var dt = await _gatepassInOutRegisterDataProvider.GetInwardDetails(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        /// <summary>
        /// The count is returned without conversion, so any filtering it applies is decided
        /// entirely by the provider.
        /// </summary>
        public async Task<int> GetTotalRecords(GetpassRegisterRequestContext obj)
        {
            var ds = await _gatepassInOutRegisterDataProvider.GetTotalRecords(obj);

            return await Task.FromResult(ds);
        }

        public async Task<IEnumerable<object>> GetInwardDetailsReport(GetpassRegisterRequestContext obj)
        {
            var dt = await _gatepassInOutRegisterDataProvider.GetInwardDetailsReport(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Delegates to the provider's GetPartyName even though this method's own name differs, so
        /// searching by one name will not find the other.
        /// </summary>
        public async Task<IEnumerable<object>> GePartyName(GetpassRegisterRequestContext obj)
        {
            var dt = await _gatepassInOutRegisterDataProvider.GetPartyName(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetOutwardDetailsForChallan(GetpassRegisterRequestContext obj)
        {
            var ds = await _gatepassInOutRegisterDataProvider.GetOutwardDetailsForChallan(obj);
            // The challan query goes through the data set helper, giving a List<object> rather
            // than a list of row dictionaries.
            List<object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);

            return await Task.FromResult(response);
        }
    }
}

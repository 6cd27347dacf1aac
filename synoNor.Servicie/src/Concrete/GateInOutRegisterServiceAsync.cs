/*
 * Exposes gate in/out register queries as asynchronous service calls, each passing the caller's
 * GateInOutRegisterRequestContext unchanged to the injected GateInOutRegisterDataProvider and
 * awaiting it. Results read as a single table go through
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList and come back as a list of dictionaries. The
 * ID-wise and challan queries go through ConvertDataSetToDynamicList and return a List<object>.
 * GetTotalRecords passes the provider's count through unchanged.
 */
using AutoMapper;
using DAL;
using DAL.DataProviders.ProductionModule;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class GateInOutRegisterServiceAsync : ServiceBase, IGateInOutRegisterServiceAsync
    {
        /// <summary>
        /// Assigned in the constructor and shared by every query method; the methods keep no other
        /// state.
        /// </summary>
        private GateInOutRegisterDataProvider _GateInOutRegisterDataProvider;
        public GateInOutRegisterServiceAsync(
            IMapper mapper,
            GateInOutRegisterDataProvider gateInOutRegisterDataProvider) : base(mapper)
        {
            _GateInOutRegisterDataProvider = gateInOutRegisterDataProvider;
        }
        public async Task<IEnumerable<object>> GetPartyNames(GateInOutRegisterRequestContext obj)
        {
            var dt = await _GateInOutRegisterDataProvider.GetPartyNames(obj);
            // The helper's List<Dictionary<string, object>> is returned as IEnumerable<object>, so
            // callers see the rows without a typed model.
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            // Task.FromResult wraps a value that is already computed, so this await finishes at
            // once; the only real asynchronous wait is the provider call.
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetInAllDetails(GateInOutRegisterRequestContext obj)
        {
            var dt = await _GateInOutRegisterDataProvider.GetInAllDetails(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        public async Task<int> GetTotalRecords(GateInOutRegisterRequestContext obj)
        {
            var ds = await _GateInOutRegisterDataProvider.GetTotalRecords(obj);

            return await Task.FromResult(ds);
        }

        public async Task<IEnumerable<object>> GateInOutDownload(GateInOutRegisterRequestContext obj)
        {
            var dt = await _GateInOutRegisterDataProvider.GateInOutDownload(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetInIDWiseDetails(GateInOutRegisterRequestContext obj)
        {
            var ds = await _GateInOutRegisterDataProvider.GetInIDWiseDetails(obj);
            // Unlike the table-based methods, this result is a List<object> whose element shape is
            // set by the data set helper.
            List<object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetInRegisterChallanReport(GateInOutRegisterRequestContext obj)
        {
            var ds = await _GateInOutRegisterDataProvider.GetInRegisterChallanReport(obj);
            List<object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);

            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetInRegisterChallanTrans(GateInOutRegisterRequestContext obj)
        {
            var ds = await _GateInOutRegisterDataProvider.GetInRegisterChallanTrans(obj);
            List<object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);

            return await Task.FromResult(response);
        }
    }
}

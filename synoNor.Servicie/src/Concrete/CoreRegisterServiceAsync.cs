/*
 * Answers core register queries by passing a CoreRegisterRequestContext to
 * CoreRegisterDataProvider. Each returned DataTable is turned into an IEnumerable<object> by
 * GlobleFunctionsHelper. The detail, download and image reads call the provider synchronously,
 * while the box-name and name lookups await it. The total is the provider's int, passed through
 * unchanged. The provider reference set in the constructor is the only state held.
 */
using AutoMapper;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using DAL;
using DAL.Models.Request;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class CoreRegisterServiceAsync : ServiceBase, ICoreRegisterServiceAsync
    {
        private CoreRegisterDataProvider _coreRegisterDataProvider;
        public CoreRegisterServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, CoreRegisterDataProvider coreRegisterDataProvider) : base(mapper)
        {
            _coreRegisterDataProvider = coreRegisterDataProvider;
        }
        /// <summary>
        /// Runs the provider query on the calling thread and then returns an already-completed
        /// task. Any exception from the query or the conversion ends up in that task.
        /// </summary>
        public async Task<IEnumerable<object>> GetCoreDetails(CoreRegisterRequestContext obj)
        {
            DataTable dt = _coreRegisterDataProvider.GetCoreDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the provider's count unchanged after awaiting its task.
        /// </summary>
        public async Task<int> GetTotalCoreDetails(CoreRegisterRequestContext obj)
        {
            return await _coreRegisterDataProvider.GetTotalCoreDetails(obj);
        }
        public async Task<IEnumerable<object>> GetCoreDetailForDownload(CoreRegisterRequestContext obj)
        {
            DataTable dt = _coreRegisterDataProvider.GetCoreDetailForDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetImage(CoreRegisterRequestContext obj)
        {
            DataTable dt = _coreRegisterDataProvider.GetImage(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCoreBoxName(CoreRegisterRequestContext obj)
        {
            // Awaits the provider's asynchronous lookup, so this method can yield before the table
            // is converted. The trailing await on Task.FromResult adds no wait.
            DataTable dt = await _coreRegisterDataProvider.GetCoreBoxName(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCoreName(CoreRegisterRequestContext obj)
        {
            // Same awaited path as GetCoreBoxName, using the provider's name lookup.
            DataTable dt = await _coreRegisterDataProvider.GetCoreName(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

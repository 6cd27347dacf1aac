/*
 * Serves core rejection register queries by forwarding each request to the core rejection data
 * provider. The detail and download queries come back as tables, which are converted to dynamic
 * lists. The record count is returned as the provider gives it.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class CoreRejectionRegisterServiceAsync : ServiceBase, ICoreRejectionRegisterServiceAsync
    {
        private CoreRejectionRegisterDataProvider _coreRejectionRegisterDataProvider;
        public CoreRejectionRegisterServiceAsync(IMapper mapper,
            CoreRejectionRegisterDataProvider coreRejectionRegisterDataProvider) : base(mapper)
        {
            _coreRejectionRegisterDataProvider = coreRejectionRegisterDataProvider;
        }



        /// <summary>
        /// Takes a CoreProductionRegisterRequestContext, the same type the count and download
        /// methods use. The returned table is converted row by row into dynamic objects.
        /// </summary>
        public async Task<System.Collections.Generic.IEnumerable<object>> GetCoreRejectionDetails(CoreProductionRegisterRequestContext obj)
        {
            var dt = await _coreRejectionRegisterDataProvider.GetCoreRejectionDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Task.FromResult wraps the finished list, so the await returns it at once.
            return await Task.FromResult(response);
        }

        public async Task<int> GetTotalRecords(CoreProductionRegisterRequestContext obj)
        {
            // The provider's integer is passed through without adjustment.
            return await _coreRejectionRegisterDataProvider.GetTotalRecords(obj);
        }

        public async Task<System.Collections.Generic.IEnumerable<object>> GetCoreRejectionDetailsDownload(CoreProductionRegisterRequestContext obj)
        {
            var dt = await _coreRejectionRegisterDataProvider.GetCoreRejectionDetailsDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }


    }
}

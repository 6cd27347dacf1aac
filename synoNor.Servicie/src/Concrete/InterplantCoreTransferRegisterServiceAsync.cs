/*
 * Serves interplant core transfer queries. Each method takes an
 * InterplantCoreInwardRegisterRequestContext, the same request type the inward service uses, and
 * passes it to the matching InterplantCoreITransferRegisterDataProvider method. The awaited result
 * is converted with GlobleFunctionsHelper.ConvertDataTableToDynamicList and returned. The provider
 * is injected once and is the only shared state, so the calls are independent.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using AutoMapper;
using synoNor.Common.Extension;
using synoNor.Common.Helper;
using synoNor.Db;
using synoNor.Servicie.Interface;
using DAL;
using DAL.Models;

namespace synoNor.Servicie.Concrete
{
    public class InterplantCoreTransferRegisterServiceAsync : ServiceBase, IInterplantCoreTransferRegisterServiceAsync
    {
        /// <summary>
        /// Assigned in the constructor only. All four query methods go through it.
        /// </summary>
        private InterplantCoreITransferRegisterDataProvider _interplantCoreITransferRegisterDataProvider;
        public InterplantCoreTransferRegisterServiceAsync(IMapper mapper, InterplantCoreITransferRegisterDataProvider interplantCoreITransferRegisterDataProvider)
            : base(mapper)
        {
            _interplantCoreITransferRegisterDataProvider = interplantCoreITransferRegisterDataProvider;
        }

        /// <summary>
        /// obj is forwarded as is, so whatever fields the provider's challan-number query reads
        /// must already be set by the caller.
        /// </summary>
        public async Task<IEnumerable<object>> GetCoreTransferChallanNo(InterplantCoreInwardRegisterRequestContext obj)
        {
            var dt = await _interplantCoreITransferRegisterDataProvider.GetCoreTransferChallanNo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCoreTransferGrid(InterplantCoreInwardRegisterRequestContext obj)
        {
            var dt = await _interplantCoreITransferRegisterDataProvider.GetCoreTransferGrid(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCoreTransferSlip(InterplantCoreInwardRegisterRequestContext obj)
        {
            var dt = await _interplantCoreITransferRegisterDataProvider.GetCoreTransferSlip(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCoreTransferReport(InterplantCoreInwardRegisterRequestContext obj)
        {
            var dt = await _interplantCoreITransferRegisterDataProvider.GetCoreTransferReport(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

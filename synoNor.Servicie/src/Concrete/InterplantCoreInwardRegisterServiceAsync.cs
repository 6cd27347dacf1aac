/*
 * Serves inward-register queries for interplant cores. Each method passes its request context
 * unchanged to one InterplantCoreInwardRegisterDataProvider method and awaits the result. It then
 * passes that result through GlobleFunctionsHelper.ConvertDataTableToDynamicList and returns the
 * helper's output. The provider is set once in the constructor and is the only state the methods
 * share. The mapper is handed on to ServiceBase, and the calls keep nothing between them and may
 * come in any order.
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
    public class InterplantCoreInwardRegisterServiceAsync : ServiceBase, IInterplantCoreInwardRegisterServiceAsync
    {
        /// <summary>
        /// Set only by the constructor. Every query method in this class reads it and nothing else.
        /// </summary>
        private InterplantCoreInwardRegisterDataProvider _interplantCoreInwardRegisterDataProvider;
        public InterplantCoreInwardRegisterServiceAsync(IMapper mapper, InterplantCoreInwardRegisterDataProvider interplantCoreInwardRegisterDataProvider)
            : base(mapper)
        {
            _interplantCoreInwardRegisterDataProvider = interplantCoreInwardRegisterDataProvider;
        }

        /// <summary>
        /// The filter values in obj reach the provider untouched, so any paging or filtering of
        /// grid rows is decided there and not in this layer.
        /// </summary>
        public async Task<IEnumerable<object>> GetCoreInwardGrid(InterplantCoreInwardRegisterRequestContext obj)
        {
            var dt = await _interplantCoreInwardRegisterDataProvider.GetCoreInwardGrid(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Awaiting Task.FromResult gives back response as it is, so the caller receives
            // exactly what the conversion helper produced.
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetAllCore(InterplantCoreInwardRegisterRequestContext obj)
        {
            var dt = await _interplantCoreInwardRegisterDataProvider.GetAllCore(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCoreInwwardInwardNo(InterplantCoreInwardRegisterRequestContext obj)
        {
            var dt = await _interplantCoreInwardRegisterDataProvider.GetCoreInwwardInwardNo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCoreInwardGRNSlip(InterplantCoreInwardRegisterRequestContext obj)
        {
            var dt = await _interplantCoreInwardRegisterDataProvider.GetCoreInwardGRNSlip(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCoreInwardReport(InterplantCoreInwardRegisterRequestContext obj)
        {
            var dt = await _interplantCoreInwardRegisterDataProvider.GetCoreInwardReport(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

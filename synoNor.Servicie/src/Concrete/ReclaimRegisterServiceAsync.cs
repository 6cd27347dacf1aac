/*
 * Serves reclaim register queries through ReclaimRegisterDataProvider. Returned tables are
 * converted to dynamic objects with GlobleFunctionsHelper.ConvertDataTableToDynamicList, and the
 * record count is passed through unchanged.
 */
using AutoMapper;
using DAL;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DAL.Models.Request;
using synoNor.Common.Helper;
using Newtonsoft.Json;

namespace synoNor.Servicie.Concrete
{
    public class ReclaimRegisterServiceAsync : ServiceBase, IReclaimRegisterServiceAsync
    {
        private ReclaimRegisterDataProvider _ReclaimRegisterDataProvider;
        public ReclaimRegisterServiceAsync(IMapper mapper,
            ReclaimRegisterDataProvider reclaimRegisterDataProvider) : base(mapper)
        {
            _ReclaimRegisterDataProvider = reclaimRegisterDataProvider;
        }

        /// <summary>
        /// Takes a BOQConsumptionRegisterRequestContext, the same request type the BOQ consumption
        /// service uses, and forwards it unchanged.
        /// </summary>
        public async Task<System.Collections.Generic.IEnumerable<object>> GetReclaimData(BOQConsumptionRegisterRequestContext obj)
        {
            var dt = await _ReclaimRegisterDataProvider.GetReclaimData(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> GetTotalRecords(BOQConsumptionRegisterRequestContext obj)
        {
            // Returns the provider's count as is, for the same context type GetReclaimData takes.
            return await _ReclaimRegisterDataProvider.GetTotalRecords(obj);
        }




        /// <summary>
        /// The item and batch lookups here take no request context, so the provider query gets no
        /// filter from the caller; the BOQ service's item lookup, by contrast, forwards one.
        /// </summary>
        public async Task<System.Collections.Generic.IEnumerable<object>> GetItemNameItemCode()
        {
            var dt = await _ReclaimRegisterDataProvider.GetItemNameItemCode();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<System.Collections.Generic.IEnumerable<object>> GetBatchNo()
        {
            var dt = await _ReclaimRegisterDataProvider.GetBatchNo();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }


    }
}

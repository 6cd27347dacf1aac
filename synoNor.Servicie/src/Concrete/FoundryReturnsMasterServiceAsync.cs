/*
 * Handles foundry return records through one injected FoundryReturnMasterDataProvider, which is
 * held from construction on. Insert and update pass the request context straight through and
 * return the provider's int. The two lookups await the provider and convert its result into a list
 * of dynamic objects with GlobleFunctionsHelper.ConvertDataTableToDynamicList.
 */
using AutoMapper;
using DAL.Models.Request.Masters;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class FoundryReturnsMasterServiceAsync : ServiceBase, IFoundryReturnsMasterServiceAsync
    {
        private DAL.FoundryReturnMasterDataProvider objFoundryReturnMasterDataProvider;

        public FoundryReturnsMasterServiceAsync(IMapper mapper, DAL.FoundryReturnMasterDataProvider foundryReturnMasterDataProvider)
        : base(mapper)
        {
            objFoundryReturnMasterDataProvider = foundryReturnMasterDataProvider;
        }

        /// <summary>
        /// No checks run here before the provider call, and the int result goes back unchanged.
        /// </summary>
        public async Task<int> InsertFoundryReturnsAsync(FoundryReturnRequestContext obj)
        {
            return await objFoundryReturnMasterDataProvider.InsertFoundryReturnsAsync(obj);
        }
        public async Task<int> UpdateFoundryReturnsAsync(FoundryReturnRequestContext obj)
        {
            return await objFoundryReturnMasterDataProvider.UpdateFoundryReturnsAsync(obj);
        }
        public async Task<IEnumerable<object>> GetRRMetalPurchaseItem(FoundryReturnRequestContext obj)
        {
            var dt = await objFoundryReturnMasterDataProvider.GetRRMetalPurchaseItem(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            // Task.FromResult wraps the finished list, so this await completes immediately.
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> FetchColorCode(FoundryReturnRequestContext obj)
        {
            var dt = await objFoundryReturnMasterDataProvider.FetchColorCode(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
    }
}

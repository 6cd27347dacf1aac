/*
 * Exposes furnace master operations as a thin async layer over two data providers. Reads fetch a
 * DataTable and turn it into a list of string-keyed dictionaries through GlobleFunctionsHelper.
 * Save and delete pass the request straight through and return the provider's integer.
 * FuranceMasterDataProvider serves every call except GetFurnace, which reads from
 * ProductionDataProvider by entity id.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class FuranceMasterServiceAsync : ServiceBase, IFuranceMasterServiceAsync
    {
        /// <summary>
        /// Both providers are injected once in the constructor and never reassigned, so every call
        /// on an instance shares them.
        /// </summary>
        FuranceMasterDataProvider FuranceMasterDataProvider;
        ProductionDataProvider _productionDataProvider; 
        public FuranceMasterServiceAsync(IMapper mapper, FuranceMasterDataProvider _FuranceMasterDataProvider, ProductionDataProvider productionDataProvider) : base(mapper)
        {
            FuranceMasterDataProvider = _FuranceMasterDataProvider;
            _productionDataProvider = productionDataProvider;
        }
        public async Task<IEnumerable<dynamic>> GetDuplicateFurnace(FuranceMasterRequestContext obj)
        {
            DataTable dt = await FuranceMasterDataProvider.GetDuplicateFurnace(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Awaiting an already completed Task.FromResult returns the list at once; no
            // asynchronous work happens after the provider call.
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> FurnaceUsed(FuranceMasterRequestContext obj)
        {
            DataTable dt = await FuranceMasterDataProvider.FurnaceUsed(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetDuplicateShortCode(FuranceMasterRequestContext obj)
        {
            DataTable dt = await FuranceMasterDataProvider.GetDuplicateShortCode(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> SaveFurnacemaster(FuranceMasterRequestContext obj)
        {
            // The integer comes from the provider unchanged, with no checks or mapping in this
            // layer.
            return await FuranceMasterDataProvider.SaveFurnacemaster(obj);
        }
        public async Task<int> DeleteFurnace(FuranceMasterRequestContext obj)
        {
            return await FuranceMasterDataProvider.DeleteFurnace(obj);
        }
        public async Task<IEnumerable<dynamic>> GetFurnace(int entityId)
        {
            // This provider call is synchronous and not awaited, so the whole method runs to
            // completion on the caller's thread before its task is returned.
            DataTable dt = _productionDataProvider.GetFurnace(entityId);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

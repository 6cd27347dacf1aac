/*
 * Supplies core and molding inventory register queries from the injected ProductionDataProvider.
 * Each method picks its own subset of fields from the InventoryRegisterRequestContext and calls
 * the provider synchronously. It then converts the table with
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList into a list of dictionaries. Task.FromResult
 * only wraps that finished value.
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
    public class InventoryRegisterServiceAsync : ServiceBase, IInventoryRegisterServiceAsync 
    {
        private ProductionDataProvider _productionDataProvider;
        public InventoryRegisterServiceAsync(
           IMapper mapper,ProductionDataProvider productionDataProvider) : base(mapper)
        {
            _productionDataProvider = productionDataProvider;
        }

        public async Task<IEnumerable<object>> GetCoreInventoryData(InventoryRegisterRequestContext obj)
        {
            // IncludeZero and UsedForProduction are passed through to the provider, and the
            // filtering they control is decided there.
            var dt = _productionDataProvider.FetchCoreInventoryData(obj.PatternId, obj.CastingId, obj.CastingName, obj.IncludeZero, obj.EntityId,obj.UsedForProduction);

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCoreInventoryByPlantId(InventoryRegisterRequestContext obj)
        {
            // Although the method name mentions a plant, the only argument passed is CoreId.
            var dt = _productionDataProvider.FetchCoreInventoryByPlantId(obj.CoreId);

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetMoldingInventoryData(InventoryRegisterRequestContext obj)
        {
            // ProcessEntryStartFromMolding is passed here and to the by-plant mold query, so the
            // two molding calls receive the same flag.
            var dt = _productionDataProvider.FetchMoldingInventoryData(obj.PatternId, obj.CastingId, obj.CastingName, obj.EntityId, obj.PlantId,obj.ProcessEntryStartFromMolding);

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetMoldInventoryByPlantId(InventoryRegisterRequestContext obj)
        {
            // Filters by pattern, sand type, molding type and plant; CastingId and CastingName are
            // not passed.
            var dt = _productionDataProvider.FetchMoldInventoryByPlantId(obj.PatternId, obj.SandTypeId, obj.MoldingTypeId, obj.PlantId,obj.ProcessEntryStartFromMolding);

            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
    }
}

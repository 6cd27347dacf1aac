/*
 * Serves heat properties register queries from two providers. Production heat properties and
 * images by batch come from the heat properties provider, while heat numbers come from the shared
 * production provider. Each result table is turned into dynamic objects by
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class HeatPropertiesRegisterServiceAsync : ServiceBase, IHeatPropertiesRegisterServiceAsync
    {
        /// <summary>
        /// Holds the HeatPropertiesRegisterDataProvider given to the constructor; both heat
        /// property queries read through it.
        /// </summary>
        private HeatPropertiesRegisterDataProvider _powerConsumptionRegisterDataProvider;
        /// <summary>
        /// Used only for the heat number lookup, which belongs to the production provider.
        /// </summary>
        private ProductionDataProvider _productionDataProvider;
        public HeatPropertiesRegisterServiceAsync(IMapper mapper,
            HeatPropertiesRegisterDataProvider heatPropertiesRegisterDataProvider,
            ProductionDataProvider productionDataProvider) : base(mapper)
        {
            _powerConsumptionRegisterDataProvider = heatPropertiesRegisterDataProvider;
            _productionDataProvider = productionDataProvider;
        }
        public async Task<System.Collections.Generic.IEnumerable<object>> GetProductionHeatProperies(HeatPropertiesRegisterRequestContext obj)
        {
            var dt = await _powerConsumptionRegisterDataProvider.GetProductionHeatProperies(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Task.FromResult wraps the finished list, so the await returns it immediately.
            return await Task.FromResult(response);
        }
        public async Task<System.Collections.Generic.IEnumerable<object>> GetIamgeByBatchID(HeatPropertiesRegisterRequestContext obj)
        {
            var dt = await _powerConsumptionRegisterDataProvider.GetIamgeByBatchID(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<System.Collections.Generic.IEnumerable<object>> GetHeatNo(HeatPropertiesRegisterRequestContext obj)
        {
            // Unlike the other methods, this provider call is not awaited. The context's fields
            // are passed as separate arguments, and the result goes straight to the converter, so
            // the query completes on the calling thread before the method returns.
            var dt = _productionDataProvider.GetHeatNo_HeatPropertiesEntry_Register(obj.EntityId,obj.ToDate,obj.Before15Days, obj.ProductionDate,obj.FetchAll,obj.CastingId, obj.HeatCode, obj.BatchId, obj.PlantIdString);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

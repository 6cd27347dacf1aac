/*
 * Exposes machine shop rework and process-perform queries by forwarding each request context to
 * one of two injected data providers. The rework provider handles the register, download, transfer
 * stock, heat, swap and edit-log lookups. The production provider handles heat codes by register,
 * process type, user names, consumption and the stock check with delete. Table results become
 * dynamic row lists via GlobleFunctionsHelper, the transfer-stock result goes through the data-set
 * converter instead, and integer results pass through unchanged.
 */
using AutoMapper;
using DAL;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace synoNor.Servicie.Concrete
{
    public class MSReworkServiceAsync : ServiceBase, IMSReworkServiceAsync
    {
        /// <summary>
        /// Both providers are set only in the constructor; each method picks one of them per call,
        /// and the methods share no other state.
        /// </summary>
        private MachineShopReworkDataProvider _MachineShopReworkDataProvider;
        private ProductionDataProvider _ProductionDataProvider;

        public MSReworkServiceAsync(IMapper mapper, MachineShopReworkDataProvider machineShopReworkDataProvider,
            ProductionDataProvider productionDataProvider)
            : base(mapper)
        {
            _MachineShopReworkDataProvider = machineShopReworkDataProvider;
            _ProductionDataProvider = productionDataProvider;
        }

        public async Task<IEnumerable<object>> GetDataMsRework(MachineShopReworkRequestContext obj)
        {
            var dt = await _MachineShopReworkDataProvider.GetDataMsRework(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The rows and the total count come from separate provider calls that take the same
        /// context type.
        /// </summary>
        public async Task<int> GetTotalrecords(MachineShopReworkRequestContext obj)
        {
            return await _MachineShopReworkDataProvider.GetTotalrecords(obj);
        }

        public async Task<IEnumerable<object>> GetProcessPerformDataForDownload(MachineShopReworkRequestContext obj)
        {
            var dt = await _MachineShopReworkDataProvider.GetProcessPerformDataForDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetHeatCode_ProcessPerform_Register(MachineShopReworkRequestContext obj)
        {
            // Unlike the other methods, this provider call is not awaited. The context's entity,
            // date range, casting, parameter and process fields are spread out as separate
            // arguments, so the provider call finishes before the method's only await.
            var dt = _ProductionDataProvider.GetHeatCode_ProcessPerform_Register(obj.EntityID, obj.DateFrom, obj.DateTo, obj.CastingID, obj.Parameter, obj.ProcessID);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> ProcessPerformTransferStock(MachineShopReworkRequestContext obj)
        {
            var dt = await _MachineShopReworkDataProvider.ProcessPerformTransferStock(obj);
            // The provider result is converted with the data-set helper rather than the table
            // helper, so this response is built from a set of tables instead of a single one.
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetHeatSwapDetail(MachineShopReworkRequestContext obj)
        {
            var dt = await _MachineShopReworkDataProvider.GetHeatSwapDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetProcessPerformHeatDetail(MachineShopReworkRequestContext obj)
        {
            var dt = await _MachineShopReworkDataProvider.GetProcessPerformHeatDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetProcessPerformHeatCode(MachineShopReworkRequestContext obj)
        {
            var dt = await _MachineShopReworkDataProvider.GetProcessPerformHeatCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GeteditlogProcessPerform(MachineShopReworkRequestContext obj)
        {
            var dt = await _MachineShopReworkDataProvider.GeteditlogProcessPerform(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> CheckProcessPerformProcessType(MachineShopReworkRequestContext obj)
        {
            // The process-type check is served by the production provider under the method name
            // CheckProcessTypeasync, with the same request context passed through.
            var dt = await _ProductionDataProvider.CheckProcessTypeasync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchUserNameasync(MachineShopReworkRequestContext obj)
        {
            var dt = await _ProductionDataProvider.FetchUserNameasync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetConsumptionAsync(MachineShopReworkRequestContext obj)
        {
            var dt = await _ProductionDataProvider.GetConsumptionAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> CheckStockForDeleteAndDeleteProcessPerformAsync(MachineShopReworkRequestContext obj)
        {
            // Whatever checking and deleting the name implies happens inside this single provider
            // call; this layer only passes the context along and returns its integer unchanged.
            return await _ProductionDataProvider.CheckStockForDeleteAndDeleteProcessPerformAsync(obj);
        }
    }
}

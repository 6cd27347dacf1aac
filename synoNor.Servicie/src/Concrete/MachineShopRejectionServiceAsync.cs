/*
 * Serves data for a machine-shop rejection screen, covering process-perform stock transfer and
 * heat details as well as casting names, rejection codes, heat codes, rejection rows and their
 * count, and rejection heat numbers. Process-perform methods take a MachineShopRequestContext and
 * go to the machine-shop provider; rejection methods take a MachineShopRejectionRequestContext and
 * go to the rejection provider. Results are turned from DataTable or DataSet into dynamic row
 * lists. GetRejectionHeatNo is the one method that builds its own model and calls the production
 * provider synchronously.
 */
using AutoMapper;
using DAL;
using DAL.Models;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class MachineShopRejectionServiceAsync : ServiceBase, IMachineShopRejectionAsync
    {
        private MachineShopRejectionDataProvider _machineShopRejectionDataProvider;
        private MachineShopDataProvider _machineShopDataProvider;
        private ProductionDataProvider _productionDataProvider;
        /// <summary>
        /// Parameter order differs from the field order; each this. assignment pairs a field with
        /// its own parameter by name, so the order does not matter.
        /// </summary>
        public MachineShopRejectionServiceAsync(IMapper mapper, MachineShopRejectionDataProvider _machineShopRejectionDataProvider, ProductionDataProvider _productionDataProvider, MachineShopDataProvider _machineShopDataProvider) : base(mapper)
        {
            this._machineShopRejectionDataProvider = _machineShopRejectionDataProvider;
            this._productionDataProvider = _productionDataProvider;
            this._machineShopDataProvider = _machineShopDataProvider;
        }
        public async Task<IEnumerable<object>> MsProcessPerformTransferStock(MachineShopRequestContext obj)
        {
            // Stock transfer data comes back as a DataSet, so the set converter is used and the
            // result can hold several tables.
            DataSet ds = await _machineShopDataProvider.MsProcessPerformTransferStock(obj);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetHeatSwapDetail(MachineShopRequestContext obj)
        {
            // These heat-detail methods pass the full request and await the provider; the
            // filtering happens inside the provider.
            DataTable dt = await _machineShopDataProvider.GetHeatSwapDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetProcessPerformHeatDetail(MachineShopRequestContext obj)
        {
            DataTable dt = await _machineShopDataProvider.GetProcessPerformHeatDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetProcessPerformDetailHeatCode(MachineShopRequestContext obj)
        {
            DataTable dt = await _machineShopDataProvider.GetProcessPerformDetailHeatCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetProcessPerformHeatRejDetail(MachineShopRequestContext obj)
        {
            DataTable dt = await _machineShopDataProvider.GetProcessPerformHeatRejDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCastingName(MachineShopRejectionRequestContext obj)
        {
            DataTable dt = await _machineShopRejectionDataProvider.GetCastingName(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCastingCodeRejection(MachineShopRejectionRequestContext obj)
        {
            DataTable dt = await _machineShopRejectionDataProvider.GetCastingCodeRejection(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> HeatCodeData(MachineShopRejectionRequestContext obj)
        {
            DataTable dt = await _machineShopRejectionDataProvider.HeatCodeData(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetRejectionDetails(MachineShopRejectionRequestContext obj)
        {
            DataTable dt = await _machineShopRejectionDataProvider.GetRejectionDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> GetTotalrecords(MachineShopRejectionRequestContext obj)
        {
            // The provider's integer task is awaited and returned directly, with no row conversion
            // and no Task.FromResult wrapper.
            return await _machineShopRejectionDataProvider.GetTotalrecords(obj);
        }

        public async Task<IEnumerable<object>> GetRejectionHeatNo(MachineShopRejectionRequestContext obj)
        {
            // Only EntityId and PageType are copied into the new HeatNumber, and every other
            // property keeps its default value when the production provider reads it.
            HeatNumber heatNumber = new HeatNumber();
            heatNumber.EntityId = obj.EntityID;
            heatNumber.PageType = obj.PageType;
            // This call is synchronous and runs on the calling thread before the finished task is
            // returned.
            DataTable dt = _productionDataProvider.GetRejectionHeatNo(heatNumber);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

/*
 * Serves interplant casting inward register queries using two injected data providers. Most
 * methods pass the whole InterplantCastingInwardRegisterRequestContext to
 * InterplantCastingInwardRegisterDataProvider and await it. RegisterInwardDownloadData instead
 * unpacks individual fields for TransferToMachineShopDepartmentDataProvider and calls it without
 * await. Data set results go through GlobleFunctionsHelper.ConvertDataSetToDynamicList as a
 * List<object>, while table results become a list of dictionaries via
 * ConvertDataTableToDynamicList.
 */
using AutoMapper;
using DAL;
using DAL.DataProviders.ProductionModule;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class InterplantCastingInwardRegisterServiceAsync : ServiceBase, IInterplantCastingInwardRegisterServiceAsync
    {
        private InterplantCastingInwardRegisterDataProvider _interplantCastingInwardRegisterDataProvider;
        /// <summary>
        /// Used only by RegisterInwardDownloadData; the other methods all go through the inward
        /// register provider.
        /// </summary>
        private TransferToMachineShopDepartmentDataProvider _transferToMachineShopDepartmentDataProvider;
        public InterplantCastingInwardRegisterServiceAsync(
            IMapper mapper,
            InterplantCastingInwardRegisterDataProvider interplantCastingInwardRegisterDataProvider,
            TransferToMachineShopDepartmentDataProvider transferToMachineShopDepartmentDataProvider) : base(mapper)
        {
            _interplantCastingInwardRegisterDataProvider = interplantCastingInwardRegisterDataProvider;
            _transferToMachineShopDepartmentDataProvider = transferToMachineShopDepartmentDataProvider;
        }

        public async Task<IEnumerable<object>> RegisterInwardData(InterplantCastingInwardRegisterRequestContext obj)
        {
            var ds = await _interplantCastingInwardRegisterDataProvider.RegisterInwardData(obj);
            // The data set helper returns a List<object>, so callers of this method get a
            // different shape than callers of CheckstockInwardData.
            List<object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);

            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> CheckstockInwardData(InterplantCastingInwardRegisterRequestContext obj)
        {
            var dt = await _interplantCastingInwardRegisterDataProvider.CheckstockInwardData(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> RegisterInwardDownloadData(InterplantCastingInwardRegisterRequestContext obj)
        {
            // This provider takes positional arguments, so their order must match its parameter
            // list; the call runs synchronously, and the await below only wraps the finished
            // value.
            var dt = _transferToMachineShopDepartmentDataProvider.RegisterInwardDownloadData(obj.InwardNoId, obj.DateFrom, obj.DateTo, obj.CastingID, obj.CheckedBy, obj.EntityID,
                obj.PlantIdString,obj.FromPlant,obj.ToPlant,obj.heatid,obj.HeatCode,obj.CastingName);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }


        public async Task<IEnumerable<object>> GetInwardData(InterplantCastingInwardRegisterRequestContext obj)
        {
            var ds = await _interplantCastingInwardRegisterDataProvider.GetInwardData(obj);
            List<object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCastingInwardDetailById(InterplantCastingInwardRegisterRequestContext obj)
        {
            var ds = await _interplantCastingInwardRegisterDataProvider.GetCastingInwardDetailById(obj);
            List<object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);

            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> InterPlant_HeatNo_HeatCode(InterplantCastingInwardRegisterRequestContext obj)
        {
            var ds = await _interplantCastingInwardRegisterDataProvider.InterPlant_HeatNo_HeatCode(obj);
            // The result is passed to the table helper, despite the variable name, so each entry
            // is a dictionary.
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(ds);

            return await Task.FromResult(response);
        }
    }
}

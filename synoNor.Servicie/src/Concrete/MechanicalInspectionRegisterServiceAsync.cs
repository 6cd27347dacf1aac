/*
 * Serves mechanical inspection register queries through MechanicalInspectionProvider. Register
 * data, heat numbers, heat codes and casting details come back as tables, which are converted to
 * dynamic objects. The record count and the pouring check return the provider's integer unchanged.
 * Every method takes a MechanicalInspectionRequestContext, and the class keeps no state beyond the
 * two injected providers.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class MechanicalInspectionRegisterServiceAsync : ServiceBase, IMechanicalInspectionRegisterServiceAsync
    {
        /// <summary>
        /// Assigned once in the constructor; every method in this class calls through it.
        /// </summary>
        private MechanicalInspectionProvider _MechanicalInspectionProvider;
        private ProductionDataProvider _productionDataProvider;
        public MechanicalInspectionRegisterServiceAsync(IMapper mapper,
            MechanicalInspectionProvider MechanicalInspectionProvider,
            ProductionDataProvider productionDataProvider) : base(mapper)
        {
            _MechanicalInspectionProvider = MechanicalInspectionProvider;
            _productionDataProvider = productionDataProvider;
        }
        public async Task<System.Collections.Generic.IEnumerable<object>> GetDataForRegister(MechanicalInspectionRequestContext obj)
        {
            var dt = await _MechanicalInspectionProvider.GetDataForRegister(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Task.FromResult wraps the finished list, so awaiting it returns immediately; the
            // other read methods end the same way.
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Passes the provider's count through. It takes the same context type as
        /// GetDataForRegister, so one filter object can be reused for both.
        /// </summary>
        public async Task<int> GetTotalRecords(MechanicalInspectionRequestContext obj)
        {
            return await _MechanicalInspectionProvider.GetTotalRecords(obj);
        }
        /// <summary>
        /// Unlike the heat properties service, this class gets heat numbers from the inspection
        /// provider and awaits them, rather than asking the production provider.
        /// </summary>
        public async Task<System.Collections.Generic.IEnumerable<object>> GetHeatNo(MechanicalInspectionRequestContext obj)
        {
            var dt = await _MechanicalInspectionProvider.GetHeatNo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<System.Collections.Generic.IEnumerable<object>> GetHeatCode(MechanicalInspectionRequestContext obj)
        {
            var dt = await _MechanicalInspectionProvider.GetHeatCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<System.Collections.Generic.IEnumerable<object>> GetCastingDetail(MechanicalInspectionRequestContext obj)
        {
            var dt = await _MechanicalInspectionProvider.GetCastingDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        
        /// <summary>
        /// Returns the integer from the provider without mapping it to a boolean.
        /// </summary>
        public async Task<int> CheckPouringExists(MechanicalInspectionRequestContext obj)
        {
            return await _MechanicalInspectionProvider.CheckPouringExists(obj);
        }
    }
}

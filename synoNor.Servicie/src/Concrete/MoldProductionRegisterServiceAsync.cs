/*
 * Backs the mold production register. Each method forwards the request context to the mold
 * production data provider and returns either its integer or its rows converted to dynamic
 * objects. Three calls first read settings from the common service and pass the values to the
 * provider as extra arguments. The edit-time check and the molding-entry delete use
 * application-wide flags. The delete list uses the page configuration of the request's entity.
 */
using AutoMapper;
using DAL;
using DAL.Models;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DAL.Models.Request;
using synoNor.Common.Models;

namespace synoNor.Servicie.Concrete
{
    public class MoldProductionRegisterServiceAsync : ServiceBase, IMoldProductionRegisterServiceAsync
    {
        /// <summary>
        /// Assigned once in the constructor; every method in the class routes its work through this
        /// provider.
        /// </summary>
        private MoldProductionRegisterDataProvider _MoldProductionRegisterDataProvider;
        /// <summary>
        /// Read only for configuration values, in EditTimeCheckMoldingCastingHeatCodeEntry,
        /// FetchMoldProductionEntryDeleteList and DeleteMoldingEntryDetails; it supplies no row
        /// data.
        /// </summary>
        private readonly CommonService _commonService;
        public MoldProductionRegisterServiceAsync(IMapper mapper, MoldProductionRegisterDataProvider moldProductionRegisterDataProvider,
          CommonService commonService)
            : base(mapper)
        {
            _MoldProductionRegisterDataProvider = moldProductionRegisterDataProvider;
            _commonService = commonService;
        }

        public async Task<IEnumerable<object>> FetchCastingNameAllDistinct(MoldProductionRegisterRequestContext obj)
        {
            var dt = await _MoldProductionRegisterDataProvider.FetchCastingNameAllDistinct(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchMethodNo(MoldProductionRegisterRequestContext obj)
        {
            var dt = await _MoldProductionRegisterDataProvider.FetchMethodNo(obj);
            // FetchMethodNo and FetchInspectionEntryReport hand their provider results to the
            // data-set converter rather than the single-table converter used by the other lookups.
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchMoldboxName(MoldProductionRegisterRequestContext obj)
        {
            var dt = await _MoldProductionRegisterDataProvider.FetchMoldboxName(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> HeatCodeByMoldingCastingHeatCode(MoldProductionRegisterRequestContext obj)
        {
            var dt = await _MoldProductionRegisterDataProvider.HeatCodeByMoldingCastingHeatCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> LostFoamMoldLastProcess(MoldProductionRegisterRequestContext obj)
        {
            // Returns the provider's integer as is; no conversion or configuration is involved.
            return await _MoldProductionRegisterDataProvider.LostFoamMoldLastProcess(obj);
        }

        public async Task<IEnumerable<object>> FetchInspectionEntryReport(MoldProductionRegisterRequestContext obj)
        {
            var dt = await _MoldProductionRegisterDataProvider.FetchInspectionEntryReport(obj);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> EditTimeCheckMoldingCastingHeatCodeEntry(MoldProductionRegisterRequestContext obj)
        {

            // The application configuration is requested on each call rather than held in a field.
            // Only its ProcessEntryStartFromMolding value is passed on with the context.
            var applicationConfiguration = _commonService.GetAppConfiguration();
            return await _MoldProductionRegisterDataProvider.EditTimeCheckMoldingCastingHeatCodeEntry(obj, applicationConfiguration.ProcessEntryStartFromMolding);
        }

        public async Task<IEnumerable<object>> FetchMoldType(MoldProductionRegisterRequestContext obj)
        {
            var dt = await _MoldProductionRegisterDataProvider.FetchMoldType(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchMoldProductionEntryDeleteList(MoldProductionRegisterRequestContext obj)
        {
            // The page configuration is looked up by obj.EntityId, and its PrintOrderNo is passed
            // along with the context, so the delete list depends on that entity's page settings.
            var pageConfiguration = _commonService.GetPageConfiguration(obj.EntityId);
            var dt = await _MoldProductionRegisterDataProvider.FetchMoldProductionEntryDeleteList(obj, pageConfiguration.PrintOrderNo);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> DeleteMoldingEntryDetails(MoldProductionRegisterRequestContext obj)
        {
            var applicationConfiguration = _commonService.GetAppConfiguration();
            // Three application flags follow the context in the order IsInwardBatchWise,
            // IsConsumptionMethod, ProcessEntryStartFromMolding. The provider takes them by
            // position, so this order must match its parameters.
            var response = await _MoldProductionRegisterDataProvider.DeleteMoldingEntryDetails(obj, applicationConfiguration.IsInwardBatchWise,
                                                                  applicationConfiguration.IsConsumptionMethod, applicationConfiguration.ProcessEntryStartFromMolding);
            // The provider's integer is returned directly, with no Task.FromResult wrapping as in
            // the list-returning methods.
            return response;
        }

        public async Task<IEnumerable<object>> FetchMoldingHelperDetails(MoldProductionRegisterRequestContext obj)
        {
            var dt = await _MoldProductionRegisterDataProvider.FetchMoldingHelperDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetcheditlogMoldingEntry(MoldProductionRegisterRequestContext obj)
        {
            var dt = await _MoldProductionRegisterDataProvider.FetcheditlogMoldingEntry(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchMoldingEntryTrans(MoldProductionRegisterRequestContext obj)
        {
            var dt = await _MoldProductionRegisterDataProvider.FetchMoldingEntryTrans(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchCastingCodeAllDistinct(MoldProductionRegisterRequestContext obj)
        {
            var dt = await _MoldProductionRegisterDataProvider.FetchCastingCodeAllDistinct(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchMoldingEntryDetailsForRegister(MoldProductionRegisterRequestContext obj)
        {
            var dt = await _MoldProductionRegisterDataProvider.FetchMoldingEntryDetailsForRegister(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// FetchMoldQty and FetchPlanMasterIdByMolding each return a single integer straight from
        /// the provider for the given context, with nothing added at this layer.
        /// </summary>
        public async Task<int> FetchMoldQty(MoldProductionRegisterRequestContext obj)
        {
            return await _MoldProductionRegisterDataProvider.FetchMoldQty(obj);
        }
        public async Task<int> FetchPlanMasterIdByMolding(MoldProductionRegisterRequestContext obj)
        {
            return await _MoldProductionRegisterDataProvider.FetchPlanMasterIdByMolding(obj);
        }


        public async Task<IEnumerable<object>> FetchCastingAllDetailsById(MoldProductionRegisterRequestContext obj)
        {
            // Looks up the casting details through the provider using the same context; the table
            // is converted like the other single-table lookups.
            var dt = await _MoldProductionRegisterDataProvider.FetchCastingAllDetailsById(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchRejectionReasonForMolding(MoldProductionRegisterRequestContext obj)
        {
            var dt = await _MoldProductionRegisterDataProvider.FetchRejectionReasonForMolding(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The shift lookup follows the common pattern: await the provider, convert its table to
        /// dynamic rows and return the already built list.
        /// </summary>
        public async Task<IEnumerable<object>> GetShiftForMold(MoldProductionRegisterRequestContext obj)
        {
            var dt = await _MoldProductionRegisterDataProvider.GetShiftForMold(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

/*
 * Answers casting on-hold register queries and one upload update by passing a request context to a
 * data provider and reshaping the result. Most calls go to the casting on-hold provider. Heat
 * numbers come from the production provider, and job-out numbers and dates come from the job-work
 * provider. Table results become lists of string-keyed dictionaries through GlobleFunctionsHelper,
 * while counts and the update result pass through as integers. The three providers are set once in
 * the constructor and shared by every method.
 */
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class CastingOnHoldRegisterServiceAsync : ServiceBase, ICastingOnHoldRegisterServiceAsync
    {
        CastingOnHoldRegisterDataProvider _castingOnHoldRegisterDataProvider;
        ProductionDataProvider _productionDataProvider;
        JobWorkDataProvider _jobWorkDataProvider;
        public CastingOnHoldRegisterServiceAsync(
        AutoMapper.IMapper mapper
        , CastingOnHoldRegisterDataProvider castingOnHoldRegisterDataProvider
        , ProductionDataProvider productionDataProvider
        , JobWorkDataProvider jobWorkDataProvider)
        : base(mapper)
        {
            _castingOnHoldRegisterDataProvider = castingOnHoldRegisterDataProvider;
            _productionDataProvider = productionDataProvider;
            _jobWorkDataProvider = jobWorkDataProvider;
        }

        /// <summary>
        /// Awaits the provider's table and converts it, then awaits Task.FromResult, which is
        /// already complete, so that last step adds no delay.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetRejectionData(CastingOnHoldRegisterRequestContext obj)
        {
            DataTable dt = await _castingOnHoldRegisterDataProvider.GetRejectionData(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Takes the same request type as GetRejectionData, so one context object can drive both
        /// the row query and its count.
        /// </summary>
        public async Task<int> GetTotalRecords(CastingOnHoldRegisterRequestContext obj)
        {
            int totalRecords = await _castingOnHoldRegisterDataProvider.GetTotalRecords(obj);
            return await Task.FromResult(totalRecords);
        }

        public async Task<IEnumerable<dynamic>> GetCastingName(CastingOnHoldRegisterRequestContext obj)
        {
            DataTable dt = await _castingOnHoldRegisterDataProvider.GetCastingName(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetCastingCode(CastingOnHoldRegisterRequestContext obj)
        {
            DataTable dt = await _castingOnHoldRegisterDataProvider.GetCastingCode(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetRejectionHeatNo(CastingOnHoldRegisterRequestContext obj)
        {
            // The provider call is not awaited, so this method runs synchronously on the caller's
            // thread and returns an already completed task. Only EntityId and PageType reach the
            // HeatNumber query, so other filters set on obj have no effect here.
            DataTable dt = _productionDataProvider.GetRejectionHeatNo(new DAL.Models.HeatNumber() { EntityId = obj.EntityId, PageType = obj.PageType });
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetHeatCode(CastingOnHoldRegisterRequestContext obj)
        {
            DataTable dt = await _castingOnHoldRegisterDataProvider.GetHeatCode(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetJobOutNumberDate(CastingOnHoldRegisterRequestContext obj)
        {
            // Arguments are positional and must stay in the provider's parameter order. As in
            // GetRejectionHeatNo, this call is synchronous.
            DataTable dt = _jobWorkDataProvider.GetJobOutNumberDate(obj.IsPending
                , obj.EntityId, obj.PlantIdString, obj.PageType
                , obj.DateFrom, obj.DateTo);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the provider's integer unchanged, with no check here.
        /// </summary>
        public async Task<int> UpdateCastingRejFileUpload(CastingOnHoldRegisterRequestContext obj)
        {
            var result = await _castingOnHoldRegisterDataProvider.UpdateCastingRejFileUpload(obj);
            return result;
        }



    }
}

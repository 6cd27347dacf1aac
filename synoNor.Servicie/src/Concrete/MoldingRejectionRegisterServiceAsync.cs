/*
 * Answers molding rejection register lookups and queries for assembly and cavity details, and also
 * runs an assembly insert and a cavity delete, all through one data provider. Each query awaits a
 * DataTable and converts it with GlobleFunctionsHelper into a list of string-keyed dictionaries,
 * while counts and write results pass through as integers. Every method except GetSandType
 * forwards the same MoldingRegisterRegisterRequestContext, so the values a caller sets on it
 * decide what the provider does. The provider is set once in the constructor and shared by all
 * calls.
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
    public class MoldingRejectionRegisterServiceAsync : ServiceBase, IMoldingRejectionRegisterServiceAsync
    {
        /// <summary>
        /// Assigned only in the constructor, so all calls on one instance share this provider.
        /// </summary>
        MoldingRejectionRegisterDataProvider _moldingRejectionRegisterDataProvider;
        public MoldingRejectionRegisterServiceAsync(AutoMapper.IMapper mapper, MoldingRejectionRegisterDataProvider moldingRejectionRegisterDataProvider)
          : base(mapper)
        {
            _moldingRejectionRegisterDataProvider = moldingRejectionRegisterDataProvider;
        }

        /// <summary>
        /// Awaits the provider's table and converts it, then awaits an already completed
        /// Task.FromResult, so that last step adds no delay.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetCastingName(MoldingRegisterRegisterRequestContext obj)
        {
            DataTable dt = await _moldingRejectionRegisterDataProvider.GetCastingName(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetCastingCode(MoldingRegisterRegisterRequestContext obj)
        {
            DataTable dt = await _moldingRejectionRegisterDataProvider.GetCastingCode(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetPatternCode(MoldingRegisterRegisterRequestContext obj)
        {
            DataTable dt = await _moldingRejectionRegisterDataProvider.GetPatternCode(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Takes no request context, so nothing from the caller can filter the sand type list.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetSandType()
        {
            DataTable dt = await _moldingRejectionRegisterDataProvider.GetSandType();
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetMoldingRejectionDetails(MoldingRegisterRegisterRequestContext obj)
        {
            DataTable dt = await _moldingRejectionRegisterDataProvider.GetMoldingRejectionDetails(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Counts with the same context type as GetMoldingRejectionDetails, so one context object
        /// can serve both the detail list and its total.
        /// </summary>
        public async Task<int> GetTotalRecords(MoldingRegisterRegisterRequestContext obj)
        {
            int totalRecords = await _moldingRejectionRegisterDataProvider.GetTotalRecords(obj);
            return totalRecords;
        }
        public async Task<IEnumerable<dynamic>> GetHeatCodeRejectionDetails(MoldingRegisterRegisterRequestContext obj)
        {
            DataTable dt = await _moldingRejectionRegisterDataProvider.GetHeatCodeRejectionDetails(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetAssemblyDetail(MoldingRegisterRegisterRequestContext obj)
        {
            DataTable dt = await _moldingRejectionRegisterDataProvider.GetAssemblyDetail(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Calls a separate provider query from GetAssemblyDetail, even though both take the same
        /// request context.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetAssemblyDetailforPopup(MoldingRegisterRegisterRequestContext obj)
        {
            DataTable dt = await _moldingRejectionRegisterDataProvider.GetAssemblyDetailforPopup(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> InsertAssemblyDetail(MoldingRegisterRegisterRequestContext obj)
        {
            var result = _moldingRejectionRegisterDataProvider.InsertAssemblyDetail(obj);
            // The provider's task is not awaited when it is created. Wrapping it in
            // Task.FromResult and awaiting that gives back the same task, which is then awaited
            // with ConfigureAwait(false), so the continuation does not need the captured context.
            return await (await Task.FromResult(result)).ConfigureAwait(false);
        }


        public async Task<IEnumerable<dynamic>> GetCavityDetails(MoldingRegisterRegisterRequestContext obj)
        {
            DataTable dt = await _moldingRejectionRegisterDataProvider.GetCavityDetails(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the cavity count for the same kind of context given to GetCavityDetails.
        /// </summary>
        public async Task<int> GetTotalCavityDetails(MoldingRegisterRegisterRequestContext obj)
        {
            int totalRecords = await _moldingRejectionRegisterDataProvider.GetTotalCavityDetails(obj);
            return totalRecords;
        }
        /// <summary>
        /// The provider's integer is returned as is; the local named totalRecords holds whatever
        /// integer the delete call reports.
        /// </summary>
        public async Task<int> DeleteCavityDetails(MoldingRegisterRegisterRequestContext obj)
        {
            int totalRecords = await _moldingRejectionRegisterDataProvider.DeleteCavityDetails(obj);
            return totalRecords;
        }
        /// <summary>
        /// Follows the same steps as GetCavityDetails but reads the provider's separate download
        /// query.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetCavityDetailsDownLoad(MoldingRegisterRegisterRequestContext obj)
        {
            DataTable dt = await _moldingRejectionRegisterDataProvider.GetCavityDetailsDownLoad(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

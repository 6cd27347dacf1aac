/*
 * Serves pattern release register queries using two data providers.
 * PatternReleaseRegisterDataProvider answers every query but one, while GetPatternIssueReports
 * reads from PatternDataProvider using only the PatternIssueId taken from the request. Each row
 * query runs its provider call synchronously, converts the resulting DataTable or DataSet into
 * dynamic objects with GlobleFunctionsHelper, and returns them in a completed task.
 * GetTotalPatternReleaseDeails instead awaits the provider's integer task, and GetIssueTo needs no
 * request at all.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Threading.Tasks;
using synoNor.Servicie.Interface;
using DAL.Models.Request;
using DAL;
using Newtonsoft.Json.Linq;
using synoNor.Common.Helper;


namespace synoNor.Servicie.Concrete
{
    public class PatternReleaseRegisterServiceAsync : ServiceBase, IPatternReleaseRegisterServiceAsync
    {
        PatternReleaseRegisterDataProvider _PatternReleaseRegisterDataProvider;
        /// <summary>
        /// This provider is used only by GetPatternIssueReports, yet the constructor requires it
        /// for every instance.
        /// </summary>
        PatternDataProvider _PatternDataProvider;
        public PatternReleaseRegisterServiceAsync(IMapper mapper,
               PatternReleaseRegisterDataProvider patternReleaseRegisterDataProvider, PatternDataProvider patternDataProvider) : base(mapper)
        {
            _PatternReleaseRegisterDataProvider = patternReleaseRegisterDataProvider;
            _PatternDataProvider = patternDataProvider;
        }
        public async Task<IEnumerable<object>> GetPatternCodeInRegister(PatternReleaseRegisterRequestContext obj)
        {
            var dt = _PatternReleaseRegisterDataProvider.GetPatternCodeInRegister(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternIssueCode(PatternReleaseRegisterRequestContext obj)
        {
            var dt = _PatternReleaseRegisterDataProvider.GetPatternIssueCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetIssueTo()
        {
            // No request is taken, so this lookup returns the same kind of list regardless of
            // caller filters.
            var dt = _PatternReleaseRegisterDataProvider.GetIssueTo();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternReleaseDeails(PatternReleaseRegisterRequestContext obj)
        {
            var dt = _PatternReleaseRegisterDataProvider.GetPatternReleaseDeails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> GetTotalPatternReleaseDeails(PatternReleaseRegisterRequestContext obj)
        {
            // The provider returns a task here, so the count is awaited directly. It accepts the
            // same context as GetPatternReleaseDeails.
            return await _PatternReleaseRegisterDataProvider.GetTotalPatternReleaseDeails(obj);
        }
        public async Task<IEnumerable<object>> GetPatternIssueDetails(PatternReleaseRegisterRequestContext obj)
        {
            var dt = _PatternReleaseRegisterDataProvider.GetPatternIssueDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCoreBoxIssueDetails(PatternReleaseRegisterRequestContext obj)
        {
            var dt = _PatternReleaseRegisterDataProvider.GetCoreBoxIssueDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternIssueReports(PatternReleaseRegisterRequestContext obj)
        {
            // Only PatternIssueId is read from the request, so other fields on it have no effect
            // here. The result is a DataSet and goes through the DataSet variant of the helper.
            var ds = _PatternDataProvider.GetPatternIssueReports(obj.PatternIssueId);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternIssueDataForDownload(PatternReleaseRegisterRequestContext obj)
        {
            // The download uses the single-table converter, unlike GetPatternIssueReports above,
            // so only one result table reaches the caller.
            var dt = _PatternReleaseRegisterDataProvider.GetPatternIssueDataForDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }

}

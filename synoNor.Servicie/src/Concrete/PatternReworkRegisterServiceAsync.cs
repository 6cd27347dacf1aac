/*
 * Serves the pattern rework register, passing each PatternReworkRegisterRequestContext unchanged
 * to PatternReworkRegisterDataProvider. Most queries get a DataTable back synchronously and turn
 * it into dynamic objects with GlobleFunctionsHelper, returned in a completed task.
 * GetPatternReworkReportDetail receives a DataSet and uses the DataSet converter instead.
 * GetTotalPatternReworkMasterDetail awaits an integer from the provider and takes the same request
 * context as GetPatternReworkMasterDetail.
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
    public class PatternReworkRegisterServiceAsync : ServiceBase, IPatternReworkRegisterServiceAsync
    {
        /// <summary>
        /// This is set once in the constructor and used by every method; the class holds no other
        /// state.
        /// </summary>
        PatternReworkRegisterDataProvider _PatternReworkRegisterProvider;
        public PatternReworkRegisterServiceAsync(IMapper mapper,
               PatternReworkRegisterDataProvider patternReworkRegisterProvider) : base(mapper)
        {
            _PatternReworkRegisterProvider = patternReworkRegisterProvider;
        }
        public async Task<IEnumerable<object>> GetALLInActiveEmployeeDetail(PatternReworkRegisterRequestContext obj)
        {
            var dt = _PatternReworkRegisterProvider.GetALLInActiveEmployeeDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternReworkMasterDetail(PatternReworkRegisterRequestContext obj)
        {
            var dt = _PatternReworkRegisterProvider.GetPatternReworkMasterDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> GetTotalPatternReworkMasterDetail(PatternReworkRegisterRequestContext obj)
        {
            // The provider returns a task for this count, so it is awaited and returned as is
            // rather than converted.
            return await _PatternReworkRegisterProvider.GetTotalPatternReworkMasterDetail(obj);
        }
        public async Task<IEnumerable<object>> GetCoreRecordByPatternId(PatternReworkRegisterRequestContext obj)
        {
            var dt = _PatternReworkRegisterProvider.GetCoreRecordByPatternId(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternReworkTransactionData(PatternReworkRegisterRequestContext obj)
        {
            var dt = _PatternReworkRegisterProvider.GetPatternReworkTransactionData(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternReworkMasterDetailDownload(PatternReworkRegisterRequestContext obj)
        {
            // This download shares the request type with the list query but calls a separate
            // provider method, so its rows can differ from GetPatternReworkMasterDetail.
            var dt = _PatternReworkRegisterProvider.GetPatternReworkMasterDetailDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternReworkReportDetail(PatternReworkRegisterRequestContext obj)
        {
            // A DataSet may hold several tables, so the report goes through
            // ConvertDataSetToDynamicList rather than the DataTable converter the other queries
            // use.
            var ds = _PatternReworkRegisterProvider.GetPatternReworkReportDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
    }
}

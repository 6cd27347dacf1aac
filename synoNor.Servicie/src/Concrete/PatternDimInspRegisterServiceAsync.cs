/*
 * Answers this register's queries by delegating each PatternDimInspRegisterRequestContext to
 * PatternDimInspRegisterDataProvider. List queries convert a DataTable into dynamic objects
 * through GlobleFunctionsHelper, and the download query converts a DataSet. Both kinds return
 * their result in a completed task, because the provider work happens synchronously. The total
 * query instead awaits the provider's integer task and takes the same request as
 * GetPatternDimnInspMasterDetail.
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
    public class PatternDimInspRegisterServiceAsync : ServiceBase, IPatternDimInspRegisterServiceAsync
    {
        /// <summary>
        /// This is assigned once in the constructor and shared by every method; the class holds no
        /// other state.
        /// </summary>
        PatternDimInspRegisterDataProvider _PatternDimInspRegisterDataProvider;
        public PatternDimInspRegisterServiceAsync(IMapper mapper,
               PatternDimInspRegisterDataProvider patternDimInspRegisterDataProvider) : base(mapper)
        {
            _PatternDimInspRegisterDataProvider = patternDimInspRegisterDataProvider;
        }
        public async Task<IEnumerable<object>> GetALLPatternCode(PatternDimInspRegisterRequestContex obj)
        {
            var dt = _PatternDimInspRegisterDataProvider.GetALLPatternCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetGRNNoForPatternInspection(PatternDimInspRegisterRequestContex obj)
        {
            var dt = _PatternDimInspRegisterDataProvider.GetGRNNoForPatternInspection(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternodeFromGRN(PatternDimInspRegisterRequestContex obj)
        {
            var dt = _PatternDimInspRegisterDataProvider.GetPatternodeFromGRN(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternDimnInspMasterDetail(PatternDimInspRegisterRequestContex obj)
        {
            var dt = _PatternDimInspRegisterDataProvider.GetPatternDimnInspMasterDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> GetTotalPatternDimnInspMasterDetail(PatternDimInspRegisterRequestContex obj)
        {
            // The provider already returns a task here, so its count is awaited and passed through
            // without conversion.
            return await _PatternDimInspRegisterDataProvider.GetTotalPatternDimnInspMasterDetail(obj);
        }
        public async Task<IEnumerable<object>> GetPatternDimnInspMasterDetailDownload(PatternDimInspRegisterRequestContex obj)
        {
            // The download comes back as a DataSet rather than a single table, so the DataSet
            // converter is used. A DataSet can carry several result tables, which the DataTable
            // path in the other queries cannot.
            var ds = _PatternDimInspRegisterDataProvider.GetPatternDimnInspMasterDetailDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
    }
}

/*
 * Handles pattern return register lookups by handing a PatternReturnRegisterRequestContext to
 * PatternReturnRegisterDataProvider on each call. Queries receive a DataTable synchronously,
 * convert it through GlobleFunctionsHelper into a sequence of dynamic row objects, and hand it
 * back inside an already completed task. GetTotalPatternReturnData is the only member whose
 * provider call is awaited; it yields an integer count for the same context that
 * GetPatternReturnData uses.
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
    public class PatternReturnRegisterServiceAsync : ServiceBase, IPatternReturnRegisterServiceAsync
    {
        /// <summary>
        /// This is set once in the constructor and is the only state the class holds, so all calls
        /// share this provider.
        /// </summary>
        PatternReturnRegisterDataProvider _PatternReturnRegisterDataProvider;
        public PatternReturnRegisterServiceAsync(IMapper mapper,
               PatternReturnRegisterDataProvider patternReturnRegisterDataProvider) : base(mapper)
        {
            _PatternReturnRegisterDataProvider = patternReturnRegisterDataProvider;
        }
        public async Task<IEnumerable<object>> GetAllReturnCode(PatternReturnRegisterRequestContext obj)
        {
            var dt = _PatternReturnRegisterDataProvider.GetAllReturnCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternCode(PatternReturnRegisterRequestContext obj)
        {
            var dt = _PatternReturnRegisterDataProvider.GetPatternCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetIssueCode(PatternReturnRegisterRequestContext obj)
        {
            var dt = _PatternReturnRegisterDataProvider.GetIssueCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternReturnData(PatternReturnRegisterRequestContext obj)
        {
            var dt = _PatternReturnRegisterDataProvider.GetPatternReturnData(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> GetTotalPatternReturnData(PatternReturnRegisterRequestContext obj)
        {
            // The count is awaited straight from the provider's task, with no table conversion.
            return await _PatternReturnRegisterDataProvider.GetTotalPatternReturnData(obj);
        }
        public async Task<IEnumerable<object>> GetPatternReturnDataDownload(PatternReturnRegisterRequestContext obj)
        {
            // The download uses the same table conversion as the list query, so the provider alone
            // decides the columns of both.
            var dt = _PatternReturnRegisterDataProvider.GetPatternReturnDataDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

    }
}

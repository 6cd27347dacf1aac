/*
 * Provides pattern inspection register data by forwarding a
 * PatternInspectionRegisterRequestContext to one injected PatternInspectionRegisterDataProvider.
 * The lookup, master, transaction and download queries each convert their result with
 * ConvertDataTableToDynamicList. The report detail call converts its result with
 * ConvertDataSetToDynamicList instead. The total count is the only value awaited from the
 * provider; the rest are computed synchronously and returned as completed tasks.
 */
namespace synoNor.Servicie.Concrete
{
    #region References

    using System;

    using synoNor.Servicie.Interface;
    using synoNor.Common.Helper;
    using DAL;    
    using DAL.Models;

    using System.Threading.Tasks;
    using System.Collections.Generic;

    using AutoMapper;
    using System.Web;
    using DAL.Models.Request;
    using Reports;
    using ReportViewer;
    #endregion
    public class PatternInspectionRegisterServiceAsync : ServiceBase, IPatternInspectionRegisterServiceAsync
    {
        #region Private Variables

        /// <summary>
        /// Assigned in the constructor and never replaced, so all calls on one instance share the
        /// same provider.
        /// </summary>
        private PatternInspectionRegisterDataProvider _PatternInspectionRegisterDataProvider;

        #endregion

        #region Constructor

        public PatternInspectionRegisterServiceAsync(IMapper mapper,
                                    PatternInspectionRegisterDataProvider patternInspectionRegisterDataProvider) : base(mapper)
        {
            _PatternInspectionRegisterDataProvider = patternInspectionRegisterDataProvider;
        }

        #endregion

        #region Method

        public async Task<IEnumerable<object>> GetInwadNo(PatternInspectionRegisterRequestContext obj)
        {
            var dt = _PatternInspectionRegisterDataProvider.GetInwadNo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            // Task.FromResult hands back an already finished task, so the provider query has fully
            // run before the caller's await returns.
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetPatternInspectionMasterDetail(PatternInspectionRegisterRequestContext obj)
        {
            var dt = _PatternInspectionRegisterDataProvider.GetPatternInspectionMasterDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Awaits the provider's count directly and returns it unconverted.
        /// </summary>
        public async Task<Int32> GetTotalPatternInspection(PatternInspectionRegisterRequestContext obj)
        {
            return await _PatternInspectionRegisterDataProvider.GetTotalPatternInspection(obj);
        }

        public async Task<IEnumerable<object>> GetPatternInspectionTransactionData(PatternInspectionRegisterRequestContext obj)
        {
            var dt = _PatternInspectionRegisterDataProvider.GetPatternInspectionTransactionData(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Uses its own provider query rather than GetPatternInspectionMasterDetail, and its result
        /// is converted the same way.
        /// </summary>
        public async Task<IEnumerable<object>> GetPatternInspectionMasterDetailDownload(PatternInspectionRegisterRequestContext obj)
        {
            var dt = _PatternInspectionRegisterDataProvider.GetPatternInspectionMasterDetailDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetPatternInspectionReportDetail(PatternInspectionRegisterRequestContext obj)
        {
            // Uses ConvertDataSetToDynamicList, the one method here that does not use the
            // single-table converter.
            var ds = _PatternInspectionRegisterDataProvider.GetPatternInspectionReportDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);

            return await Task.FromResult(response);
        }

        #endregion

    }
}

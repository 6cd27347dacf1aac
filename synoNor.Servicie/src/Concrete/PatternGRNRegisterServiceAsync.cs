/*
 * Answers pattern GRN and inward register queries by passing request contexts to
 * PatternGRNRegisterDataProvider and turning each result into a list of dynamic objects. Every
 * list method but one reads its result through ConvertDataTableToDynamicList. GetGRNReports
 * instead goes to the separate GRNDataProvider with three fields of the request and converts its
 * result with ConvertDataSetToDynamicList. Both providers are injected once and held for the
 * instance's lifetime, and no call depends on another having run first. Work is done synchronously
 * and handed back as a completed task, except the record count, which awaits the provider.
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

    #endregion
    public class PatternGRNRegisterServiceAsync : ServiceBase, IPatternGRNRegisterServiceAsync
    {
        #region Private Variables
        /// <summary>
        /// Serves every method except GetGRNReports.
        /// </summary>
        private PatternGRNRegisterDataProvider _PatternGRNRegisterDataProvider;
        /// <summary>
        /// Used only by GetGRNReports.
        /// </summary>
        private GRNDataProvider _GRNDataProvider;
        #endregion
        #region Constructor
        public PatternGRNRegisterServiceAsync(IMapper mapper,
                                    PatternGRNRegisterDataProvider patternGRNRegisterDataProvider,
                                    GRNDataProvider grnDataProvider) : base(mapper)
        {
            _PatternGRNRegisterDataProvider = patternGRNRegisterDataProvider;
            _GRNDataProvider = grnDataProvider;
        }
        #endregion
        #region Method
        public async Task<IEnumerable<object>> InwardRegisterComboFill(PatternGRNRegisterRequestContext obj)
        {
            // The whole context is handed to the provider, and the converted result is wrapped in
            // a completed task, so nothing here runs asynchronously.
            var dt = _PatternGRNRegisterDataProvider.InwardRegisterComboFill(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetAllData(PatternGRNRegisterRequestContext obj)
        {
            var dt = _PatternGRNRegisterDataProvider.GetAllData(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<Int32> GetTotalRecords(PatternGRNRegisterRequestContext obj)
        {
            // Returns the provider's count unchanged; it is the only method in this class that
            // awaits the provider's own task.
            return await _PatternGRNRegisterDataProvider.GetTotalRecords(obj);
        }

        public async Task<IEnumerable<object>> GetPONo(PatternGRNRegisterRequestContext obj)
        {
            var dt = _PatternGRNRegisterDataProvider.GetPONo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetInwadNo(PatternGRNRegisterRequestContext obj)
        {
            var dt = _PatternGRNRegisterDataProvider.GetInwadNo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetAgainstRefNo(PatternGRNRegisterRequestContext obj)
        {
            var dt = _PatternGRNRegisterDataProvider.GetAgainstRefNo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetAgainstRefRate(PatternGRNRegisterRequestContext obj)
        {
            var dt = _PatternGRNRegisterDataProvider.GetAgainstRefRate(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetRawMaterialInwardRegisterReport(PatternGRNRegisterRequestContext obj)
        {
            // Report rows come back in the same dynamic-list shape as the lookup methods, so
            // callers read them the same way.
            var dt = _PatternGRNRegisterDataProvider.GetRawMaterialInwardRegisterReport(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetGRNReports(PatternGRNRegisterRequestContext obj)
        {
            // Only InwardId, JobOrderEnable and IsMatInwJobWork are passed on; any other fields
            // set on the context play no part in this report.
            var ds = _GRNDataProvider.GetGRNReports(obj.InwardId ,obj.JobOrderEnable, obj.IsMatInwJobWork);
            // Uses ConvertDataSetToDynamicList rather than the single-table converter the other
            // methods use.
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCustomerFlag(PatternGRNRegisterRequestContext obj)
        {
            var dt = _PatternGRNRegisterDataProvider.GetCustomerFlag(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetAgainstRefNoPurchaseReturn(PatternGRNRegisterRequestContext obj)
        {
            // Purchase-return counterpart of GetAgainstRefNo: it takes the same context type and
            // follows the same convert-and-wrap path, but through a separate provider query.
            var dt = _PatternGRNRegisterDataProvider.GetAgainstRefNoPurchaseReturn(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetAgainstRefRatePurchaseReturn(PatternGRNRegisterRequestContext obj)
        {
            // Purchase-return counterpart of GetAgainstRefRate, following the same path.
            var dt = _PatternGRNRegisterDataProvider.GetAgainstRefRatePurchaseReturn(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }


        #endregion

    }
}

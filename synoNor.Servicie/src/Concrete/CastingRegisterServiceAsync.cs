/*
 * Exposes casting register queries as asynchronous methods by passing each
 * CastingRegisterRequestContext to the one CastingRegisterDataProvider received at construction.
 * Methods that return rows get a DataTable from the provider, pass it to
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList, and return the helper's result as
 * IEnumerable<object>. The count, delete and unblock methods return the provider's awaited int
 * unchanged. Each metal and sand search has a total method of its own that takes the same context
 * type. The provider reference is the only state held, so calls need no particular order.
 */
using AutoMapper;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using DAL;
using DAL.Models.Request;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Passes the injected IMapper to ServiceBase. None of the methods in this class use the mapper
    /// directly.
    /// </summary>
    public class CastingRegisterServiceAsync : ServiceBase, ICastingRegisterServiceAsync
    {
        /// <summary>
        /// This is the collaborator behind every method in the class. It is assigned once, in the
        /// constructor.
        /// </summary>
        private CastingRegisterDataProvider _CastingRegisterDataProvider;
        /// <summary>
        /// The provider is stored without a null check. A null provider therefore shows up only as
        /// a NullReferenceException inside the task of the first method called.
        /// </summary>
        public CastingRegisterServiceAsync(IMapper mapper, CastingRegisterDataProvider castingRegisterDataProvider) : base(mapper)
        {
            _CastingRegisterDataProvider = castingRegisterDataProvider;
        }
    #region Casting Metal
        /// <summary>
        /// The provider call is synchronous and runs on the caller's thread before anything is
        /// awaited. The await on the already-completed Task.FromResult then continues at once, so
        /// the returned task is finished when the method returns. Because the method is async, an
        /// exception from the provider or the helper is stored in the returned task rather than
        /// thrown at the call site.
        /// </summary>
        public async Task<IEnumerable<object>> SearchingCastingRegister_ALL(CastingRegisterRequestContext obj)
        {
            DataTable dt = _CastingRegisterDataProvider.SearchingCastingRegister_ALL(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the provider's total for a context of the same type as
        /// SearchingCastingRegister_ALL. The int is awaited and passed through without change.
        /// </summary>
        public async Task<int> GetTotalCastingRecords_ALL(CastingRegisterRequestContext obj)
        {
            return await _CastingRegisterDataProvider.GetTotalCastingRecords_ALL(obj);
        }
        /// <summary>
        /// Follows the same synchronous fetch-then-convert path, but calls the provider's search
        /// without the _ALL suffix. GetTotalCastingRecords is its count counterpart.
        /// </summary>
        public async Task<IEnumerable<object>> GetSearchingCastingRegister(CastingRegisterRequestContext obj)
        {
            DataTable dt = _CastingRegisterDataProvider.GetSearchingCastingRegister(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> GetTotalCastingRecords(CastingRegisterRequestContext obj)
        {
            return await _CastingRegisterDataProvider.GetTotalCastingRecords(obj);
        }
        #endregion
    #region Casting Sand
        /// <summary>
        /// Sand counterpart of the metal searches. It pairs with GetTotalCastingRecordsSand.
        /// </summary>
        public async Task<IEnumerable<object>> SearchingCastingRegisterSand(CastingRegisterRequestContext obj)
        {
            DataTable dt = _CastingRegisterDataProvider.SearchingCastingRegisterSand(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> GetTotalCastingRecordsSand(CastingRegisterRequestContext obj)
        {
            return await _CastingRegisterDataProvider.GetTotalCastingRecordsSand(obj);
        }
        #endregion
        /// <summary>
        /// The _All, plain and Sand access-detail methods follow the same split as the searches.
        /// Each calls the provider method of the same name with the whole context.
        /// </summary>
        public async Task<IEnumerable<object>> GetCastingAccessDetailsFromCastingMaster_All(CastingRegisterRequestContext obj)
        {
            DataTable dt = _CastingRegisterDataProvider.GetCastingAccessDetailsFromCastingMaster_All(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCastingAccessDetailsFromCastingMaster(CastingRegisterRequestContext obj)
        {
            DataTable dt = _CastingRegisterDataProvider.GetCastingAccessDetailsFromCastingMaster(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCastingAccessDetailsFromCastingMasterSand(CastingRegisterRequestContext obj)
        {
            DataTable dt = _CastingRegisterDataProvider.GetCastingAccessDetailsFromCastingMasterSand(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Passes the whole context object to the provider. GetCastingRemark, by contrast, extracts
        /// CastingId first.
        /// </summary>
        public async Task<IEnumerable<object>> SelectCastingMetalDetailsByCastingID(CastingRegisterRequestContext obj)
        {
            DataTable dt = _CastingRegisterDataProvider.SelectCastingMetalDetailsByCastingID(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCastingDetailExcel(CastingRegisterRequestContext obj)
        {
            DataTable dt = _CastingRegisterDataProvider.GetCastingDetailExcel(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCastingDetailWithCore(CastingRegisterRequestContext obj)
        {
            DataTable dt = _CastingRegisterDataProvider.GetCastingDetailWithCore(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetImage(CastingRegisterRequestContext obj)
        {
            DataTable dt = _CastingRegisterDataProvider.GetImage(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Unlike its neighbours, this method awaits the provider, so it may yield before the table
        /// is converted. The final await on Task.FromResult adds no further wait.
        /// </summary>
        public async Task<IEnumerable<object>> GetPartsDetailsForReports(CastingRegisterRequestContext obj)
        {
            DataTable dt = await _CastingRegisterDataProvider.GetPartsDetailsForReports(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCastingRemark(CastingRegisterRequestContext obj)
        {
            // Only CastingId is read from the context. A null obj therefore throws a
            // NullReferenceException here, and it surfaces through the returned task.
            DataTable dt = _CastingRegisterDataProvider.GetCastingRemark(obj.CastingId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> Fetch_CastingCode_From_PatternID(CastingRegisterRequestContext obj)
        {
            DataTable dt = _CastingRegisterDataProvider.Fetch_CastingCode_From_PatternID(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Returns whatever int the provider yields for the delete. It is neither checked nor
        /// interpreted here.
        /// </summary>
        public async Task<int> Delete_From_CastingMaster(CastingRegisterRequestContext obj)
        {
            return await _CastingRegisterDataProvider.Delete_From_CastingMaster(obj);
        }

        /// <summary>
        /// Same pass-through as Delete_From_CastingMaster, applied to the unblock operation.
        /// </summary>
        public async Task<int> UnBlock_From_CastingMaster(CastingRegisterRequestContext obj)
        {
            return await _CastingRegisterDataProvider.UnBlock_From_CastingMaster(obj);
        }
    }
}

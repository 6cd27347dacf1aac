/*
 * Serves gate pass register lookups by forwarding each request context to a single
 * GetpassRegisterDataProvider and reshaping what it returns. Every list method follows the same
 * path: a synchronous provider call, conversion through
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList, then a completed task, so the caller's
 * await finishes without yielding. Only the count method awaits the provider itself.
 */
namespace synoNor.Servicie.Concrete
{
    #region References

    using System;

    using synoNor.Servicie.Interface;
    using synoNor.Common.Helper;
    using global::DAL;

    using System.Threading.Tasks;
    using System.Collections.Generic;

    using AutoMapper;
    using System.Web;
    using global::DAL.Models.Request;

    #endregion
    public class GetpassRegisterServiceAsync : ServiceBase, IGetpassRegisterServiceAsync
    {
        #region Private Variables

        /// <summary>
        /// Set once in the constructor and shared by every method; the class keeps no other state
        /// between calls.
        /// </summary>
        private GetpassRegisterDataProvider _GetpassRegisterDataProvider;

        #endregion

        #region Constructor

        public GetpassRegisterServiceAsync(IMapper mapper,
                                    GetpassRegisterDataProvider getpassRegisterDataProvider) : base(mapper)
        {
            _GetpassRegisterDataProvider = getpassRegisterDataProvider;
        }

        #endregion

        #region Method

        public async Task<IEnumerable<object>> GetReturnDetails(GetpassRegisterRequestContext obj)
        {
            // The query runs synchronously on the calling thread; the async signature does not
            // move it off that thread.
            var dt = _GetpassRegisterDataProvider.GetReturnDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            // Task.FromResult wraps an already computed list, so awaiting it returns immediately.
            return await Task.FromResult(response);
        }

        public async Task<int> GetTotalReturnDetails(GetpassRegisterRequestContext obj)
        {
            // The count is passed through unchanged from the provider's own awaited task, unlike
            // the list methods, which convert a synchronous result.
            return await _GetpassRegisterDataProvider.GetTotalReturnDetails(obj);
        }

        public async Task<IEnumerable<object>> GetAllGatePass(GetpassRegisterRequestContext obj)
        {
            var dt = _GetpassRegisterDataProvider.GetAllGatePass(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetGatePassDetailsForDownload(GetpassRegisterRequestContext obj)
        {
            var dt = _GetpassRegisterDataProvider.GetGatePassDetailsForDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Takes a CustomerRequestContext rather than the register's context, but follows the same
        /// convert-and-wrap path.
        /// </summary>
        public async Task<IEnumerable<object>> GetSupplierName(CustomerRequestContext obj)
        {
            var dt = _GetpassRegisterDataProvider.GetSupplierName(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetItemNameItemCode(GetpassRegisterRequestContext obj)
        {
            var dt = _GetpassRegisterDataProvider.GetItemNameItemCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        #endregion

    }
}

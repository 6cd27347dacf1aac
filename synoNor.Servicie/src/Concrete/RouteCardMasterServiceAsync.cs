/*
 * Manages route card processes by delegating to two injected providers.
 * RouteCardMasterDataProvider serves the fetches, inserts, updates, default checks and process
 * deletion. Fetch and delete results are converted into lists of dynamic objects with
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList, while insert, update and the default check
 * return the provider's int. CheckInspectionProcessIsInseq alone uses ProcessDataProvider, after
 * turning the route card detail list into a table. Both providers are set in the constructor, and
 * no call order is needed.
 */
using AutoMapper;
using synoNor.Servicie.Interface;
using DAL.Models.Request;
using synoNor.Common.Helper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DAL;

namespace synoNor.Servicie.Concrete
{    
    public class RouteCardMasterServiceAsync : ServiceBase,IRouteCardMasterServiceAsync
    {
        /// <summary>
        /// Backs every method except CheckInspectionProcessIsInseq.
        /// </summary>
        private RouteCardMasterDataProvider _routeCardMasterDataProvider;
        /// <summary>
        /// Used only by CheckInspectionProcessIsInseq.
        /// </summary>
        private ProcessDataProvider _processDataProvider;
        public RouteCardMasterServiceAsync(IMapper mapper,RouteCardMasterDataProvider routeCardMasterDataProvider, ProcessDataProvider processDataProvider)
        : base(mapper)
        {
            _routeCardMasterDataProvider = routeCardMasterDataProvider;
            _processDataProvider = processDataProvider;
        }
        public async Task<IEnumerable<object>> FetchProcessForRouteAsync()
        {
            var dt = await _routeCardMasterDataProvider.FetchProcessForRouteAsync();

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }


        public async Task<int> InsertRouteMasterAsync(RouteCardMasterRequestContext obj)
        {
            return await _routeCardMasterDataProvider.InsertRouteMasterAsync(obj);
        }

        public async Task<int> UpdateRouteMasterAsync(RouteCardMasterRequestContext obj)
        {
            return await _routeCardMasterDataProvider.UpdateRouteMasterAsync(obj);
        }

        public async Task<IEnumerable<object>> FetchProcessAsync(RouteCardMasterRequestContext obj)
        {
            var dt = await _routeCardMasterDataProvider.FetchProcessAsync(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Unlike insert and update, deletion returns the provider's rows as a dynamic list instead
        /// of an int.
        /// </summary>
        public async Task<IEnumerable<object>> DeleteProcessAsync(RouteCardMasterRequestContext obj)
        {
            var dt = await _routeCardMasterDataProvider.DeleteProcessAsync(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchProcessUsingIdAsync(RouteCardMasterRequestContext obj)
        {
            var dt = await _routeCardMasterDataProvider.FetchProcessUsingIdAsync(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> FetchTitleAsync(RouteCardMasterRequestContext obj)
        {
            var dt = await _routeCardMasterDataProvider.FetchTitleAsync(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the provider's int as is; this layer does not interpret it.
        /// </summary>
        public async Task<int> ChkDefaultValueAsync(RouteCardMasterRequestContext obj)
        {
           return await _routeCardMasterDataProvider.ChkDefaultValueAsync(obj);
        }
        public async Task<IEnumerable<object>> FetchDefaultProcessAsync()
        {
            var dt = await _routeCardMasterDataProvider.FetchDefaultProcessAsync();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Declared async but contains no await, so it runs synchronously on the caller's thread
        /// and returns an already completed task that holds the provider's int.
        /// </summary>
        public async Task<int> CheckInspectionProcessIsInseq(RouteCardMasterRequestContext obj)
        {
            // The sequence check receives only RouteCardDetailsList, converted with
            // Common.ApplicationHelper.ToDataTable; no other field of the request is passed on.
            var dt = Common.ApplicationHelper.ToDataTable(obj.RouteCardDetailsList);
            return _processDataProvider.CheckInspectionProcessIsInseq(dt);
        }
    }
}

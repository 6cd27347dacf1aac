/*
 * Exposes BOQ consumption register queries as asynchronous service methods, each forwarding to one
 * shared data provider. Row-returning methods await a table from the provider and turn each row
 * into a dynamic object with GlobleFunctionsHelper.ConvertDataTableToDynamicList. GetTotalRecords
 * passes the provider's integer through unchanged. Beyond the provider reference set in the
 * constructor, the class keeps no state between calls.
 */
using AutoMapper;
using DAL;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DAL.Models.Request;
using synoNor.Common.Helper;
using Newtonsoft.Json;

namespace synoNor.Servicie.Concrete
{
    public class BOQConsumptionRegisterServiceAsync : ServiceBase, IBOQConsumptionRegisterServiceAsync
    {
        /// <summary>
        /// Set once in the constructor and used by every method; this class adds no filtering or
        /// caching of its own.
        /// </summary>
        private BOQConsumptionRegisterDataProvider _BOQConsumptionRegisterDataProvider;
        /// <summary>
        /// The mapper goes to ServiceBase, and the provider is stored as supplied, with no null
        /// check at this point.
        /// </summary>
        public BOQConsumptionRegisterServiceAsync(IMapper mapper,
            BOQConsumptionRegisterDataProvider boqConsumptionRegisterDataProvider) : base(mapper)
        {
            _BOQConsumptionRegisterDataProvider = boqConsumptionRegisterDataProvider;
        }



        public async Task<System.Collections.Generic.IEnumerable<object>> BOQConsumptionData(BOQConsumptionRegisterRequestContext obj)
        {
            var dt = await _BOQConsumptionRegisterDataProvider.BOQConsumptionData(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Task.FromResult wraps the already built list in a completed task, so this await
            // hands the list back at once; each read method here ends the same way.
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the provider's count unchanged. It takes the same request context type as
        /// BOQConsumptionData, so one filter object can serve both calls.
        /// </summary>
        public async Task<int> GetTotalRecords(BOQConsumptionRegisterRequestContext obj)
        {
            return await _BOQConsumptionRegisterDataProvider.GetTotalRecords(obj);
        }

        /// <summary>
        /// Unlike GetBatchNo and GetProcessName, this lookup forwards the caller's request context
        /// to the provider.
        /// </summary>
        public async Task<System.Collections.Generic.IEnumerable<object>> GetItemNameItemCode(BOQConsumptionRegisterRequestContext obj)
        {
            var dt = await _BOQConsumptionRegisterDataProvider.GetItemNameItemCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Batch and process lookups take no filter; the process list is that of the signed-in user's entity.
        /// </summary>
        public async Task<System.Collections.Generic.IEnumerable<object>> GetBatchNo()
        {
            var dt = await _BOQConsumptionRegisterDataProvider.GetBatchNo();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<System.Collections.Generic.IEnumerable<object>> GetProcessName()
        {
            var dt = await _BOQConsumptionRegisterDataProvider.GetProcessName();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Uses the same table-to-list conversion as BOQConsumptionData, but reads from the
        /// provider's download query.
        /// </summary>
        public async Task<System.Collections.Generic.IEnumerable<object>> BOQConsumptionDownload(BOQConsumptionRegisterRequestContext obj)
        {
            var dt = await _BOQConsumptionRegisterDataProvider.BOQConsumptionDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }


    }
}

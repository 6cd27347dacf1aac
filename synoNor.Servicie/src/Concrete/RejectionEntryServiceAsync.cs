/*
 * Handles rejection entries by delegating every call to RejectionEntryDataProvider with the whole
 * RejectionEntryContext, so the provider decides which fields matter for each query. Lookup
 * methods await a DataTable and convert it with ConvertDataTableToDynamicList. The check, insert
 * and delete methods return the provider's integer as is, with no mapping or validation here. The
 * lookups cover rejections, dies, castings, cast codes, machines, operators and process names.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using synoNor.Servicie;
using DAL;
using synoNor.Servicie.Interface;
using System.Threading.Tasks;
using synoNor.Common.Helper;
using DAL.Models.Request;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// The only state is the provider reference set in the constructor, and no method in this class
    /// depends on another or on call order.
    /// </summary>
    public class RejectionEntryServiceAsync:ServiceBase, IRejectionEntryServiceAsync
        {
        private RejectionEntryDataProvider objRejectionEntryRepository;
        public RejectionEntryServiceAsync(IMapper mapper, RejectionEntryDataProvider _rejectionEntryDataProvider) : base(mapper)
        {
            objRejectionEntryRepository = _rejectionEntryDataProvider;
        }
        /// <summary>
        /// Each list method follows the same pattern: await the provider's DataTable, convert it,
        /// and wrap the result in a completed task. An exception from the provider reaches the
        /// caller unchanged.
        /// </summary>
        public async Task<IEnumerable<dynamic>> FetchRejectionAsync(RejectionEntryContext context)
        {
            var dt = await objRejectionEntryRepository.FetchRejectionAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchDieAllDetailsByIdAsync(RejectionEntryContext context)
        {
            var dt = await objRejectionEntryRepository.FetchDieAllDetailsByIdAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchCastingRecordAsync(RejectionEntryContext context)
        {
            var dt = await objRejectionEntryRepository.FetchCastingRecordAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchCastingNameRejectionAsync(RejectionEntryContext context)
        {
            var dt = await objRejectionEntryRepository.FetchCastingNameRejectionAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchDieDetailAsync(RejectionEntryContext context)
        {
            var dt = await objRejectionEntryRepository.FetchDieDetailAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchCastingCodeRejectionAsync(RejectionEntryContext context)
        {
            var dt = await objRejectionEntryRepository.FetchCastingCodeRejectionAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// This method and FetchMachineRecordByProcessAsync below take the same context, and the
        /// provider reads the process that filters them.
        /// </summary>
        public async Task<IEnumerable<dynamic>> FetchMachineOperatorByProcessAsync(RejectionEntryContext context)
        {
            var dt = await objRejectionEntryRepository.FetchMachineOperatorByProcessAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchMachineRecordByProcessAsync(RejectionEntryContext context)
        {
            var dt = await objRejectionEntryRepository.FetchMachineRecordByProcessAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchCastCodeAsync(RejectionEntryContext context)
        {
            var dt = await objRejectionEntryRepository.FetchCastCodeAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> ShowAllProcessNameAsync(RejectionEntryContext context)
        {
            var dt = await objRejectionEntryRepository.ShowAllProcessNameAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The provider sets the meaning of this integer, and the method passes it through without
        /// interpreting it.
        /// </summary>
        public async Task<int> IsPatternOrDie(RejectionEntryContext obj)
        {
            return await objRejectionEntryRepository.IsPatternOrDie(obj);
        }

        /// <summary>
        /// Returns the provider's insert result unchanged; unlike InsertMaintenanceEntry, it is not
        /// reduced to 1 or 0.
        /// </summary>
        public async Task<int> InsertRejectionAsync(RejectionEntryContext obj)
        {
            return await objRejectionEntryRepository.InsertRejectionAsync(obj);
        }

        /// <summary>
        /// Follows the same pattern as the other lookups, here for the batch-level cast code list.
        /// </summary>
        public async Task<IEnumerable<dynamic>> FetchCastCodeListOfBatchAsync(RejectionEntryContext context)
        {
            var dt = await objRejectionEntryRepository.FetchCastCodeListOfBatchAsync(context);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// This method and CheckOnHoldRejctionFromInhouse report only through their return value.
        /// Nothing in this class acts on that value, so the caller must do any blocking of inserts
        /// or deletes.
        /// </summary>
        public async Task<int> CheckStageAsync(RejectionEntryContext obj)
        {
            return await objRejectionEntryRepository.CheckStageAsync(obj);
        }

        public async Task<int> DeleteRejectionAsync(RejectionEntryContext obj)
        {
            // The deletion result is passed through unchanged, and no check call is made first
            // here.
            return await objRejectionEntryRepository.DeleteRejectionAsync(obj);
        }

        public async Task<int> CheckOnHoldRejctionFromInhouse(RejectionEntryContext obj)
        {
            return await objRejectionEntryRepository.CheckOnHoldRejctionFromInhouse(obj);
        }
    }
}

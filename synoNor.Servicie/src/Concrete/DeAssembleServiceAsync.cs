/*
 * Fronts the de-assemble feature. It covers lookups of rejection data, items, rates, numbers and
 * batchwise stock; the register and its download; edit data and an edit log; and insert, update
 * and delete. Every method forwards one DeAssembleRequestContext to the shared
 * DeAssembleDataProvider. Reads come back as tables that
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList turns into dynamic objects, one per row.
 * Writes and the register count return the provider's integer untouched.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class DeAssembleServiceAsync : ServiceBase, IDeAssembleServiceAsync
    {
        /// <summary>
        /// The only dependency the methods use, assigned once in the constructor.
        /// </summary>
        private DeAssembleDataProvider _DeAssembleDataProvider;

        public DeAssembleServiceAsync(IMapper mapper,
            DeAssembleDataProvider DeAssembleDataProvider) : base(mapper)
        {
            _DeAssembleDataProvider = DeAssembleDataProvider;
        }

        public async Task<System.Collections.Generic.IEnumerable<object>> GetRejectionDataForDeAssemble(DeAssembleRequestContext obj)
        {
            var dt = await _DeAssembleDataProvider.GetRejectionDataForDeAssemble(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Task.FromResult wraps the finished list, so awaiting it returns at once; every read
            // method below closes with the same step.
            return await Task.FromResult(response);
        }

        public async Task<System.Collections.Generic.IEnumerable<object>> GetItemDataForDeAssemble(DeAssembleRequestContext obj)
        {
            var dt = await _DeAssembleDataProvider.GetItemDataForDeAssemble(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Whatever integer the provider's insert returns reaches the caller as is; this layer
        /// neither validates nor interprets it.
        /// </summary>
        public async Task<int> InsertDeAssemble(DeAssembleRequestContext obj)
        {
            return await _DeAssembleDataProvider.InsertDeAssemble(obj);
        }

        public async Task<System.Collections.Generic.IEnumerable<object>> GetItemRate(DeAssembleRequestContext obj)
        {
            var dt = await _DeAssembleDataProvider.GetItemRate(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<System.Collections.Generic.IEnumerable<object>> GetDeAssembleNo(DeAssembleRequestContext obj)
        {
            var dt = await _DeAssembleDataProvider.GetDeAssembleNo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<System.Collections.Generic.IEnumerable<object>> GetDeAssembleRegisterData(DeAssembleRequestContext obj)
        {
            var dt = await _DeAssembleDataProvider.GetDeAssembleRegisterData(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<System.Collections.Generic.IEnumerable<object>> GetDeAssembleDownload(DeAssembleRequestContext obj)
        {
            var dt = await _DeAssembleDataProvider.GetDeAssembleDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Gives the count for the register view and shares its request context type with
        /// GetDeAssembleRegisterData and GetDeAssembleDownload.
        /// </summary>
        public async Task<int> GetDeAssembleRegisterTotalRecords(DeAssembleRequestContext obj)
        {
            return await _DeAssembleDataProvider.GetDeAssembleRegisterTotalRecords(obj);
        }

        public async Task<System.Collections.Generic.IEnumerable<object>> GetDeAssembleItemInfo(DeAssembleRequestContext obj)
        {
            var dt = await _DeAssembleDataProvider.GetDeAssembleItemInfo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Reads the data for editing through the same table-to-list conversion; saving changes
        /// goes through UpdateDeAssemble.
        /// </summary>
        public async Task<System.Collections.Generic.IEnumerable<object>> GetDeAssembleDataForEdit(DeAssembleRequestContext obj)
        {
            var dt = await _DeAssembleDataProvider.GetDeAssembleDataForEdit(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Like InsertDeAssemble, forwards the update result unchanged.
        /// </summary>
        public async Task<int> UpdateDeAssemble(DeAssembleRequestContext obj)
        {
            return await _DeAssembleDataProvider.UpdateDeAssemble(obj);

        }

        /// <summary>
        /// Delete also returns the provider's integer, with no checks at this layer.
        /// </summary>
        public async Task<int> DeleteDeAssemble(DeAssembleRequestContext obj)
        {
            return await _DeAssembleDataProvider.DeleteDeAssemble(obj);
        }

        /// <summary>
        /// Reads the edit log through the same table-to-list conversion as the other lookups.
        /// </summary>
        public async Task<System.Collections.Generic.IEnumerable<object>> EditLogDeAssemble(DeAssembleRequestContext obj)
        {
            var dt = await _DeAssembleDataProvider.EditLogDeAssemble(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Converts the provider's batchwise stock table row by row, like the other reads.
        /// </summary>
        public async Task<System.Collections.Generic.IEnumerable<object>> GetItemStockForBatchwiseOff(DeAssembleRequestContext obj)
        {
            var dt = await _DeAssembleDataProvider.GetItemStockForBatchwiseOff(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

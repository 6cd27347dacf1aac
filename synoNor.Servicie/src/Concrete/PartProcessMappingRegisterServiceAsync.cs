/*
 * Provides part-process mapping register reads by passing a
 * PartProcessMappingRegisterRequestContext to PartProcessMappingRegisterDataProvider. Each row
 * query passes the whole context and receives a DataTable synchronously. The table is converted
 * with GlobleFunctionsHelper.ConvertDataTableToDynamicList and returned in an already-completed
 * task. The record total is the only method that awaits the provider. The provider reference is
 * the only state held between calls.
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
    public class PartProcessMappingRegisterServiceAsync : ServiceBase, IPartProcessMappingRegisterServiceAsync
    {
        private PartProcessMappingRegisterDataProvider _PartProcessMappingRegisterDataProvider;
        public PartProcessMappingRegisterServiceAsync(IMapper mapper, PartProcessMappingRegisterDataProvider partProcessMappingRegisterDataProvider) : base(mapper)
        {
            _PartProcessMappingRegisterDataProvider = partProcessMappingRegisterDataProvider;
        }
        /// <summary>
        /// Pairs with GetTotalCastingProcessMappingRecords, which takes the same context type. Any
        /// exception from the provider or the converter is stored in the returned task, because the
        /// method is async.
        /// </summary>
        public async Task<IEnumerable<object>> GetCastingProcessMasterDetail(PartProcessMappingRegisterRequestContext obj)
        {
            DataTable dt = _PartProcessMappingRegisterDataProvider.GetCastingProcessMasterDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the int awaited from the provider without change.
        /// </summary>
        public async Task<int> GetTotalCastingProcessMappingRecords(PartProcessMappingRegisterRequestContext obj)
        {
            return await _PartProcessMappingRegisterDataProvider.GetTotalCastingProcessMappingRecords(obj);
        }

        /// <summary>
        /// Transaction rows come from a separate provider call from the master rows, and nothing
        /// here combines the two.
        /// </summary>
        public async Task<IEnumerable<object>> GetCastingProcessTransactionDetail(PartProcessMappingRegisterRequestContext obj)
        {
            DataTable dt = _PartProcessMappingRegisterDataProvider.GetCastingProcessTransactionDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCastingProcessDetailForDownload(PartProcessMappingRegisterRequestContext obj)
        {
            DataTable dt = _PartProcessMappingRegisterDataProvider.GetCastingProcessDetailForDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Passes the whole context, code included, to the provider. Only the table conversion
        /// happens in this layer.
        /// </summary>
        public async Task<IEnumerable<object>> GetCastingNameAllDetailsByCode(PartProcessMappingRegisterRequestContext obj)
        {
            DataTable dt = _PartProcessMappingRegisterDataProvider.GetCastingNameAllDetailsByCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCastingFromCastingMaster(PartProcessMappingRegisterRequestContext obj)
        {
            DataTable dt = _PartProcessMappingRegisterDataProvider.GetCastingFromCastingMaster(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

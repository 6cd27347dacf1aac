/*
 * Serves stores and inventory reports: each method forwards its filters to the store or casting
 * data provider. The returned DataTable, or the DataSet for the job-out breakup, is converted into
 * a list of row objects. The value-wise stock methods take loose arguments, while the
 * finished-goods and casting methods read them from one GetReportStores object. Apart from the
 * job-out query, provider calls are synchronous and the result is wrapped in an already completed
 * task.
 */
using AutoMapper;
using DAL;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class ReportStoresServiceAsync : ServiceBase, IReportStoresServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;
        private StoreDataProvider? _StoreDataProvider;
        private CastingDataProvider? _CastingDataProvider;




        public ReportStoresServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService, StoreDataProvider storeDataProvider, CastingDataProvider castingDataProvider) :
            base(mapper)
        {
            _QueryService = QueryService;
            _StoreDataProvider = storeDataProvider;
            _CastingDataProvider = castingDataProvider;
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetInventoryReportValueWise(Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId, DateTime startDate, DateTime endDate, bool isIncludeZero, bool isFloorStockDisplay, int plantId)
        {
            // Passes isFloorStockDisplay, which the floor variant below lacks. Both return each
            // row as a dictionary of column name to value.
            DataTable dt = this._StoreDataProvider.GetPurchaseItemWiseStockBreakup(itemId, groupId, subGroupId, typeId, entityId, startDate, endDate, isIncludeZero, isFloorStockDisplay, plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetFloorInventoryReportValueWise(Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId, DateTime startDate, DateTime endDate, bool isIncludeZero, int plantId)
        {
            // Floor-stock breakup using the same item, group, subgroup, type, entity, date,
            // zero-stock and plant filters.
            DataTable dt = this._StoreDataProvider.GetPurchaseItemWiseFloorStockBreakup(itemId, groupId, subGroupId, typeId, entityId, startDate, endDate, isIncludeZero, plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetInventoryDetailsFG(GetReportStores obj)
        {
            // Finished goods are filtered by casting, customer, item name, customer category and
            // type, entity and plant, plus the zero-stock and HNS-wise flags.
            DataTable dt = this._StoreDataProvider.GetInventoryDetailsFG(obj.isIncludeZero, obj.isHNSWise, obj.castingId, obj.customerId, obj.itemName, obj.customerCategoryId, obj.customerTypeId, obj.entityId, obj.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetStockBreakUp(GetReportStores obj)
        {
            // The casting breakup uses only the casting, entity and plant from the request.
            DataTable dt = this._CastingDataProvider.GetStockBreakUp(obj.castingId, obj.entityId, obj.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetInventoryDetailsFGDownload(GetReportStores obj)
        {
            // The download form adds the gradeWise, flagForCus and active switches to the filters
            // of GetInventoryDetailsFG.
            DataTable dt = this._StoreDataProvider.GetInventoryDetailsFGDownload(obj.isIncludeZero, obj.isHNSWise, obj.gradeWise, obj.flagForCus, obj.active, obj.castingId, obj.customerId, obj.itemName, obj.customerCategoryId, obj.customerTypeId, obj.entityId, obj.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetInhouseCastingStock(GetReportStores obj)
        {
            // Only the casting id is passed; the request's entity and plant play no part.
            DataTable dt = this._CastingDataProvider.GetInhouseCastingStock(obj.castingId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetJobOutBreakUpByCastingId(GetReportStores obj)
        {
            // The only awaited provider call; its DataSet goes through ConvertDataSetToDynamicList
            // rather than the DataTable helper.
            DataSet ds = await this._StoreDataProvider.GetJobOutBreakUpByCastingId(obj.castingId);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
    }
}

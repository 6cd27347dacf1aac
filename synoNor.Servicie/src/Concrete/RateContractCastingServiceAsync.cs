/*
 * Serves the casting rate-contract register by passing request filters to JobWorkDataProvider and
 * converting returned tables to lists of dynamic rows. The details, total-records and download
 * queries take the same ten filters, with paging (pageNumber, pageSize, initialLoad) only on
 * details. A new filter therefore has to be added to all three to keep page, count and download in
 * agreement. The pending register reads only entityId, plantId and pageName.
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
    public class RateContractCastingServiceAsync : ServiceBase, IRateContractCastingAsync
    {
        private JobWorkDataProvider _jobWorkDataProvider;
        public RateContractCastingServiceAsync(IMapper mapper, JobWorkDataProvider _jobWorkDataProvider) : base(mapper)
        {
            // The parameter has the same name as the field, so this. is what makes the line assign
            // the field rather than assign the parameter to itself.
            this._jobWorkDataProvider = _jobWorkDataProvider;
        }
        public async Task<IEnumerable<dynamic>> GetRateContractDetails(RateContractCastingRequestContext obj)
        {
            var dt = _jobWorkDataProvider.GetRateContractDetails(obj.pageNumber, obj.pageSize, obj.initialLoad, obj.supplierId, obj.processId, obj.castingName, obj.castingId, obj.isAll, obj.block, obj.entityId, obj.plantId, obj.psPageName, obj.bomId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }
        public async Task<int> GetRateContractDetailsTotalRecords(RateContractCastingRequestContext obj)
        {
            // Returns the provider's count unchanged, and it matches the details query only while
            // both receive the same filters.
            return _jobWorkDataProvider.GetRateContractDetailsTotalRecords(obj.supplierId, obj.processId, obj.castingName, obj.castingId, obj.isAll, obj.block, obj.entityId, obj.plantId, obj.psPageName, obj.bomId);

        }
        public async Task<IEnumerable<dynamic>> GetRateContractDetailsDownload(RateContractCastingRequestContext obj)
        {

            var dt = _jobWorkDataProvider.GetRateContractDetailsDownload(obj.supplierId, obj.processId, obj.castingName, obj.castingId, obj.isAll, obj.block, obj.entityId, obj.plantId, obj.psPageName, obj.bomId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetPendingRateContractRegister(RateContractCastingRequestContext obj)
        {
            var dt = _jobWorkDataProvider.GetPendingRateContractRegister(obj.entityId, obj.plantId, obj.pageName);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

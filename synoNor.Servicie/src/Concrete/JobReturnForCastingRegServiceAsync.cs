/*
 * Serves the casting job-return register by passing request filters to data providers and turning
 * each returned DataTable into a list of dynamic rows with
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList. Most queries go to the shared
 * JobWorkDataProvider, which takes the context fields it needs one by one. The edit log instead
 * goes to JobReturnForCastingRegDataProvider, which takes the whole context. The detail, count and
 * download queries share one filter set, with paging only on the detail query, so a caller can
 * show one page and the total beside it. Between calls the class keeps only the two providers set
 * in the constructor.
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
    public class JobReturnForCastingRegServiceAsync : ServiceBase, IJobReturnForCastingRegAsync
    {
        private JobWorkDataProvider _jobWorkDataProvider;
        private JobReturnForCastingRegDataProvider _JobReturnForCastingRegDataProvider;
        public JobReturnForCastingRegServiceAsync(IMapper mapper, JobWorkDataProvider _JobWorkDataProvider,
            JobReturnForCastingRegDataProvider _jobReturnForCastingRegDataProvider) : base(mapper)
        {
            _jobWorkDataProvider = _JobWorkDataProvider;
            _JobReturnForCastingRegDataProvider = _jobReturnForCastingRegDataProvider;
        }
        /// <summary>
        /// Returns one page: pageNumber, pageSize and initialLoad go to the provider along with the
        /// filters. A filter added here must also be passed in the count and download calls, or
        /// their results stop matching this page.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetJobReturnDetails(JobReturnForCastingRRequestContext obj)
        {
            var dt = _jobWorkDataProvider.GetJobReturnDetails(obj.pageNumber, obj.pageSize, obj.initialLoad, obj.castingId, obj.supplierId, obj.processId, obj.jrId, obj.joId, obj.startDate, obj.endDate, obj.entityId, obj.plantId, obj.SeriesId, obj.batchId, obj.HeatCode);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> GetJobReturnDetailsTotalRecords(JobReturnForCastingRRequestContext obj)
        {
            return _jobWorkDataProvider.GetJobReturnDetailsTotalRecords(obj.castingId, obj.supplierId, obj.processId, obj.jrId, obj.joId, obj.startDate, obj.endDate, obj.entityId, obj.plantId, obj.SeriesId, obj.batchId, obj.HeatCode);
        }
        /// <summary>
        /// Takes no paging fields but adds withOutHeat and itcTable, so its rows are not limited to
        /// the page that GetJobReturnDetails returns.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetJobReturnDetailsDownload(JobReturnForCastingRRequestContext obj)
        {
            var dt = _jobWorkDataProvider.GetJobReturnDetailsDownload(obj.withOutHeat, obj.castingId, obj.supplierId, obj.processId, obj.jrId, obj.joId, obj.startDate, obj.endDate, obj.entityId, obj.plantId, obj.itcTable, obj.SeriesId, obj.batchId, obj.HeatCode);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetJRNO_JobReturn_Register(JobReturnForCastingRRequestContext obj)
        {
            var dt = _jobWorkDataProvider.GetJRNO_JobReturn_Register(obj.entityId, obj.plantId, obj.startDate, obj.endDate, obj.pageName);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GeteditlogJobReturn(JobReturnForCastingRRequestContext obj)
        {
            // This is the only call here that awaits its provider, and the provider decides which
            // context fields it reads.
            var dt = await _JobReturnForCastingRegDataProvider.GeteditlogJobReturn(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetCastingDetailsOfJobReturn(JobReturnForCastingRRequestContext obj)
        {
            // Only jrId is read, so the other context fields have no effect on this result.
            var dt = _jobWorkDataProvider.GetCastingDetailsOfJobReturn(obj.jrId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetJONO_JobReturn_Register(JobReturnForCastingRRequestContext obj)
        {
            // Reads isPending and pageType in addition to the entity, plant and date filters used
            // by the job-return-number lookup above.
            var dt = _jobWorkDataProvider.GetJONO_JobReturn_Register(obj.isPending, obj.entityId, obj.plantId, obj.pageType, obj.startDate, obj.endDate);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

/*
 * Backs a job-out register for castings: customer and job-return lookups, a paged job-out list
 * with its record count and an unpaged download, challan and GST report data, configuration
 * settings, e-way data, an edit log, casting details, a job-return check and heat numbers. Each
 * method reads fields from one JobOutCastingRRequestContext, calls a customer, job-work or
 * register data provider, and returns the rows as dynamic objects in a finished task. The list,
 * count and download take the same seventeen filters in the same order; the list adds three paging
 * values. A page and its total agree only when both receive the same filter values.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class JobOutCastingRegServiceAsync : ServiceBase, IJobOutCastingRegAsync
    {
        private CustomerDataProvider _customerDataProvider;
        private JobWorkDataProvider _jobWorkDataProvider;
        private JobOutCastingRegDataProvider _jobOutCastingRegDataProvider;
        private SeriesDataProvider _seriesDataProvider;
        /// <summary>
        /// As in the other services, parameters share their field names, so this. is what makes
        /// each assignment land on the field.
        /// </summary>
        public JobOutCastingRegServiceAsync(IMapper mapper, CustomerDataProvider _customerDataProvider, JobWorkDataProvider _jobWorkDataProvider, JobOutCastingRegDataProvider _jobOutCastingRegDataProvider,SeriesDataProvider _seriesDataProvider) : base(mapper)
        {
            this._customerDataProvider = _customerDataProvider;
            this._jobWorkDataProvider = _jobWorkDataProvider;
            this._jobOutCastingRegDataProvider = _jobOutCastingRegDataProvider;
            this._seriesDataProvider = _seriesDataProvider;
        }

        public async Task<IEnumerable<object>> GetCustomerNameOrCode(JobOutCastingRRequestContext obj)
        {
            // The assignments inside the argument list overwrite codeOrName, IsAllCustomers and
            // ifActive on the caller's request object, so the values sent by the client are
            // ignored. The forced values, false, 0 and 1, are passed on and stay on the object
            // afterwards. A seventh argument of null is passed to the provider as well.
            DataTable dt = _customerDataProvider.GetCustomerNameOrCode(obj.entityId, obj.plantId, obj.customerFlag, obj.codeOrName = false, obj.IsAllCustomers = 0, obj.ifActive = 1, null);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCustomerNameForRateContract(JobOutCastingRRequestContext obj)
        {
            // Argument order here starts with customerFlag, unlike GetCustomerNameOrCode, which
            // starts with entityId; keep each call matched to its own provider signature.
            DataTable dt = _customerDataProvider.GetCustomerNameForRateContract(obj.customerFlag, obj.entityId, obj.pageType);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> JobReturnCombofill(JobOutCastingRRequestContext obj)
        {
            DataTable dt = _jobWorkDataProvider.JobReturnCombofill(obj.isPending,obj.entityId,obj.plantId,obj.pageType,obj.PageName,obj.Type);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetJobOutDetails(JobOutCastingRRequestContext obj)
        {
            // Twenty arguments: pageNumber, pageSize and initialLoad come first, followed by the
            // same seventeen filters used by the count and download methods below. A filter added
            // here needs the same addition in both of those calls to keep the page and its total
            // consistent.
            DataTable dt = _jobWorkDataProvider.GetJobOutDetails(obj.pageNumber,obj.pageSize,obj.initialLoad, obj.castingId,obj.SupplierID,obj.processId,obj.startDate,obj.endDate,obj.jobOutStatus,obj.showAll,obj.giPage,obj.seriesId,obj.entityId,obj.plantId,obj.itemId,obj.bomId,obj.poId,obj.IsCancel, obj.batchId,obj.HeatCode);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> GetJobOutDetailsTotalRecords(JobOutCastingRRequestContext obj)
        {
            // The provider returns the count itself rather than a table, so no row conversion is
            // needed before wrapping it in a task.
            var response = _jobWorkDataProvider.GetJobOutDetailsTotalRecords(obj.castingId, obj.SupplierID, obj.processId, obj.startDate, obj.endDate, obj.jobOutStatus, obj.showAll, obj.giPage, obj.seriesId, obj.entityId, obj.plantId, obj.itemId, obj.bomId, obj.poId, obj.IsCancel, obj.batchId, obj.HeatCode);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetJobOutDetailsDownload(JobOutCastingRRequestContext obj)
        {
            // No paging values are passed, so the download covers every row that matches the
            // filters, not just the current page.
            DataTable dt = _jobWorkDataProvider.GetJobOutDetailsDownload(obj.castingId, obj.SupplierID, obj.processId, obj.startDate, obj.endDate, obj.jobOutStatus, obj.showAll, obj.giPage, obj.seriesId, obj.entityId, obj.plantId, obj.itemId, obj.bomId, obj.poId, obj.IsCancel, obj.batchId,obj.HeatCode);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetJobDetailsReportChallan(JobOutCastingRRequestContext obj)
        {
            // The challan rows depend on joId plus isCastCodeEnable and entityId, while the GST
            // challan below takes joId alone.
            DataTable dt = _jobWorkDataProvider.GetJobDetailsReportChallan(obj.joId,obj.isCastCodeEnable,obj.entityId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetJobOutGSTDetailsReportChallan(JobOutCastingRRequestContext obj)
        {
            DataTable dt = _jobWorkDataProvider.GetJobOutGSTDetailsReportChallan(obj.joId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> AllConfigarationSettings(JobOutCastingRRequestContext obj)
        {
            // The whole request is handed to the register provider and awaited, so which fields
            // select the settings is decided there.
            DataTable dt = await _jobOutCastingRegDataProvider.AllConfigarationSettings(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> EwayData(JobOutCastingRRequestContext obj)
        {
            // The provider returns a DataSet, and ConvertDataSetToDynamicList is used instead of
            // the table helper, so the result can carry more than one table.
            DataSet ds = await _jobOutCastingRegDataProvider.EwayData(obj);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetEditlogJobOut(JobOutCastingRRequestContext obj)
        {
            DataTable dt = await _jobOutCastingRegDataProvider.GetEditlogJobOut(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCastingDetailsOfJobOut(JobOutCastingRRequestContext obj)
        {
            DataTable dt = _jobWorkDataProvider.GetCastingDetailsOfJobOut(obj.joId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> CheckJobReturnGenetare(JobOutCastingRRequestContext obj)
        {
            DataTable dt = _jobWorkDataProvider.CheckJobReturnGenetare(obj.joId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetHeatNo_JobOut(JobOutCastingRRequestContext obj)
        {
            // Heat numbers are filtered by the free-form parameter field, the entity and the
            // startDate to endDate range.
            DataTable dt = _jobWorkDataProvider.GetHeatNo_JobOut(obj.parameter,obj.entityId, obj.startDate, obj.endDate);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

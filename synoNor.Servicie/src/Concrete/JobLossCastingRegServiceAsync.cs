/*
 * Serves the lookup lists and loss rows for a register of job-work losses on castings. Each method
 * passes fields from one JobLossCastingRRequestContext to one of five injected data providers,
 * turns the returned DataTable into a list of dynamic row objects and returns it as a finished
 * task. No state passes between calls, so they can run in any order. Only GetJobWorkLossData
 * awaits its provider; the others query synchronously on the calling thread.
 */
using AutoMapper;
using DAL;
using DAL.Models;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class JobLossCastingRegServiceAsync : ServiceBase, IJobLossCastingRegAsync
    {
        private CastingDataProvider _castingDataProvider;
        private MetalDataProvider _metalDataProvider;
        private JobWorkDataProvider _jobWorkDataProvider;
        private CustomerDataProvider _customerDataProvider;
        private JobLossCastingRegDataProvider _JobLossCastingRegDataProvider;
        /// <summary>
        /// Parameter names match the field names, so each assignment needs this. to reach the
        /// field; without it the parameter would be assigned to itself and the field would stay
        /// null.
        /// </summary>
        public JobLossCastingRegServiceAsync(IMapper mapper, CastingDataProvider _castingDataProvider, MetalDataProvider _metalDataProvider, JobWorkDataProvider _jobWorkDataProvider, CustomerDataProvider _customerDataProvider, JobLossCastingRegDataProvider _JobLossCastingRegDataProvider) : base(mapper)
        {
            this._castingDataProvider = _castingDataProvider;
            this._metalDataProvider = _metalDataProvider;
            this._jobWorkDataProvider = _jobWorkDataProvider;
            this._customerDataProvider = _customerDataProvider;
            this._JobLossCastingRegDataProvider = _JobLossCastingRegDataProvider;
        }

        public async Task<IEnumerable<object>> GetCastingCodeOfRejection(JobLossCastingRRequestContext obj)
        {
            // The code and name lookups take the same three filters in the same order, so a change
            // to one call's arguments most likely belongs in the other as well.
            DataTable dt = _castingDataProvider.GetCastingCodeOfRejection(obj.isFromRegister, obj.entityId, obj.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCastingNameOfRejection(JobLossCastingRRequestContext obj)
        {
            DataTable dt = _castingDataProvider.GetCastingNameOfRejection(obj.isFromRegister, obj.entityId, obj.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetMetalName(JobLossCastingRRequestContext obj)
        {
            // Only entityId is passed, so plantId and the register flags on the request have no
            // effect on the metal list.
            DataTable dt = _metalDataProvider.GetMetalName(obj.entityId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetJobOutNumberDate(JobLossCastingRRequestContext obj)
        {
            // DateFrom and DateTo bound the job-out list together with isPending and pageType; all
            // six values come straight from the request unchanged.
            DataTable dt = _jobWorkDataProvider.GetJobOutNumberDate(obj.isPending,obj.entityId,obj.plantId,obj.pageType,obj.DateFrom,obj.DateTo);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCustomerNameOrCode(JobLossCastingRRequestContext obj)
        {
            DataTable dt = _customerDataProvider.GetCustomerNameOrCode(obj.entityId,obj.plantId,obj.customerFlag,obj.codeOrName,obj.IsAllCustomers, obj.ifActive);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetJobWorkLossData(JobLossCastingRRequestContext obj)
        {
            // The whole request goes to the provider, so that provider decides which of its fields
            // filter the loss data, unlike the lookups above that pick fields one by one.
            DataTable dt = await _JobLossCastingRegDataProvider.GetJobWorkLossData(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

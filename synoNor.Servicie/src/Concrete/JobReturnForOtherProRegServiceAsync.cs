/*
 * Serves the job-return register for other processes by passing requests to two data providers and
 * returning lists of dynamic rows. GetCompanyDetail and GetSRNReports get a DataSet and convert it
 * with ConvertDataSetToDynamicList, while GetCustomerFlag gets a single DataTable. SRN reports
 * come from GRNDataProvider and use only inwardId and EntityID.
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
    public class JobReturnForOtherProRegServiceAsync : ServiceBase, IJobReturnForOtherProRegAsync
    {
        private JobReturnForOtherRegDataProvider _JobReturnForOtherRegDataProvider;
        private GRNDataProvider _GRNDataProvider;
        public JobReturnForOtherProRegServiceAsync(IMapper mapper, JobReturnForOtherRegDataProvider _jobReturnForOtherRegDataProvider,
                GRNDataProvider _gRNDataProvider) : base(mapper)
        {
            _JobReturnForOtherRegDataProvider = _jobReturnForOtherRegDataProvider;
            _GRNDataProvider = _gRNDataProvider;
        }
        public async Task<IEnumerable<dynamic>> GetCompanyDetail(JobReturnForOtherRRequestContext obj)
        {
            var ds = await _JobReturnForOtherRegDataProvider.GetCompanyDetail(obj);
            // Unlike the DataTable conversion in GetCustomerFlag, this converts a DataSet, which
            // can hold several result tables.
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetSRNReports(JobReturnForOtherRRequestContext obj)
        {
            // Unlike the other two methods, this provider call is not awaited, and it reads only
            // inwardId and EntityID from the context.
            var ds = _GRNDataProvider.GetSRNReports(obj.inwardId, obj.EntityID);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetCustomerFlag(JobReturnForOtherRRequestContext obj)
        {
            var dt = await _JobReturnForOtherRegDataProvider.GetCustomerFlag(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}

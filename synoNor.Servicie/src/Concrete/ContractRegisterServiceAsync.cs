/*
 * Serves contract register reads by passing a ContractRegisterRequestContext to
 * ContractRegisterDataProvider and converting the result for callers. The details and the edit
 * data arrive as DataSets and go through ConvertDataSetToDynamicList. The download data is a
 * single DataTable and goes through ConvertDataTableToDynamicList. Each method completes
 * synchronously and returns its list in an already-finished task.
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
    public class ContractRegisterServiceAsync : ServiceBase, IContractRegisterServiceAsync
    {
        private ContractRegisterDataProvider _ContractRegisterDataProvider;
        public ContractRegisterServiceAsync(IMapper mapper, ContractRegisterDataProvider contractRegisterDataProvider) : base(mapper)
        {
            _ContractRegisterDataProvider = contractRegisterDataProvider;
        }
        /// <summary>
        /// Uses the DataSet converter because the provider returns a DataSet here, not a DataTable.
        /// </summary>
        public async Task<IEnumerable<object>> GetContractDetails(ContractRegisterRequestContext obj)
        {
            DataSet ds = _ContractRegisterDataProvider.GetContractDetails(obj);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// The download query returns a single table, so the table converter is used instead.
        /// </summary>
        public async Task<IEnumerable<object>> GetContractDetailForDownload(ContractRegisterRequestContext obj)
        {
            DataTable dt = _ContractRegisterDataProvider.GetContractDetailForDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetchContractDetailsForEdit(ContractRegisterRequestContext obj)
        {
            DataSet ds = _ContractRegisterDataProvider.GetchContractDetailsForEdit(obj);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
    }
}

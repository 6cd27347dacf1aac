/*
 * Answers consumption register queries by passing a ConsumptionRegisterRequestContext to one data
 * provider and reshaping what comes back. Single-table results become lists of string-keyed
 * dictionaries. The detail report's DataSet is converted as a whole into a list of dynamic items.
 * The record count passes through as an integer. The provider is set once in the constructor and
 * used by every method.
 */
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
    public class ConsumptionRegisterServiceAsync : ServiceBase, IConsumptionRegisterServiceAsync
    {
        ConsumptionRegisterDataProvider _consumptionRegisterDataProvider;
        public ConsumptionRegisterServiceAsync(
        AutoMapper.IMapper mapper
        , ConsumptionRegisterDataProvider consumptionRegisterDataProvider)
        : base(mapper)
        {
            _consumptionRegisterDataProvider = consumptionRegisterDataProvider;
        }

        /// <summary>
        /// Each list method follows the same steps: await the table, convert it, and return it
        /// through an already completed task.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetItemNameItemCode(ConsumptionRegisterRequestContext obj)
        {
            DataTable dt = await _consumptionRegisterDataProvider.GetItemNameItemCode(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetConsumptionData(ConsumptionRegisterRequestContext obj)
        {
            DataTable dt = await _consumptionRegisterDataProvider.GetConsumptionData(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Returns the awaited count directly instead of through Task.FromResult; the caller gets
        /// the same value either way.
        /// </summary>
        public async Task<int> GetTotalRecords(ConsumptionRegisterRequestContext obj)
        {
            int totalRecords = await _consumptionRegisterDataProvider.GetTotalRecords(obj);
            return totalRecords;
        }
        public async Task<IEnumerable<dynamic>> GetConsumptionMatrixReport(ConsumptionRegisterRequestContext obj)
        {
            DataTable dt = await _consumptionRegisterDataProvider.GetConsumptionMatrixReport(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// This is the only method here that reads a DataSet. A report with several result tables
        /// is therefore converted in one call by ConvertDataSetToDynamicList, and the returned list
        /// holds dynamic items instead of typed dictionaries.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetConsumptionDetailReport(ConsumptionRegisterRequestContext obj)
        {
            DataSet ds = await _consumptionRegisterDataProvider.GetConsumptionDetailReport(obj);
            List<dynamic> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetBatchNo(ConsumptionRegisterRequestContext obj)
        {
            DataTable dt = await _consumptionRegisterDataProvider.GetBatchNo(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }




    }
}

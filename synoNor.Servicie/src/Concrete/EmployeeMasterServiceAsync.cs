/*
 * Handles employee and employee-group operations by passing each call to
 * EmployeeMasterDataProvider. Write methods and the existence check return the provider's integer
 * untouched. Fetch methods run the provider's result through
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList, so callers receive a list of dictionaries
 * typed as IEnumerable<dynamic>. No method catches exceptions, so provider failures reach the
 * caller through the returned task. The awaits here do not use ConfigureAwait(false), so
 * continuations resume on whatever context the caller captured.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Repository;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Web;


namespace synoNor.Servicie.Concrete
{
    public class EmployeeMasterServiceAsync : ServiceBase, IEmployeeMasterServiceAsync
    {
        /// <summary>
        /// Assigned only in the constructor and used by every method. The mapper goes to
        /// ServiceBase, and no method here references it directly.
        /// </summary>
        private EmployeeMasterDataProvider EmployeeMasterDataProvider;

        public EmployeeMasterServiceAsync(IMapper mapper, EmployeeMasterDataProvider _EmployeeMasterDataProvider) : base(mapper)
        {
            this.EmployeeMasterDataProvider = _EmployeeMasterDataProvider;
        }

        public async Task<int> InsertEmployeeDetailsAsync(EmployeeMasterRequestContext obj)
        {
            // The request object is passed through without any check, so the provider alone
            // decides how a null or incomplete request is handled.
            var output = await EmployeeMasterDataProvider.InsertEmployeeDetailsAsync(obj);
            return output;
        }

        public async Task<int> UpdateEmployeeDetailsAsync(EmployeeMasterRequestContext obj)
        {
            var output = await EmployeeMasterDataProvider.UpdateEmployeeDetailsAsync(obj);
            return output;
        }

        public async Task<IEnumerable<dynamic>> FetchEmployeeDataSearchAsync(EmployeeMasterRequestContext obj)
        {
            // Every fetch method in this class uses this helper to turn the provider's result into
            // a List<Dictionary<string, object>>.
            var dt = await EmployeeMasterDataProvider.FetchEmployeeDataSearchAsync(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            // Task.FromResult only wraps the list that is already converted, so awaiting it
            // completes at once and adds no further asynchronous work.
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchFilterCardNoAsync(EmployeeMasterRequestContext obj)
        {
            var dt = await EmployeeMasterDataProvider.FetchFilterCardNoAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchEmployeeDetailsAsync(EmployeeMasterRequestContext obj)
        {
            var dt = await EmployeeMasterDataProvider.FetchEmployeeDetailsAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> DeleteEmployeeDetailsAsync(EmployeeMasterRequestContext obj)
        {
            var output = await EmployeeMasterDataProvider.DeleteEmployeeDetailsAsync(obj);
            return output;
        }

        /// <summary>
        /// Group methods take EmployeeGroupRequestContext instead of EmployeeMasterRequestContext
        /// but follow the same pass-through pattern.
        /// </summary>
        public async Task<int> InsertEmployeeGroupAsync(EmployeeGroupRequestContext obj)
        {
            var output = await EmployeeMasterDataProvider.InsertEmployeeGroupAsync(obj);
            return output;
        }

        public async Task<int> UpdateEmployeeGroupAsync(EmployeeGroupRequestContext obj)
        {
            var output = await EmployeeMasterDataProvider.UpdateEmployeeGroupAsync(obj);
            return output;
        }

        public async Task<int> DeleteEmployeeGroupAsync(EmployeeGroupRequestContext obj)
        {
            var output = await EmployeeMasterDataProvider.DeleteEmployeeGroupAsync(obj);
            return output;
        }

        public async Task<IEnumerable<dynamic>> FetchEmployeeGroupByIdAsync(EmployeeGroupRequestContext obj)
        {
            var dt = await EmployeeMasterDataProvider.FetchEmployeeGroupByIdAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchEmployeeGroupListAsync(EmployeeGroupRequestContext obj)
        {
            var dt = await EmployeeMasterDataProvider.FetchEmployeeGroupListAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> CheckEmployeeGroupExistsAsync(EmployeeGroupRequestContext obj)
        {
            // The integer is returned as given; this layer does not turn it into a boolean or
            // interpret its value.
            int output = await EmployeeMasterDataProvider.CheckEmployeeGroupExistsAsync(obj);
            return output;
        }

        /// <summary>
        /// Its name has no Async suffix, unlike the other fetch methods, but it is awaited and
        /// converted the same way.
        /// </summary>
        public async Task<IEnumerable<dynamic>> FetchDepartment(EmployeeMasterRequestContext obj)
        {
            var dt = await EmployeeMasterDataProvider.FetchDepartment(obj);

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
    }
}

/*
 * Exposes environment configuration reads and writes as an async service over one injected data
 * provider. Read methods await a DataTable from the provider, convert it with the shared helper
 * and return it as a sequence of objects. Several of them take no request context and call the
 * provider with no arguments. Update, delete and insert methods return the provider's int or bool
 * result unchanged, without conversion. Beyond the provider reference the class keeps no state, so
 * each call stands alone.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Repository;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Passes the mapper to ServiceBase, and every method delegates only to the provider field
    /// below.
    /// </summary>
    public class EnviromentConfigurationServiceAsync : ServiceBase, IEnviromentConfigurationServiceAsync
    {
        /// <summary>
        /// Assigned once in the constructor. The naming is reversed from the other services, with
        /// the underscore on the constructor parameter instead of the field.
        /// </summary>
        private EnviromentConfigurationDataProvider enviromentConfigurationDataProvider;

        /// <summary>
        /// The provider is stored without a null check, so a null argument surfaces as a
        /// NullReferenceException on the first call.
        /// </summary>
        public EnviromentConfigurationServiceAsync(IMapper mapper, EnviromentConfigurationDataProvider _EnviromentConfigurationDataProvider)
            : base(mapper)
         {
            enviromentConfigurationDataProvider = _EnviromentConfigurationDataProvider;
        }
        public async Task<IEnumerable<Object>> CheckPayOutDoneAsync(EnviromentConfigurationRequestContext obj)
        {
            // Awaiting the provider first means the conversion only runs on a finished table. The
            // later await on Task.FromResult completes immediately because the list is already
            // built.
            DataTable dt = await enviromentConfigurationDataProvider.CheckPayOutDoneAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Object>> Fetch_ProcessAsync(EnviromentConfigurationRequestContext obj)
        {
            DataTable dt = await enviromentConfigurationDataProvider.Fetch_ProcessAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Object>> Fetch_CustomLabelTextAsync(EnviromentConfigurationRequestContext obj)
        {
            DataTable dt = await enviromentConfigurationDataProvider.Fetch_CustomLabelTextAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Takes no request context. The provider call is made with no arguments, so the result
        /// depends only on what the provider reads by itself.
        /// </summary>
        public async Task<IEnumerable<Object>> FetchColorCodeAsync()
        {
            DataTable dt = await enviromentConfigurationDataProvider.FetchColorCodeAsync();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Object>> FetchHRConfigurationAsync(EnviromentConfigurationRequestContext obj)
        {
            DataTable dt = await enviromentConfigurationDataProvider.FetchHRConfigurationAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Object>> FetchHRMiniWageConfigurationAsync(EnviromentConfigurationRequestContext obj)
        {
            DataTable dt = await enviromentConfigurationDataProvider.FetchHRMiniWageConfigurationAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the provider's integer as is. This method adds no check or conversion, so what
        /// the number means is set by the provider.
        /// </summary>
        public async Task<int> UpdateConfigurationSettingAsync(EnviromentConfigurationRequestContext obj)
        {
            return await enviromentConfigurationDataProvider.UpdateConfigurationSettingAsync(obj);
        }
        /// <summary>
        /// Takes a different context type from the other methods and returns a bool straight from
        /// the provider.
        /// </summary>
        public async Task<bool> UpdateConfigurationSettingForLYTAsync(LYTEnviromentConfigurationRequestContext obj)
        {
            return await enviromentConfigurationDataProvider.UpdateConfigurationSettingForLYTAsync(obj);
        }
        /// <summary>
        /// The integer result passes through unchanged, like the update method above.
        /// </summary>
        public async Task<int> DeleteUserXmlPathAsync(EnviromentConfigurationRequestContext obj)
        {
            return await enviromentConfigurationDataProvider.DeleteUserXmlPathAsync(obj);
        }
        public async Task<IEnumerable<Object>> CheckCustomerCodeAsync()
        {
            DataTable dt = await enviromentConfigurationDataProvider.CheckCustomerCodeAsync();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async  Task<int> CheckStockAvailInSandItemAsync()
        {
            return await enviromentConfigurationDataProvider.CheckStockAvailInSandItemAsync();
        }

        public async Task<IEnumerable<Object>> FetchEmpGroupWiseLeaveImapctAsync()
        {
            DataTable dt = await enviromentConfigurationDataProvider.FetchEmpGroupWiseLeaveImapctAsync();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Object>> Check_MaterialInwardApprovalAsync(EnviromentConfigurationRequestContext obj)
        {
            DataTable dt = await enviromentConfigurationDataProvider.Check_MaterialInwardApprovalAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Same await-then-convert path. An empty table from the provider comes back as whatever
        /// the helper produces for zero rows.
        /// </summary>
        public async Task<IEnumerable<Object>> FetchAllConfigarationSettingsAsync(EnviromentConfigurationRequestContext obj)
        {
            DataTable dt = await enviromentConfigurationDataProvider.FetchAllConfigarationSettingsAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<Object>> Fetch_SeriesAsync(EnviromentConfigurationRequestContext obj)
        {
            DataTable dt = await enviromentConfigurationDataProvider.Fetch_SeriesAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Another argument-free read. It converts the table exactly as the context-taking reads
        /// do.
        /// </summary>
        public async Task<IEnumerable<Object>> FetchServerConfigurationAsync()
        {
            DataTable dt = await enviromentConfigurationDataProvider.FetchServerConfigurationAsync();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<Object>> FetchAllConfigarationSettingsProdcutinMethodAsync()
        {
            DataTable dt = await enviromentConfigurationDataProvider.FetchAllConfigarationSettingsProdcutinMethodAsync();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Object>> FetchEarningNameForTemplateAsync(EnviromentConfigurationRequestContext obj)
        {
            DataTable dt = await enviromentConfigurationDataProvider.FetchEarningNameForTemplateAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Object>> Fetch_UserName_PageAsync()
        {
            DataTable dt = await enviromentConfigurationDataProvider.Fetch_UserName_PageAsync();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The bool from the provider is handed straight back, since no conversion step runs for
        /// write results.
        /// </summary>
        public async Task<bool> Insert_UserIdFlagAsync(EnviromentConfigurationRequestContext obj)
        {
            return await enviromentConfigurationDataProvider.Insert_UserIdFlagAsync(obj);
        }
    }
}

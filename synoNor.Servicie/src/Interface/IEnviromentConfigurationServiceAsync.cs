/*
 * Defines an asynchronous configuration contract of twenty members: fifteen yield untyped row
 * sequences, three yield an int and two yield a bool. Most take an
 * EnviromentConfigurationRequestContext as their single input, seven take no input, and
 * UpdateConfigurationSettingForLYTAsync alone takes an LYTEnviromentConfigurationRequestContext.
 * Rows come back as object, so callers must already know the row shape the implementation
 * produces. Nothing in the contract fixes an order of calls.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IEnviromentConfigurationServiceAsync
    {
        Task<IEnumerable<object>> CheckPayOutDoneAsync(EnviromentConfigurationRequestContext obj);
        Task<IEnumerable<object>> Fetch_ProcessAsync(EnviromentConfigurationRequestContext obj);
        Task<IEnumerable<object>> Fetch_CustomLabelTextAsync(EnviromentConfigurationRequestContext obj);
        Task<IEnumerable<object>> FetchColorCodeAsync();
        Task<IEnumerable<object>> FetchHRConfigurationAsync(EnviromentConfigurationRequestContext obj);
        Task<IEnumerable<object>> FetchHRMiniWageConfigurationAsync(EnviromentConfigurationRequestContext obj);
        Task<int> UpdateConfigurationSettingAsync(EnviromentConfigurationRequestContext obj);
        Task<bool> UpdateConfigurationSettingForLYTAsync(LYTEnviromentConfigurationRequestContext obj);
        Task<int> DeleteUserXmlPathAsync(EnviromentConfigurationRequestContext obj);
        Task<IEnumerable<object>> CheckCustomerCodeAsync();
        /// <summary>
        /// Returns an int from no input, so its result cannot depend on anything the caller passes.
        /// </summary>
        Task<int> CheckStockAvailInSandItemAsync();
        Task<IEnumerable<object>> FetchEmpGroupWiseLeaveImapctAsync();
        Task<IEnumerable<object>> Check_MaterialInwardApprovalAsync(EnviromentConfigurationRequestContext obj);
        Task<IEnumerable<object>> FetchAllConfigarationSettingsAsync(EnviromentConfigurationRequestContext obj);
        Task<IEnumerable<object>> Fetch_SeriesAsync(EnviromentConfigurationRequestContext obj);
        Task<IEnumerable<object>> FetchServerConfigurationAsync();
        Task<IEnumerable<object>> FetchAllConfigarationSettingsProdcutinMethodAsync();
        Task<IEnumerable<object>> FetchEarningNameForTemplateAsync(EnviromentConfigurationRequestContext obj);
        Task<IEnumerable<object>> Fetch_UserName_PageAsync();
        Task<bool> Insert_UserIdFlagAsync(EnviromentConfigurationRequestContext obj);
    }
}

/*
 * Reads and updates configuration settings through named procedures. Most methods go through
 * Fetch, which sends all ten request fields built by Add no matter which procedure is called.
 * Procedures that take no parameters are called through GetDataTable or ExecuteScalar directly.
 * Every method wraps a synchronous call in Task.FromResult, and the two boolean writes report
 * success when the affected count is above zero.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class EnviromentConfigurationDataProvider
    {
        /// <summary>
        /// Shared reader: runs the named procedure with Add's parameters and returns its table,
        /// already computed, inside a completed task.
        /// </summary>
        private Task<DataTable> Fetch(string procedureName, EnviromentConfigurationRequestContext obj) =>
            Task.FromResult(GetDataTable(procedureName, p => Add(p, obj)));

        /// <summary>
        /// Adds every field of the request, so fields a caller leaves unset are still sent, holding
        /// the property's default value or null.
        /// </summary>
        private static void Add(MySqlParameterCollection p, EnviromentConfigurationRequestContext obj)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@UserId", obj.UserId);
            p.AddWithValue("@MonthNo", obj.MonthNo);
            p.AddWithValue("@YearNo", obj.YearNo);
            p.AddWithValue("@PageName", obj.PageName);
            p.AddWithValue("@ConfigName", obj.ConfigName);
            p.AddWithValue("@ConfigValue", obj.ConfigValue);
            p.AddWithValue("@SeriesType", obj.SeriesType);
            p.AddWithValue("@TemplateId", obj.TemplateId);
            p.AddWithValue("@Flag", obj.Flag);
        }

        /// <summary>
        /// Sends the whole Add parameter set, including the month and year numbers, even where the
        /// procedure may not need them all.
        /// </summary>
        public Task<DataTable> CheckPayOutDoneAsync(EnviromentConfigurationRequestContext obj) => Fetch("CheckPayOutDone", obj);

        public Task<DataTable> Fetch_ProcessAsync(EnviromentConfigurationRequestContext obj) => Fetch("Fetch_Process", obj);

        public Task<DataTable> Fetch_CustomLabelTextAsync(EnviromentConfigurationRequestContext obj) => Fetch("Fetch_CustomLabelText", obj);

        public Task<DataTable> FetchColorCodeAsync() => Task.FromResult(GetDataTable("FetchColorCode"));

        public Task<DataTable> FetchHRConfigurationAsync(EnviromentConfigurationRequestContext obj) => Fetch("FetchHRConfiguration", obj);

        public Task<DataTable> FetchHRMiniWageConfigurationAsync(EnviromentConfigurationRequestContext obj) => Fetch("FetchHRMiniWageConfiguration", obj);

        /// <summary>
        /// Writes using the same ten parameters as the reads; the result is ExecuteNonQuery's value
        /// unchanged.
        /// </summary>
        public Task<int> UpdateConfigurationSettingAsync(EnviromentConfigurationRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateConfigurationSetting", p => Add(p, obj)));

        /// <summary>
        /// The LYT variant uses its own request type and sends only the entity, config name and
        /// value; zero affected rows gives false.
        /// </summary>
        public Task<bool> UpdateConfigurationSettingForLYTAsync(LYTEnviromentConfigurationRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateConfigurationSettingForLYT", p =>
            {
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@ConfigName", obj.ConfigName);
                p.AddWithValue("@ConfigValue", obj.ConfigValue);
            }) > 0);

        /// <summary>
        /// Only the user id is sent.
        /// </summary>
        public Task<int> DeleteUserXmlPathAsync(EnviromentConfigurationRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteUserXmlPath", p => p.AddWithValue("@UserId", obj.UserId)));

        public Task<DataTable> CheckCustomerCodeAsync() => Task.FromResult(GetDataTable("CheckCustomerCode"));

        /// <summary>
        /// Convert.ToInt32 turns a null scalar into 0.
        /// </summary>
        public Task<int> CheckStockAvailInSandItemAsync() => Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckStockAvailInSandItem")));

        public Task<DataTable> FetchEmpGroupWiseLeaveImapctAsync() => Task.FromResult(GetDataTable("FetchEmpGroupWiseLeaveImapct"));

        public Task<DataTable> Check_MaterialInwardApprovalAsync(EnviromentConfigurationRequestContext obj) => Fetch("Check_MaterialInwardApproval", obj);

        public Task<DataTable> FetchAllConfigarationSettingsAsync(EnviromentConfigurationRequestContext obj) => Fetch("FetchAllConfigarationSettings", obj);

        public Task<DataTable> Fetch_SeriesAsync(EnviromentConfigurationRequestContext obj) => Fetch("Fetch_Series", obj);

        public Task<DataTable> FetchServerConfigurationAsync() => Task.FromResult(GetDataTable("FetchServerConfiguration"));

        public Task<DataTable> FetchAllConfigarationSettingsProdcutinMethodAsync() => Task.FromResult(GetDataTable("FetchAllConfigarationSettingsProdcutinMethod"));

        public Task<DataTable> FetchEarningNameForTemplateAsync(EnviromentConfigurationRequestContext obj) => Fetch("FetchEarningNameForTemplate", obj);

        public Task<DataTable> Fetch_UserName_PageAsync() => Task.FromResult(GetDataTable("Fetch_UserName_Page"));

        /// <summary>
        /// Sends the same ten parameters as the reads; returns true only when ExecuteNonQuery gives
        /// more than zero.
        /// </summary>
        public Task<bool> Insert_UserIdFlagAsync(EnviromentConfigurationRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("Insert_UserIdFlag", p => Add(p, obj)) > 0);
    }
}

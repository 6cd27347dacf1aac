/*
 * Configuration and admin-password calls, each a synchronous helper call wrapped in
 * Task.FromResult, so the work finishes before the task is returned. Scalar results go through
 * Convert.ToInt32, which gives 0 for null and throws on DBNull.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;

namespace DAL
{
    public partial class UserConfigurationDataProvider
    {
        public Task<int> SuperAdminPasswordCheck(UserConfigurationRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("SuperAdminPasswordCheck", p => p.AddWithValue("@Password", obj.Password))));

        public Task<DataTable> Fetch_ConfigForEdit() => Task.FromResult(GetDataTable("Fetch_ConfigForEdit"));

        public Task<int> UpdateConfig(UserConfigurationRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateConfig", p => { p.AddWithValue("@ConfigId", obj.ConfigId); p.AddWithValue("@ConfigValue", obj.ConfigValue); }));

        public Task<int> DeleteUserXmlPath(UserConfigurationRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteUserXmlPath", p => p.AddWithValue("@UserId", obj.UserId)));

        public Task<int> Check_Id_Exists(UserConfigurationRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("Check_Id_Exists", p => p.AddWithValue("@ConfigId", obj.ConfigId))));

        /// <summary>
        /// Runs the same UpdateUserLoginHistory command and parameter as
        /// UserDataProvider.UpdateUserLoginHistory, but reads the id from the request context.
        /// </summary>
        public Task<int> Update_UserLogin_History(UserConfigurationRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateUserLoginHistory", p => p.AddWithValue("@UserLoginHistoryId", obj.UserLoginHistoryId)));
    }
}

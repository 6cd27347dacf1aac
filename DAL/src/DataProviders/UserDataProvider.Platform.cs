/*
 * Sign-in, session and user administration calls, each mapping its arguments to named parameters
 * of a database command through the DataProviderBase helpers. Only AuthenticateUserAsync,
 * GetUserProfileDetailAsync and VerifyRefreshTokenAsync truly await: they use GetListAsync with
 * ConfigureAwait(false) and return the first mapped row, or default(T) when there is none. The
 * other Task methods run synchronously inside Task.FromResult, and a few return plain values. The
 * login history id returned by InsertUserLoginHistoryAsync is the value that UserExistOrNotAsync,
 * GetIsUserAutoLogoutAsync and UpdateUserLoginHistory take. InsertRefreshTokenAsync stores the
 * token pair that VerifyRefreshTokenAsync, LogOutRefreshToken and ForceLogoutList look up.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models;

namespace DAL
{
    public partial class UserDataProvider
    {
        /// <summary>
        /// The user whose name and (hashed) password match, in the entity; null when none does.
        /// </summary>
        public async Task<T> AuthenticateUserAsync<T>(int entityId, string username, string password, string userType) =>
            (await GetListAsync<T>("AuthenticateUser", p =>
            {
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@UserName", username);
                // The password goes to the command exactly as passed; no hashing happens in this
                // method.
                p.AddWithValue("@Password", password);
                p.AddWithValue("@UserType", userType);
            }).ConfigureAwait(false)).FirstOrDefault();

        public DataTable FetchCompany() => GetDataTable("FetchCompany");

        /// <summary>
        /// VerifyPassword and ChangePassword pair on userId and pass the password unchanged.
        /// ChangePassword returns the int from ExecuteNonQuery.
        /// </summary>
        public DataTable VerifyPassword(int userId, string password) =>
            GetDataTable("VerifyPassword", p => { p.AddWithValue("@UserId", userId); p.AddWithValue("@Password", password); });

        public int ChangePassword(int userId, string password) =>
            ExecuteNonQuery("ChangePassword", p => { p.AddWithValue("@UserId", userId); p.AddWithValue("@Password", password); });

        /// <summary>
        /// Takes entityId as a long, while the other entity-scoped calls here take an int.
        /// </summary>
        public Task<DataTable> GetUsersAsync(long entityId) =>
            Task.FromResult(GetDataTable("GetUsers", p => p.AddWithValue("@EntityId", entityId)));

        /// <summary>
        /// When no row matches, FirstOrDefault yields null for a reference T and the type's default
        /// for a value T.
        /// </summary>
        public async Task<T> GetUserProfileDetailAsync<T>(int userId) =>
            (await GetListAsync<T>("GetUserProfileDetail", p => p.AddWithValue("@UserId", userId)).ConfigureAwait(false)).FirstOrDefault();

        /// <summary>
        /// Keys the update on employeeId rather than a user id; profilePic is sent as raw bytes.
        /// </summary>
        public Task<int> UpdateUserProfileDetailAsync(int employeeId, string fName, string mName, string lName, string emailId, string mobileNo, byte[] profilePic) =>
            Task.FromResult(ExecuteNonQuery("UpdateUserProfileDetail", p =>
            {
                p.AddWithValue("@EmployeeId", employeeId);
                p.AddWithValue("@FName", fName);
                p.AddWithValue("@MName", mName);
                p.AddWithValue("@LName", lName);
                p.AddWithValue("@EmailId", emailId);
                p.AddWithValue("@MobileNo", mobileNo);
                p.AddWithValue("@ProfilePic", profilePic);
            }));

        /// <summary>
        /// Sends no parameters. Convert.ToInt32 gives 0 when the scalar is null and throws when it
        /// is DBNull.
        /// </summary>
        public Task<int> GetMaxLoginFromVerSionDetailAsync() =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetMaxLoginFromVerSionDetail")));

        /// <summary>
        /// Reads the latest id on its own, whereas InsertUserLoginHistoryAsync already returns the
        /// id of the row it adds.
        /// </summary>
        public int GetLastIdFromLoginHistory() => Convert.ToInt32(ExecuteScalar("GetLastIdFromLoginHistory"));

        /// <summary>
        /// The new login history row's id.
        /// </summary>
        public Task<int> InsertUserLoginHistoryAsync(long userId, long entityId, string macAddress, string machineName) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("InsertUserLoginHistory", p =>
            {
                p.AddWithValue("@UserId", userId);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@MACAddress", macAddress);
                p.AddWithValue("@MachineName", machineName);
            })));

        /// <summary>
        /// The scalar is converted to int with no bool test, unlike the duplication checks below,
        /// so the caller interprets the number.
        /// </summary>
        public Task<int> UserExistOrNotAsync(long userLoginHistoryId) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("UserExistOrNot", p => p.AddWithValue("@UserLoginHistoryId", userLoginHistoryId))));

        /// <summary>
        /// Synchronous counterpart of UserConfigurationDataProvider.Update_UserLogin_History, with
        /// the same command and parameter but the id passed directly.
        /// </summary>
        public int UpdateUserLoginHistory(long userLoginHistoryId) =>
            ExecuteNonQuery("UpdateUserLoginHistory", p => p.AddWithValue("@UserLoginHistoryId", userLoginHistoryId));

        public Task<int> GetIsUserAutoLogoutAsync(long userLoginHistoryId) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetIsUserAutoLogout", p => p.AddWithValue("@UserLoginHistoryId", userLoginHistoryId))));

        public Task<int> InsertRefreshTokenAsync(Guid refreshToken, string token, int userId, DateTime createdDate, DateTime expirationDate, string ipAddress, int isFromWeb) =>
            Task.FromResult(ExecuteNonQuery("InsertRefreshToken", p =>
            {
                // The Guid is stored through ToString(), the 36-character hyphenated form, so
                // VerifyRefreshTokenAsync and LogOutRefreshToken must be given that same text
                // form.
                p.AddWithValue("@RefreshToken", refreshToken.ToString());
                p.AddWithValue("@Token", token);
                p.AddWithValue("@UserId", userId);
                p.AddWithValue("@CreatedDate", createdDate);
                p.AddWithValue("@ExpirationDate", expirationDate);
                p.AddWithValue("@IpAddress", ipAddress);
                p.AddWithValue("@IsFromWeb", isFromWeb);
            }));

        /// <summary>
        /// Matches on both the refresh token text and the access token; no matching row gives
        /// default(T).
        /// </summary>
        public async Task<T> VerifyRefreshTokenAsync<T>(string refreshToken, string token) =>
            (await GetListAsync<T>("VerifyRefreshToken", p => { p.AddWithValue("@RefreshToken", refreshToken); p.AddWithValue("@Token", token); }).ConfigureAwait(false)).FirstOrDefault();

        public DataTable GetWebAppChildMenu(int reportId, int userId, string menuName) =>
            GetDataTable("GetWebAppChildMenu", p => { p.AddWithValue("@ReportID", reportId); p.AddWithValue("@UserID", userId); p.AddWithValue("@MenuName", menuName); });

        public DataTable FetchUserName(int userId) => GetDataTable("FetchUserName", p => p.AddWithValue("@UserId", userId));

        public Task<int> LogOutRefreshToken(UserRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("LogOutRefreshToken", p => p.AddWithValue("@RefreshToken", obj.RefreshToken)));

        public Task<DataTable> ForceLogoutList(string refreshToken) =>
            Task.FromResult(GetDataTable("ForceLogoutList", p => p.AddWithValue("@RefreshToken", refreshToken)));

        public Task<DataTable> GetCurrentVersion() => Task.FromResult(GetDataTable("GetCurrentVersion"));

        /// <summary>
        /// Checks the password within one entity, unlike
        /// UserConfigurationDataProvider.SuperAdminPasswordCheck, which sends only the password.
        /// </summary>
        public Task<int> AdminPasswordCheck(UserRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("AdminPasswordCheck", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@Password", obj.Password); })));

        public Task<DataTable> Fetch_UserTypeAsync(UserRequestContext obj) =>
            Task.FromResult(GetDataTable("Fetch_UserType", p => p.AddWithValue("@UserTypeId", obj.UserTypeId)));

        public Task<DataTable> FetchOnlyActiveEmployeeNameAsync(UserRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchOnlyActiveEmployeeName", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> FetchDashboardAsync() => Task.FromResult(GetDataTable("FetchDashboard"));

        /// <summary>
        /// Updates by UserTypeId. Insert_UserType_MasterAsync sends the same three values without
        /// an id and returns the new one.
        /// </summary>
        public Task<int> Update_UserType_MasterAsync(UserRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("Update_UserType_Master", p =>
            {
                p.AddWithValue("@UserTypeId", obj.UserTypeId);
                p.AddWithValue("@UserType", obj.UserType);
                p.AddWithValue("@DashboardId", obj.DashboardId);
                p.AddWithValue("@MenuXml", obj.MenuXml);
            }));

        /// <summary>
        /// True only when the scalar converts to a positive int. A null scalar becomes 0 and so
        /// gives false, while DBNull throws.
        /// </summary>
        public Task<bool> StateCheckDuplicationAsync(UserRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("StateCheckDuplication", p => { p.AddWithValue("@StateId", obj.StateId); p.AddWithValue("@StateName", obj.StateName); })) > 0);

        /// <summary>
        /// Applies the same greater-than-zero test as StateCheckDuplicationAsync to the user id and
        /// name pair.
        /// </summary>
        public Task<bool> CheckDuplicationAsync(UserRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckDuplication", p => { p.AddWithValue("@UserId", obj.UserId); p.AddWithValue("@UserName", obj.UserName); })) > 0);

        /// <summary>
        /// The new user type's id.
        /// </summary>
        public Task<int> Insert_UserType_MasterAsync(UserRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("Insert_UserType_Master", p =>
            {
                p.AddWithValue("@UserType", obj.UserType);
                p.AddWithValue("@DashboardId", obj.DashboardId);
                p.AddWithValue("@MenuXml", obj.MenuXml);
            })));

        /// <summary>
        /// Adds the user (UserId 0) or changes it; the user's id. The password is stored as its MD5 hash.
        /// </summary>
        public Task<int> Insert_User_MasterAsync(UserRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("Insert_User_Master", p =>
            {
                p.AddWithValue("@UserId", obj.UserId);
                p.AddWithValue("@UserName", obj.UserName);
                // obj.Password is passed unchanged; this method does no hashing of its own.
                p.AddWithValue("@Password", obj.Password);
                p.AddWithValue("@UserTypeId", obj.UserTypeId);
                p.AddWithValue("@EmployeeId", obj.EmployeeId);
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@PlantId", obj.PlantId);
                p.AddWithValue("@CreatedBy", obj.CreatedBy);
            })));

        public Task<int> DeleteUserAsync(UserRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteUser", p => { p.AddWithValue("@UserId", obj.UserId); p.AddWithValue("@ModifiedBy", obj.CreatedBy); }));

        public Task<DataTable> GetCompanyDetailByCompanyCode(UserRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCompanyDetailByCompanyCode", p => p.AddWithValue("@CompanyCode", obj.CompanyCode)));
    }
}

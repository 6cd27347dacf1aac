/*
 * Declares the async user and access contract: user CRUD, login and password checks, company and
 * employee lookups, login history, refresh tokens, form rights, menus, user types and licence
 * details. Results mix typed models, DataTable, dynamic and untyped objects, so only the typed
 * ones are checked at compile time. Two request families appear: the Common request models, and
 * DAL.Models.UserRequestContext, which is always written with its namespace.
 */
using DAL.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IUserServiceAsync
    {
        Task<User> GetUser(int userId);
        Task<IEnumerable<User>> GetAllUsers();
        Task<bool> CreateUser(NewUser user);
        Task<bool> UpdateUser(UpdateUser user);
        Task<bool> DeleteUser(int userId);

        /// <summary>
        /// userType may be omitted and defaults to an empty string. Callers going through this
        /// interface get that default even if an implementing class declares a different one.
        /// </summary>
        Task<AuthorizedUser> AuthenticateUser(int entityId, string username, string password, string userType = "");

        Task<IEnumerable<Company>> FetchCompany();
        Task<synoNor.Common.Models.Response.AuthorizedUser> VerifyPassword(int userId, string password);
        Task<int> ChangePassword(int userId, string password);

        /// <summary>
        /// Returns a DataTable, so callers read columns by name at runtime.
        /// </summary>
        Task<DataTable> GetUsers(long EntityId);
        /// <summary>
        /// The only synchronous member here: it returns a DataTable directly, so the caller waits
        /// for it to finish.
        /// </summary>
        DataTable Fetch_Access_Menu(long userId);

        Task<synoNor.Common.Models.Response.AuthorizedUser> GetUserProfileDetail(int UserId);
        /// <summary>
        /// Takes the profile picture as raw bytes alongside the name and contact strings, all
        /// positional.
        /// </summary>
        Task<int> UpdateUserProfileDetail(int EmployeeId, string Fname, string MName, string LName, string EmailId, string MobileNo, byte[] ProfilePic);

        Task<IEnumerable<Employee>> GetEmpoyeeNameCodeAccordingtoProcess(long MenuId, string DepartmentCode, int EmployeeType);
        Task<IEnumerable<Employee>> GetDepartmentCodeWiseEmployee(string DepartmentCode, long EntityId);
        /// <summary>
        /// Takes EntityId before ProcessId, while GetContractorName takes them the other way round.
        /// </summary>
        Task<IEnumerable<Employee>> GetDepartmentCodeWiseEmployee__EmployeeType(string DepartmentCode, int EmployeeType, long EntityId, System.Guid ProcessId);
        Task<IEnumerable<Employee>> GetContractorName(string DepartmentCode, int EmployeeType, System.Guid ProcessId, long EntityId);
        Task<IEnumerable<Employee>> GetAllEmpoyeeNameCode();

        Task<int> GetMaxLoginFromVerSionDetail();
        Task<int> GetLastIdFromLoginHistory();
        /// <summary>
        /// Login history members pass a long UserLoginHistoryId between them. This insert takes the
        /// user, entity, MAC address and machine name.
        /// </summary>
        Task<int> InsertUserLoginHistory(long UserId, long EntityId, string MACAddress, string MachineName);
        Task<int> UserExistOrNot(long UserLoginHistoryId);
        Task<int> UpdateUserLoginHistory(long UserLoginHistoryId);
        Task<int> GetIsUserAutoLogout(long UserLoginHistoryId);

        /// <summary>
        /// Refresh token verification and insertion take Common request models and return typed
        /// results.
        /// </summary>
        Task<RefreshTokenMaster> VerifyRefreshToken(RefreshTokenRequest model);
        Task<int> InsertRefreshToken(InsertRefreshToken insertRefreshToken);
        Task<bool> GetPrintCustomerCode(GetPrintCustomerCode getPrintCustomerCode);
        Task<IEnumerable<SetWebAppChildMenu>> GetWebAppChildMenu(GetWebAppChildMenu getWebAppChildMenu);
        Task<bool> GetFormRight(GetFormRight getFormRight);
        Task<System.Data.DataTable> GetFormAllRight(GetFormRight getFormRight);
        Task<IEnumerable<dynamic>> GetUserName(GetFormRight getFormRight);
        Task<int> LogOutRefreshToken(DAL.Models.UserRequestContext obj);
        /// <summary>
        /// Takes a bare token string rather than a request object and returns dynamic rows.
        /// </summary>
        Task<IEnumerable<dynamic>> ForceLogoutList(string RefreshToken);
        Task<IEnumerable<dynamic>> GetCurrentVersion();
        Task<int> AdminPasswordCheck(DAL.Models.UserRequestContext obj);
        Task<IEnumerable<object>> GetLicenseDetail();
        Task<IEnumerable<object>> Fetch_UserTypeAsync(DAL.Models.UserRequestContext obj);
        Task<IEnumerable<object>> FetchOnlyActiveEmployeeNameAsync(DAL.Models.UserRequestContext obj);
        Task<IEnumerable<object>> FetchDashboardAsync();
        Task<int> Update_UserType_MasterAsync(DAL.Models.UserRequestContext obj);
        /// <summary>
        /// Duplicate checks answer as a bool, whereas the inserts and updates around them return an
        /// int.
        /// </summary>
        Task<bool> StateCheckDuplicationAsync(DAL.Models.UserRequestContext obj);
        Task<bool> CheckDuplicationAsync(DAL.Models.UserRequestContext obj);
        Task<int> Insert_UserType_MasterAsync(DAL.Models.UserRequestContext obj);
        Task<int> Insert_User_MasterAsync(DAL.Models.UserRequestContext obj);
        Task<int> DeleteUserAsync(DAL.Models.UserRequestContext obj);
        Task<int> Insert_Access_Page_MenuAsync(DAL.Models.AccessMenuRequestContext obj);

    }
}

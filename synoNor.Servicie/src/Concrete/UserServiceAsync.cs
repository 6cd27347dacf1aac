/*
 * Serves user accounts, login sessions, refresh tokens, form and menu access rights, employee
 * lookups and license details, delegating nearly every call to an injected generic repository or
 * data provider. Repository-backed methods use AutoMapper to convert between UserMaster entities
 * and the shared user models. Deletion is soft: it flags the entity and saves it instead of
 * removing it. Provider results that come back as a DataTable become either typed lists through
 * ToList<T> or one dictionary per row through ConvertDataTableToDynamicList. Many methods call
 * synchronous provider methods and wrap the value in Task.FromResult, so the database work
 * finishes before the task is returned. GetLicenseDetail also writes the parsed license into the
 * shared clsValues instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Common.Helper;
using synoNor.Db.Entities;
using synoNor.Repository.Interface;
using synoNor.Servicie.Interface;
using System.Threading;using DAL;using CommonUtilities;
using DAL.Models;
using synoNor.Common.App_Code;
using synoNor.Common;
using License;
using Newtonsoft.Json;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Instances hold only the injected dependencies, which are assigned once in the constructor
    /// and then only read.
    /// </summary>
    public class UserServiceAsync : ServiceBase, IUserServiceAsync
    {
        private IGenericServiceAsync<UserMaster> _UserService;
        private IGenericServiceAsync<UserTypeMaster> _UserTypeService; private IGenericQueryServiceAsync _QueryService;
        private EmployeeDataProvider _EmployeeDataProvider;
        private UserDataProvider _userDataProvider;
        private CastingDataProvider _castingDataProvider;
        private CustomerDataProvider _customerDataProvider;
        private AccessMenuDataProvider _accessMenuDataProvider;
        private CompanyDataProvider _companyDataProvider;
        private CommonService _commonService;
        public UserServiceAsync(IMapper mapper, IGenericServiceAsync<UserMaster> userService, IGenericServiceAsync<UserTypeMaster> userTypeService, IGenericQueryServiceAsync queryService, EmployeeDataProvider employeeDataProvider, UserDataProvider userDataProvider, CustomerDataProvider customerDataProvider, AccessMenuDataProvider accessMenuDataProvider, CastingDataProvider castingDataProvider, CompanyDataProvider companyDataProvider, CommonService commonService)
           : base(mapper)
        {
            _accessMenuDataProvider = accessMenuDataProvider;

            _UserService = userService;
            _UserTypeService = userTypeService; _QueryService = queryService;
            _EmployeeDataProvider = employeeDataProvider;
            _userDataProvider = userDataProvider;
            _customerDataProvider = customerDataProvider;
            _castingDataProvider = castingDataProvider;
            _accessMenuDataProvider = accessMenuDataProvider;
            _companyDataProvider = companyDataProvider;
            _commonService = commonService;
        }

        public async Task<User> GetUser(int userId)
        {
            UserMaster user = await _UserService.GetAsync(userId).ConfigureAwait(false);
            return Mapper.Map<User>(user);
        }

        public async Task<IEnumerable<User>> GetAllUsers()
        {
            IEnumerable<UserMaster> users = await _UserService.GetAllAsync().ConfigureAwait(false);
            return Mapper.Map<IEnumerable<User>>(users);
        }

        public async Task<bool> CreateUser(NewUser user)
        {
            return await _UserService.AddAsync(Mapper.Map<UserMaster>(user)).ConfigureAwait(false);
        }

        public async Task<bool> UpdateUser(UpdateUser user)
        {
            return await _UserService.UpdateAsync(Mapper.Map<UserMaster>(user)).ConfigureAwait(false);
        }

        /// <summary>
        /// This is a soft delete. An unknown id returns false without writing; otherwise the result
        /// is whatever the repository update reports after IsDeleted is set to true.
        /// </summary>
        public async Task<bool> DeleteUser(int userId)
        {
            UserMaster user = await _UserService.GetAsync(userId).ConfigureAwait(false);
            if (user == null)
                return false;
            user.IsDeleted = true;
            return await _UserService.UpdateAsync(user).ConfigureAwait(false);
        }

        /// <summary>
        /// A null or empty user type is replaced with "Company" before authentication, so
        /// AuthenticateUser(1, "a", "b") checks the credentials as a Company user.
        /// </summary>
        public async Task<AuthorizedUser> AuthenticateUser(int entityId, string username, string password, string userType = "")
        {
            if (string.IsNullOrEmpty(userType))
                userType = "Company";
            return await _userDataProvider.AuthenticateUserAsync<AuthorizedUser>(entityId, username, password, userType).ConfigureAwait(false);
        }

        public async Task<IEnumerable<Company>> FetchCompany()
        {
            // This is a synchronous database call; the returned task is already complete.
            DataTable dt = _userDataProvider.FetchCompany();
            List<Company> response = dt.ToList<Company>();
            return await Task.FromResult(response).ConfigureAwait(false);
        }

        public async Task<AuthorizedUser> VerifyPassword(int userId, string password)
        {
            DataTable dt = _userDataProvider.VerifyPassword(userId, password);
            // Only the first matching row is used. An empty result table yields null, which
            // callers must treat as a failed verification.
            AuthorizedUser response = dt.ToList<AuthorizedUser>().FirstOrDefault();
            return await Task.FromResult(response).ConfigureAwait(false);
        }

        public async Task<int> ChangePassword(int userId, string password)
        {
            // The provider's integer result is passed back as is, with no interpretation here.
            int result = _userDataProvider.ChangePassword(userId, password);
            return await Task.FromResult(result).ConfigureAwait(false);
        }

        public async Task<DataTable> GetUsers(long entityId)
        {
            return await _userDataProvider.GetUsersAsync(entityId);
        }


        /// <summary>
        /// This is the one member that is not task-based; it returns the provider's raw DataTable
        /// synchronously.
        /// </summary>
        public DataTable Fetch_Access_Menu(long userId)
        {
            return _accessMenuDataProvider.Fetch_Access_Menu(userId);
        }

        public async Task<AuthorizedUser> GetUserProfileDetail(int userId)
        {
            return await _userDataProvider.GetUserProfileDetailAsync<AuthorizedUser>(userId).ConfigureAwait(false);

        }

        public async Task<int> UpdateUserProfileDetail(
            int employeeId,
            string fName,
            string mName,
            string lName,
            string emailId,
            string mobileNo,
            byte[] profilePic)
        {
            int result = await _userDataProvider.UpdateUserProfileDetailAsync(employeeId, fName, mName, lName, emailId, mobileNo, profilePic);
            return result;

        }

        public async Task<IEnumerable<Employee>> GetEmpoyeeNameCodeAccordingtoProcess(long menuId, string departmentCode, int employeeType)
        {
            // The application configuration is read on every call, and its
            // IsDepartmentwiseDataEnable flag is passed through to the provider query.
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();

            DataTable dt = _castingDataProvider.GetEmpoyeeNameCodeAccordingtoProcess(menuId, departmentCode, employeeType, applicationConfiguration.IsDepartmentwiseDataEnable);
            List<Employee> response = dt.ToList<Employee>();
            return await Task.FromResult(response).ConfigureAwait(false);
        }

        public async Task<IEnumerable<Employee>> GetDepartmentCodeWiseEmployee(string DepartmentCode, long EntityId)
        {
            // EntityId is narrowed with Convert.ToInt32, which throws OverflowException for values
            // beyond the int range, for example 3000000000.
            DataTable dt = _EmployeeDataProvider.GetEmployee(DepartmentCode, Convert.ToInt32(EntityId));
            List<Employee> employees = dt.ToList<Employee>();
            return await Task.FromResult(employees).ConfigureAwait(false);
        }
        public async Task<IEnumerable<Employee>> GetDepartmentCodeWiseEmployee__EmployeeType(string departmentCode, int employeeType, long entityId, Guid processId)
        {
            DataTable dt = _EmployeeDataProvider.GetDepartmentCodeWiseEmployee__EmployeeType(departmentCode, employeeType, entityId, processId);
            List<Employee> response = dt.ToList<Employee>();
            return await Task.FromResult(response).ConfigureAwait(false);
        }

        public async Task<IEnumerable<Employee>> GetContractorName(string departmentCode, int employeeType, Guid processId, long entityId)
        {
            // The same department-wise flag from the current configuration is forwarded here,
            // while the other parameters pass through unchanged.
            ApplicationConfiguration applicationConfiguration = _commonService.GetAppConfiguration();
            DataTable dt = _EmployeeDataProvider.GetContractorName(departmentCode, employeeType, processId, entityId, applicationConfiguration.IsDepartmentwiseDataEnable);
            List<Employee> response = dt.ToList<Employee>();
            return await Task.FromResult(response).ConfigureAwait(false);
        }

        public async Task<IEnumerable<Employee>> GetAllEmpoyeeNameCode()
        {
            DataTable dt = _EmployeeDataProvider.GetAllEmpoyeeNameCode();
            List<Employee> response = dt.ToList<Employee>();
            return await Task.FromResult(response).ConfigureAwait(false);
        }

        public async Task<int> GetMaxLoginFromVerSionDetail()
        {
            return await _userDataProvider.GetMaxLoginFromVerSionDetailAsync().ConfigureAwait(false);
        }

        public async Task<int> GetLastIdFromLoginHistory()
        {
            // The provider call is synchronous; its value is wrapped in an already completed task.
            int result = _userDataProvider.GetLastIdFromLoginHistory();
            return await Task.FromResult(result).ConfigureAwait(false);
        }

        /// <summary>
        /// Login history rows are written through the provider. The returned integer is forwarded
        /// without interpretation, as are the values from UserExistOrNot, UpdateUserLoginHistory
        /// and GetIsUserAutoLogout below.
        /// </summary>
        public async Task<int> InsertUserLoginHistory(long userId, long entityId, string macAddress, string machineName)
        {
            return await _userDataProvider.InsertUserLoginHistoryAsync(userId, entityId, macAddress, machineName).ConfigureAwait(false);
        }

        public async Task<int> UserExistOrNot(long userLoginHistoryId)
        {
            return await _userDataProvider.UserExistOrNotAsync(userLoginHistoryId).ConfigureAwait(false);
        }

        public async Task<int> UpdateUserLoginHistory(long userLoginHistoryId)
        {
            int result = _userDataProvider.UpdateUserLoginHistory(userLoginHistoryId);
            return await Task.FromResult(result).ConfigureAwait(false);
        }

        public async Task<int> GetIsUserAutoLogout(long userLoginHistoryId)
        {
            int GetUserProfileDetail = await _userDataProvider.GetIsUserAutoLogoutAsync(userLoginHistoryId).ConfigureAwait(false);
            return GetUserProfileDetail;
        }

        public async Task<int> InsertRefreshToken(InsertRefreshToken model)
        {
            // Each field of the model, including the isFromWeb flag, is forwarded individually in
            // the order the provider method takes them.
            int GetUserProfileDetail = await _userDataProvider.InsertRefreshTokenAsync(model.RefreshToken, model.Token, model.UserId, model.CreatedDate, model.ExpirationDate, model.IpAddress, model.isFromWeb).ConfigureAwait(false);
            return GetUserProfileDetail;
        }

        public async Task<RefreshTokenMaster> VerifyRefreshToken(RefreshTokenRequest model)
        {
            // Both the refresh token and the access token are sent, and the provider's result is
            // mapped to RefreshTokenMaster.
            return await _userDataProvider.VerifyRefreshTokenAsync<RefreshTokenMaster>(model.RefreshToken, model.Token).ConfigureAwait(false);
        }

        public async Task<bool> GetPrintCustomerCode(GetPrintCustomerCode getPrintCustomerCode)
        {
            // No await occurs here, so the provider runs synchronously and its boolean is returned
            // as a completed task.
            return _customerDataProvider.PrintCustomerCode(getPrintCustomerCode.userId, getPrintCustomerCode.printCustomerCode);
        }

        public async Task<IEnumerable<SetWebAppChildMenu>> GetWebAppChildMenu(GetWebAppChildMenu getWebAppChildMenu)
        {
            DataTable dt = _userDataProvider.GetWebAppChildMenu(getWebAppChildMenu.ReportID, getWebAppChildMenu.UserID, getWebAppChildMenu.MenuName);
            List<SetWebAppChildMenu> response = dt.ToList<SetWebAppChildMenu>();
            return await Task.FromResult(response).ConfigureAwait(false);

        }
        public async Task<bool> GetFormRight(GetFormRight getFormRight)
        {
            // Five fields of the request are forwarded, and the provider alone decides the boolean
            // answer.
            return _accessMenuDataProvider.GetFormRight(getFormRight.type, getFormRight.formName, getFormRight.userType, getFormRight.userId, getFormRight.id);
        }

        public async Task<DataTable> GetFormAllRight(GetFormRight getFormRight)
        {
            // Unlike GetFormRight, this awaits the provider and returns the raw DataTable of
            // rights without converting it.
            return await _accessMenuDataProvider.GetFormAllRight(getFormRight.formName, getFormRight.userType, getFormRight.userId, getFormRight.id);
        }
        public async Task<IEnumerable<dynamic>> GetUserName(GetFormRight getFormRight)
        {
            // userId is narrowed with Convert.ToInt32, so values outside the int range throw
            // before any database call.
            var dt = _userDataProvider.FetchUserName(Convert.ToInt32(getFormRight.userId));
            // Each row becomes a dictionary keyed by column name, which is the shape returned by
            // every IEnumerable<dynamic> method in this class.
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response).ConfigureAwait(false);
        }

        public async Task<int> LogOutRefreshToken(UserRequestContext obj)
        {
            return await _userDataProvider.LogOutRefreshToken(obj);
        }
        public async Task<IEnumerable<dynamic>> ForceLogoutList(string RefreshToken)
        {
            var dt = await _userDataProvider.ForceLogoutList(RefreshToken);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response).ConfigureAwait(false);
        }
        public async Task<IEnumerable<dynamic>> GetCurrentVersion()
        {
            var dt = await _userDataProvider.GetCurrentVersion();
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response).ConfigureAwait(false);
        }
        public async Task<int> AdminPasswordCheck(UserRequestContext obj)
        {
            return await _userDataProvider.AdminPasswordCheck(obj);
        }

        public async Task<IEnumerable<dynamic>> GetLicenseDetail()
        {
            // The license file must sit in the application's base directory under the fixed name
            // license.cer. File.ReadAllBytes throws if it is absent, and the method then fails
            // before any table is built.
            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string fullPath = System.IO.Path.Combine(baseDirectory, "license.cer");


            byte[] CerFileData = System.IO.File.ReadAllBytes(fullPath);

            string connectionString = WebApiConfig.GetConnectionString();

            // The parsed license is stored on the shared clsValues instance, so each call replaces
            // the value that other code reads from there.
            clsValues.Instance.licenseInfo = LicenseManager.GetLicenseInfo(false, connectionString, CerFileData);


            var dt = new DataTable();
            // A row is added only when license info exists and has a MachineId. Otherwise the
            // table stays without columns or rows and is converted as such.
            if (clsValues.Instance.licenseInfo != null && clsValues.Instance.licenseInfo.MachineId != null)
            {
                // Columns added by name alone default to the string type, so each license value is
                // held in its string form.
                dt.Columns.Add("ActivatedOn");
                dt.Columns.Add("CanExpire");
                dt.Columns.Add("CreatedOn");
                dt.Columns.Add("ExpiresOn");
                dt.Columns.Add("Id");
                dt.Columns.Add("MachineId");
                dt.Columns.Add("NotifyExpirationBeforeDays");
                dt.Columns.Add("NumberOfUsers");
                dt.Columns.Add("Period");
                dt.Columns.Add("PlanType");
                dt.Columns.Add("RemainingDays");
                dt.Columns.Add("Status");
                DataRow dr = dt.NewRow();
                dr["ActivatedOn"] = clsValues.Instance.licenseInfo.ActivatedOn;
                dr["CanExpire"] = clsValues.Instance.licenseInfo.CanExpire;
                dr["CreatedOn"] = clsValues.Instance.licenseInfo.CreatedOn;
                dr["ExpiresOn"] = clsValues.Instance.licenseInfo.ExpiresOn;
                dr["Id"] = clsValues.Instance.licenseInfo.Id;
                dr["MachineId"] = clsValues.Instance.licenseInfo.MachineId;
                dr["NotifyExpirationBeforeDays"] = clsValues.Instance.licenseInfo.NotifyExpirationBeforeDays;
                dr["NumberOfUsers"] = clsValues.Instance.licenseInfo.NumberOfUsers;
                dr["Period"] = clsValues.Instance.licenseInfo.Period;
                dr["PlanType"] = clsValues.Instance.licenseInfo.PlanType;
                dr["RemainingDays"] = clsValues.Instance.licenseInfo.RemainingDays;
                dr["Status"] = clsValues.Instance.licenseInfo.Status;
                dt.Rows.Add(dr);
            }
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response).ConfigureAwait(false);
        }


        /// <summary>
        /// This and the following wrappers forward the request context to one provider call. The
        /// catch blocks only rethrow, so any provider failure still propagates to the caller.
        /// </summary>
        public async Task<IEnumerable<dynamic>> Fetch_UserTypeAsync(UserRequestContext obj)
        {
            try
            {
                var dt = await _userDataProvider.Fetch_UserTypeAsync(obj).ConfigureAwait(false);
                List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
                return await Task.FromResult(response).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public async Task<IEnumerable<dynamic>> FetchOnlyActiveEmployeeNameAsync(UserRequestContext obj)
        {
            try
            {
                var dt = await _userDataProvider.FetchOnlyActiveEmployeeNameAsync(obj).ConfigureAwait(false);
                List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
                return await Task.FromResult(response).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public async Task<IEnumerable<dynamic>> FetchDashboardAsync()
        {
            try
            {
                var dt = await _userDataProvider.FetchDashboardAsync().ConfigureAwait(false);
                List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
                return await Task.FromResult(response).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public async Task<int> Update_UserType_MasterAsync(UserRequestContext obj)
        {
            try
            {
                return await _userDataProvider.Update_UserType_MasterAsync(obj).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The boolean from the provider is returned directly; no duplicate handling happens in
        /// this layer.
        /// </summary>
        public async Task<bool> StateCheckDuplicationAsync(UserRequestContext obj)
        {
            try
            {
                return await _userDataProvider.StateCheckDuplicationAsync(obj).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public async Task<bool> CheckDuplicationAsync(UserRequestContext obj)
        {
            try
            {
                return await _userDataProvider.CheckDuplicationAsync(obj).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public async Task<int> Insert_UserType_MasterAsync(UserRequestContext obj)
        {
            try
            {
                return await _userDataProvider.Insert_UserType_MasterAsync(obj).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public async Task<int> Insert_User_MasterAsync(UserRequestContext obj)
        {
            try
            {
                return await _userDataProvider.Insert_User_MasterAsync(obj).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public async Task<int> DeleteUserAsync(UserRequestContext obj)
        {
            try
            {
                return await _userDataProvider.DeleteUserAsync(obj).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Unlike the wrappers above, this one goes to the access menu provider instead of the user
        /// provider.
        /// </summary>
        public async Task<int> Insert_Access_Page_MenuAsync(AccessMenuRequestContext obj)
        {
            try
            {
                return await _accessMenuDataProvider.Insert_Access_Page_MenuAsync(obj).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}

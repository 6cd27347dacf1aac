/*
 * Serves user accounts, employees, login history, access rights, tokens and master data as Web API
 * actions under the Users route prefix. Most actions pass their request model or route values to
 * the injected user service and wrap the result with the base class's GetHttpResponse and a status
 * code. Actions that get a DataTable or loosely typed result first turn it into a JSON string with
 * SerializeToJsonDefaultHeaderName and parse it back, so the body carries JSON objects rather than
 * a quoted string. The token actions work as a chain: the MD5 hash of the password is checked by
 * the service, GenerateToken signs a JWT carrying the user's context, InsertRefreshToken stores it
 * with a refresh GUID, and RefreshToken later reads those claims back from an old token. Catch
 * blocks rethrow, so failures reach the Web API pipeline; only GetIsUserAutoLogout logs before
 * rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using AutoMapper;
using DAL;
using synoNor.API.CustomAuthorization;
using synoNor.API.RSA;
using synoNor.Common;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using DAL.Models;

namespace synoNor.API.Controllers.v1
{
	/// <summary>
	/// Every route below is appended to this prefix, and {namespace} is a route value taken from
	/// the request URL.
	/// </summary>
	[RoutePrefix("api/{namespace}/Users")]
	public class UsersController : ControllerBase
	{
		#region Properties ...
		/// <summary>
		/// Every action's business call goes through this service, except the company-code lookup
		/// in GetTokenAPI.
		/// </summary>
		private Servicie.Interface.IUserServiceAsync _UserService;
        private Servicie.Interface.IGenericQueryServiceAsync _QueryService;
		/// <summary>
		/// Used only by GetTokenAPI, to turn a company code into an entity id.
		/// </summary>
		private UserDataProvider _UserDataProvider;

		#endregion Properties ...

		#region  Constructors ...
		/// <summary>
		/// Stores the injected dependencies for the actions; nothing else is set up here.
		/// </summary>
		public UsersController(Servicie.Interface.IUserServiceAsync userServiceAsync, Servicie.Interface.IGenericQueryServiceAsync queryService, UserDataProvider userDataProvider)
		{
            _UserService = userServiceAsync;
            _QueryService = queryService;
			_UserDataProvider = userDataProvider;
		}

		#endregion Constructors ...

		/// <summary>
		/// Guarded by the custom authorization filter. A negative id is rejected with INVALID_DATA
		/// before any service call, while zero passes through. The service result is wrapped as
		/// SUCCESS as returned, with no check here for a missing user.
		/// </summary>
		[CustomAuthorizationFilter]
		[HttpGet]
		[Route("GetUser/{id}")]
		public async Task<HttpResponseMessage> GetUser(int id)
		{
			try
			{
				if (id < 0)
					return GetHttpResponse(Common.Models.Response.ResponseStatus.INVALID_DATA, "Invalid user id");

				User user = await _UserService.GetUser(id).ConfigureAwait(false);


				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, user);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		/// <summary>
		/// Returns the service's full user list as SUCCESS. Unlike GetUser, it has no
		/// CustomAuthorizationFilter.
		/// </summary>
		[HttpGet]
		[Route("GetAllUsers")]
		public async Task<HttpResponseMessage> GetAllUsers()
		{
			try
			{
				IEnumerable<User> users = await _UserService.GetAllUsers().ConfigureAwait(false);


				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, users);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// A null body, such as missing or unbindable JSON, gives INVALID_DATA. Otherwise the
		/// service's boolean maps true to SUCCESS and false to FAILURE, with no message.
		/// </summary>
		[HttpPost]
		[Route("CreateUser")]
		public async Task<HttpResponseMessage> CreateUser(NewUser user)
		{
			try
			{
				if (user == null)
					return GetHttpResponse(Common.Models.Response.ResponseStatus.INVALID_DATA, "New user's information required");

				bool result = await _UserService.CreateUser(user).ConfigureAwait(false);

				if (result)
					return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS);

				return GetHttpResponse(Common.Models.Response.ResponseStatus.FAILURE);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Same shape as CreateUser: a null body gives INVALID_DATA, a true service result gives
		/// SUCCESS and false gives FAILURE.
		/// </summary>
		[HttpPut]
		[Route("UpdateUser")]
		public async Task<HttpResponseMessage> UpdateUser(UpdateUser user)
		{
			try
			{
				if (user == null)
					return GetHttpResponse(Common.Models.Response.ResponseStatus.INVALID_DATA, "Existing user's information required");

				bool result = await _UserService.UpdateUser(user).ConfigureAwait(false);

				if (result)
					return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS);

				return GetHttpResponse(Common.Models.Response.ResponseStatus.FAILURE);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Filtered and id-checked like GetUser, and the delete result maps true to SUCCESS, false
		/// to FAILURE. DeleteUserAsync further down is a separate POST route with a body model.
		/// </summary>
		[CustomAuthorizationFilter]
		[HttpDelete]
		[Route("DeleteUser/{id}")]
		public async Task<HttpResponseMessage> DeleteUser(int id)
		{
			try
			{
				if (id < 0)
					return GetHttpResponse(Common.Models.Response.ResponseStatus.INVALID_DATA, "Invalid user id");

				bool result = await _UserService.DeleteUser(id).ConfigureAwait(false);

				if (result)
					return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS);

				return GetHttpResponse(Common.Models.Response.ResponseStatus.FAILURE);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Takes no input and returns the service's company list unchanged.
		/// </summary>
		[HttpGet]
		[Route("FillCompany")]
		public async Task<HttpResponseMessage> FillCompany()
		{
			try
			{
				IEnumerable<Company> companies = await _UserService.FetchCompany().ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, companies);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Hashes the plain password from the body and passes the hash with entity id, username and
		/// user type to the service. A null result means the credentials did not match. Unlike
		/// GetToken, nothing is decrypted and no token is issued. A null body throws on the
		/// Password access, and the catch rethrows it.
		/// </summary>
		[HttpPost]
		[Route("AuthenticateUser")]
		public async Task<HttpResponseMessage> AuthenticateUser([FromBody]AuthorizedUser authorizeduser)
		{
			try
			{
				//Encrypt Request Password
				String MD5EncryptPass = EncryptionDecryptionHelper.MD5HashData(authorizeduser.Password);
				AuthorizedUser UserDetails = await _UserService.AuthenticateUser(authorizeduser.EntityId, authorizeduser.Username, MD5EncryptPass, authorizeduser.UserType).ConfigureAwait(false);
				if (UserDetails != null)
				{
					return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, UserDetails);
				}
				else
				{
					return GetHttpResponse(Common.Models.Response.ResponseStatus.INVALID_DATA, "Invalid UserName or Password");
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		/// <summary>
		/// Checks a password for a known user id by sending its MD5 hash to the service.
		/// </summary>
		[HttpPost]
		[Route("VerifyPassword")]
		public async Task<HttpResponseMessage> VerifyPassword([FromBody]AuthorizedUser authorizeduser)
		{
			try
			{
				String MD5EncryptPass = EncryptionDecryptionHelper.MD5HashData(authorizeduser.Password);
				AuthorizedUser UserDetails = await _UserService.VerifyPassword(authorizeduser.UserId, MD5EncryptPass).ConfigureAwait(false);
				if (UserDetails != null)
				{
					// A returned user with an empty Password is also treated as a mismatch and
					// gets the same message as a null result.
					if (Convert.ToString(UserDetails.Password) != "")
					{
						// On a match, Password is overwritten with the value the caller sent, so
						// the value the service returned is not echoed back.
						UserDetails.Password = authorizeduser.Password;
						return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, UserDetails);
					}
					else
					{
						return GetHttpResponse(Common.Models.Response.ResponseStatus.INVALID_DATA, "Password Not Matched");
					}
				}
				else
				{
					return GetHttpResponse(Common.Models.Response.ResponseStatus.INVALID_DATA, "Password Not Matched");
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}
		[HttpPost]
		[Route("ChangePassword")]
		public async Task<HttpResponseMessage> ChangePassword([FromBody]AuthorizedUser authorizeduser)
		{
			try
			{
				//Change Admin password
				String MD5EncryptPass = EncryptionDecryptionHelper.MD5HashData(authorizeduser.Password);
				// The service returns an integer, and only exactly 1 counts as success. For
				// example, 0 or 2 both produce "Password Not Changed" with INVALID_DATA.
				int UserDetails = await _UserService.ChangePassword(authorizeduser.UserId, MD5EncryptPass).ConfigureAwait(false);
				if (UserDetails == 1)
				{
					// This is the only call here that passes both a data value (true) and a
					// message to GetHttpResponse.
					return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, true, "Password Changed Successfully");
				}
				else
				{
					return GetHttpResponse(Common.Models.Response.ResponseStatus.INVALID_DATA, "Password Not Changed");
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		/// <summary>
		/// Returns the DataTable directly, without the serialize-and-parse step used by
		/// Fetch_Access_Menu and others. Its JSON shape therefore depends on how GetHttpResponse
		/// serializes a DataTable.
		/// </summary>
		[HttpPost]
		[Route("GetUsers")]
		public async Task<HttpResponseMessage> GetUsers([FromBody]GetUserDetail getuserdetail)
		{
			try
			{
				DataTable responce = await _UserService.GetUsers(getuserdetail.EntityId).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, responce);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}
		[HttpPost]
		[Route("Fetch_Access_Menu")]
		public async Task<HttpResponseMessage> Fetch_Access_Menu([FromBody]GetUserDetail getuserdetail)
		{
			try
			{
				// This service call is synchronous, and nothing in this action is awaited.
				DataTable responce = _UserService.Fetch_Access_Menu(getuserdetail.UserId);
				// The DataTable is written to a JSON string and parsed back with JsonConvert.
				// GetHttpResponse then gets a JSON token tree, so rows appear as objects in the
				// body rather than as one escaped string.
				string jsonResponse = SerializeToJsonDefaultHeaderName(responce);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, JsonConvert.DeserializeObject(jsonResponse));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// GET variant that takes the user id from the route. The POST overload below calls the
		/// same service method with UserId from the body.
		/// </summary>
		[HttpGet]
		[Route("GetUserProfileDetail/{userId}")]
		public async Task<HttpResponseMessage> GetUserProfileDetail(int userId)
		{
			try
			{
				AuthorizedUser GetUserDetails = await _UserService.GetUserProfileDetail(userId).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, GetUserDetails);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}
		/// <summary>
		/// Same lookup as the GET overload, but with the id read from the body. The two share a
		/// method name and differ by verb and route.
		/// </summary>
		[HttpPost]
		[Route("GetUserProfileDetail")]
		public async Task<HttpResponseMessage> GetUserProfileDetail([FromBody]GetUserDetail getuserdetail)
		{
			try
			{
				AuthorizedUser GetUserDetails = await _UserService.GetUserProfileDetail(getuserdetail.UserId).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, GetUserDetails);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		/// <summary>
		/// Filter-guarded. Sends employee id, three name parts, email, mobile number and profile
		/// picture to the service. A positive result is SUCCESS; zero or a negative value becomes
		/// INTERNAL_ERROR with a generic message.
		/// </summary>
		[CustomAuthorizationFilter]
		[HttpPost]
		[Route("UpdateUserProfileDetail")]
		public async Task<HttpResponseMessage> UpdateUserProfileDetail([FromBody]GetUserDetail getuserdetail)
		{
			try
			{
				int response = await _UserService.UpdateUserProfileDetail(getuserdetail.EmployeeId,
					getuserdetail.Fname,
					getuserdetail.MName,
					getuserdetail.LName,
					getuserdetail.EmailId,
					getuserdetail.MobileNo,
					getuserdetail.ProfilePic).ConfigureAwait(false);
				  
				if (response > 0) return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS);

				return GetHttpResponse(Common.Models.Response.ResponseStatus.INTERNAL_ERROR, "The application has encountered an unknown error.");
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}


		[HttpPost]
		[Route("GetEmpoyeeNameCodeAccordingtoProcess")]
		public async Task<HttpResponseMessage> GetEmpoyeeNameCodeAccordingtoProcess([FromBody]GetUserDetail getuserdetail)
		{
			try
			{
				// Filters employees by menu id, department code and employee type, all read from
				// the shared GetUserDetail body.
				IEnumerable<Employee> response = await _UserService.GetEmpoyeeNameCodeAccordingtoProcess(getuserdetail.MenuId, getuserdetail.DepartmentCode,getuserdetail.EmployeeType).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		[HttpPost]
		[Route("GetDepartmentCodeWiseEmployee")]
		public async Task<HttpResponseMessage> GetDepartmentCodeWiseEmployee([FromBody]GetUserDetail getuserdetail)
		{
			try
			{
				// Employee list for one department code within one entity.
				IEnumerable<Employee> response = await _UserService.GetDepartmentCodeWiseEmployee(getuserdetail.DepartmentCode,getuserdetail.EntityId).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}
		/// <summary>
		/// GET counterpart of GetDepartmentCodeWiseEmployee that takes code and entity id from the
		/// route and calls the same service method.
		/// </summary>
		[HttpGet]
		[Route("TempGetEmployee/{code}/{entityId}")]
		public async Task<HttpResponseMessage> TempGetEmployee(string code,int entityId)
		{
			try
			{
				IEnumerable<Employee> response = await _UserService.GetDepartmentCodeWiseEmployee(code, entityId).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}
		[HttpPost]
		[Route("GetDepartmentCodeWiseEmployee__EmployeeType")]
		public async Task<HttpResponseMessage> GetDepartmentCodeWiseEmployee__EmployeeType([FromBody]GetUserDetail getuserdetail)
		{
			try
			{
				// Adds employee type and process id to the department and entity filter. The
				// argument order here is department, type, entity, process, while
				// GetContractorName passes department, type, process, entity. Each call must keep
				// matching its own service signature.
				IEnumerable<Employee> response = await _UserService.GetDepartmentCodeWiseEmployee__EmployeeType(getuserdetail.DepartmentCode,getuserdetail.EmployeeType, getuserdetail.EntityId,getuserdetail.ProcessId).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		[HttpPost]
		[Route("GetContractorName")]
		public async Task<HttpResponseMessage> GetContractorName([FromBody]GetUserDetail getuserdetail)
		{
			try
			{
				IEnumerable<Employee> response = await _UserService.GetContractorName(getuserdetail.DepartmentCode, getuserdetail.EmployeeType,getuserdetail.ProcessId, getuserdetail.EntityId).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}
		/// <summary>
		/// Returns every employee's name and code. Unlike the other employee lookups, it is guarded
		/// by the custom authorization filter.
		/// </summary>
		[CustomAuthorizationFilter]
		[HttpGet]
		[Route("GetAllEmpoyeeNameCode")]
		public async Task<HttpResponseMessage> GetAllEmpoyeeNameCode()
		{
			try
			{
				IEnumerable<Employee> response = await _UserService.GetAllEmpoyeeNameCode().ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		[HttpGet]
		[Route("GetMaxLoginFromVerSionDetail")]
		public async Task<HttpResponseMessage> GetMaxLoginFromVerSionDetail()
		{
			try
			{
				// Takes no input and returns the service's integer as SUCCESS.
				int response = await _UserService.GetMaxLoginFromVerSionDetail().ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		[HttpGet]
		[Route("GetLastIdFromLoginHistory")]
		public async Task<HttpResponseMessage> GetLastIdFromLoginHistory()
		{
			try
			{
				// Takes no input and returns the service's integer as SUCCESS, just like
				// GetMaxLoginFromVerSionDetail.
				int response = await _UserService.GetLastIdFromLoginHistory().ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		[HttpPost]
		[Route("InsertUserLoginHistory")]
		public async Task<HttpResponseMessage> InsertUserLoginHistory([FromBody]GetUserLoginDetail getUserLoginDetail)
		{
			try
			{
				// Records a login with user id, entity id, MAC address and machine name, and
				// returns the service's integer result unchanged.
				int response = await _UserService.InsertUserLoginHistory(getUserLoginDetail.UserId, getUserLoginDetail.EntityId, getUserLoginDetail.MACAddress, getUserLoginDetail.MachineName).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		[HttpPost]
		[Route("UserExistOrNot")]
		public async Task<HttpResponseMessage> UserExistOrNot([FromBody]GetUserLoginDetail getUserLoginDetail)
		{
			try
			{
				// Like UpdateUserLoginHistory and GetIsUserAutoLogout, this keys only on
				// UserLoginHistoryId and returns the service's integer unchanged.
				int response = await _UserService.UserExistOrNot(getUserLoginDetail.UserLoginHistoryId).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		[HttpPost]
		[Route("UpdateUserLoginHistory")]
		public async Task<HttpResponseMessage> UpdateUserLoginHistory([FromBody]GetUserLoginDetail getUserLoginDetail)
		{
			try
			{
				// Passes only UserLoginHistoryId; other fields of the body are ignored.
				int response = await _UserService.UpdateUserLoginHistory(getUserLoginDetail.UserLoginHistoryId).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		[HttpPost]
		[Route("GetIsUserAutoLogout")]
		public async Task<HttpResponseMessage> GetIsUserAutoLogout([FromBody]GetUserLoginDetail getUserLoginDetail)
		{
			try
			{
				int response = await _UserService.GetIsUserAutoLogout(getUserLoginDetail.UserLoginHistoryId).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				// On failure, the request body is serialized and written with the exception to a
				// file logger. The log goes to the Logs folder under the application root, with
				// the "Api-Error-" prefix, before the exception is rethrown.
				IExceptionLogger _ExceptionLogger = new FileExceptionLogger("Api-Error-", Path.Combine(System.Web.Hosting.HostingEnvironment.MapPath("~"), "Logs"));
				_ExceptionLogger.Log(Newtonsoft.Json.JsonConvert.SerializeObject(getUserLoginDetail), ex);

				throw ex;
			}

		}

		[HttpPost]
		[Route("GetPrintCustomerCode")]
		public async Task<HttpResponseMessage> GetPrintCustomerCode([FromBody]GetPrintCustomerCode getPrintCustomerCode)
		{
			try
			{
				// The whole request model is passed through, and the service's boolean is returned
				// as the SUCCESS payload.
				bool response = await _UserService.GetPrintCustomerCode(getPrintCustomerCode).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		[CustomAuthorizationFilter]
		[HttpPost]
		[Route("GetFormRight")]
		public async Task<HttpResponseMessage> GetFormRight([FromBody]GetFormRight getFormRight)
		{
			try
			{
				// Filter-guarded. Returns the service's boolean for the requested form right as
				// SUCCESS, whatever its value.
				bool response = await _UserService.GetFormRight(getFormRight).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		[HttpPost]
		[Route("GetFormAllRight")]
		public async Task<HttpResponseMessage> GetFormAllRight([FromBody]GetFormRight getFormRight)
		{
			try
			{
				// Same request model as GetFormRight, but returns a DataTable directly without the
				// serialize-and-parse step.
				DataTable response = await _UserService.GetFormAllRight(getFormRight).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}
		[CustomAuthorizationFilter]
		[HttpPost]
		[Route("GetUserName")]
		public async Task<HttpResponseMessage> GetUserName([FromBody]GetFormRight getFormRight)
		{
			try
			{
				// Filter-guarded. The service result goes through the serialize-and-parse step
				// before it is wrapped.
				var response = await _UserService.GetUserName(getFormRight).ConfigureAwait(false);
				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, JsonConvert.DeserializeObject(jsonResponse));
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		#region AuthenticateToken
		/// <summary>
		/// Login path for clients that RSA-encrypt both username and password. It decrypts them,
		/// checks the hash with the service, then issues a JWT and a stored refresh token.
		/// </summary>
		[HttpPost]
		[Route("GetToken")]
		public async Task<HttpResponseMessage> GetToken([FromBody]AuthorizedUser authorizeduser)
		{
			try
			{
				RsaHelper rsa = new RsaHelper();
				// Both fields are replaced in place with their decrypted text, so the hashing and
				// lookup below work on plain values.
				authorizeduser.Password = rsa.Decrypt(authorizeduser.Password);
				authorizeduser.Username = rsa.Decrypt(authorizeduser.Username);

				//Encrypt Request Password
				String MD5EncryptPass = EncryptionDecryptionHelper.MD5HashData(authorizeduser.Password);
				AuthorizedUser userDetails = await _UserService.AuthenticateUser(authorizeduser.EntityId, authorizeduser.Username, MD5EncryptPass, authorizeduser.UserType).ConfigureAwait(false);
				if (userDetails != null)
				{

					// A fresh GUID becomes both the stored refresh token and the JWT's Jti claim,
					// which links the stored record to the token.
					userDetails.RefreshToken = Guid.NewGuid();
					// The login-type claim comes from the request's UserType, while the last
					// argument uses the UserType from the service result, so the two values can
					// differ.
					userDetails.Token = GenerateToken(userDetails.UserId, userDetails.Username, userDetails.EntityId, authorizeduser.UserType, userDetails.MenuId, userDetails.CustomerName, userDetails.RefreshToken, userDetails.UserType);
					userDetails.isFromWeb = authorizeduser.isFromWeb;
					// isFromWeb is copied from the request first so the refresh record stores it.
					// The insert is awaited, so the record exists before the token reaches the
					// client.
					await InsertRefreshToken(userDetails);

					return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, userDetails);
				}
				else
				{
					return GetHttpResponse(Common.Models.Response.ResponseStatus.INVALID_DATA, "Invalid UserName or Password");
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		/// <summary>
		/// Variant for API clients. Credentials arrive in plain text with no RSA step, the entity
		/// can be given as a company code instead of an id, and the token's login-type claim is
		/// fixed to "Company".
		/// </summary>
		[HttpPost]
		[Route("GetTokenAPI")]
		public async Task<HttpResponseMessage> GetTokenAPI([FromBody]AuthorizedUser authorizeduser)
		{
			try
			{
				RsaHelper rsa = new RsaHelper();

				authorizeduser.Password = authorizeduser.Password;
				authorizeduser.Username = authorizeduser.Username;

				//Encrypt Request Password
				String MD5EncryptPass = EncryptionDecryptionHelper.MD5HashData(authorizeduser.Password);

				#region API Call  to get entityid from companycode
				Int32 entityId = authorizeduser.EntityId;
				// An EntityId of 0 triggers a lookup by CompanyCode, and the first row's EntityId
				// is used. If nothing is found, entityId stays 0 and authentication still runs
				// with it. Convert.ToInt16 limits the value to -32768..32767; a larger id throws
				// OverflowException.
				if (entityId == 0)
				{
					UserRequestContext objusrMstReq = new UserRequestContext();
					objusrMstReq.CompanyCode = authorizeduser.CompanyCode;
					DataTable dtCompDtl = await _UserDataProvider.GetCompanyDetailByCompanyCode(objusrMstReq);
					if (dtCompDtl != null && dtCompDtl.Rows != null && dtCompDtl.Rows.Count > 0)
					{
						entityId = Convert.ToInt16(dtCompDtl.Rows[0]["EntityId"]);
						authorizeduser.EntityId = entityId;
					}
				}
				#endregion

				authorizeduser.UserType = "Company";
				// The service gets an empty string as user type. The "Company" value set just
				// above only feeds the token's login-type claim.
				AuthorizedUser userDetails = await _UserService.AuthenticateUser(entityId, authorizeduser.Username, MD5EncryptPass, "").ConfigureAwait(false);
				if (userDetails != null)
				{
					userDetails.RefreshToken = Guid.NewGuid();
					userDetails.CompanyCode = authorizeduser.CompanyCode;
					userDetails.Token = GenerateToken(userDetails.UserId, userDetails.Username, userDetails.EntityId, authorizeduser.UserType, userDetails.MenuId, userDetails.CustomerName, userDetails.RefreshToken, userDetails.UserType);
					// isFromWeb is set to 0 whatever the request says, before the refresh record
					// is stored.
					userDetails.isFromWeb = 0;
					await InsertRefreshToken(userDetails);

					return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, userDetails);
				}
				else
				{
					return GetHttpResponse(Common.Models.Response.ResponseStatus.INVALID_DATA, "Invalid UserName or Password");
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		/// <summary>
		/// Issues a new JWT from an old one plus its refresh token. The old token is only parsed,
		/// so an expired one still yields its claims. A new token is built only when
		/// VerifyRefreshToken finds a stored record. It reuses the same refresh GUID and copies
		/// entity id, login type, menu id, customer name and user type from the old claims. There
		/// is no try/catch, so errors propagate directly.
		/// </summary>
		[HttpPost]
		[Route("RefreshToken")]
		public async Task<HttpResponseMessage> RefreshToken([FromBody]RefreshTokenRequest model)
		{
			// A null model throws a NullReferenceException here, while empty or missing strings
			// return INVALID_DATA.
			if (string.IsNullOrEmpty(model.Token) || string.IsNullOrEmpty(model.RefreshToken))
				return GetHttpResponse(Common.Models.Response.ResponseStatus.INVALID_DATA, "both authToken and refreshToken required");

			var token = FetchToken(model.Token);
			// FirstOrDefault leaves username null if the token has no "name" claim. Its Value is
			// read only later, once a refresh record is found.
			var username = token.Claims.FirstOrDefault(a => a.Type == "name");

			//try to get stored refreshToken associated with the current user
			var refreshTokenDetail = await _UserService.VerifyRefreshToken(model).ConfigureAwait(false);

			//if refresh token doesn't exist or expired, return unauthorized
			if (refreshTokenDetail != null)
			{
				// The new AuthorizedUser carries only the refresh GUID, the user id and the new
				// token. isFromWeb keeps its default, and that default is what InsertRefreshToken
				// stores.
				AuthorizedUser userDetails = new AuthorizedUser();

				userDetails.RefreshToken = refreshTokenDetail.RefreshToken;
				userDetails.UserId = refreshTokenDetail.UserId;
				// ClaimOf uses First, so a missing claim throws InvalidOperationException, and
				// FamilyName and Acr must parse as Int32. The mapping mirrors GenerateToken:
				// FamilyName is the entity id, Typ the login type, Acr the menu id, GivenName the
				// customer name and Nonce the user type.
				string ClaimOf(string type) => token.Claims.First(a => a.Type == type).Value;
				userDetails.Token = GenerateToken(userDetails.UserId, username.Value, Convert.ToInt32(ClaimOf(JwtRegisteredClaimNames.FamilyName)), ClaimOf(JwtRegisteredClaimNames.Typ), Convert.ToInt32(ClaimOf(JwtRegisteredClaimNames.Acr)), ClaimOf(JwtRegisteredClaimNames.GivenName), userDetails.RefreshToken, ClaimOf(JwtRegisteredClaimNames.Nonce));

				//no need to generate new refresh token, since we will have one associated with this user
				await InsertRefreshToken(userDetails);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, userDetails);
			}

			// Reached when VerifyRefreshToken returns null.
			return GetHttpResponse(Common.Models.Response.ResponseStatus.INVALID_DATA, "unauthorized");

		}

		/// <summary>
		/// Reports whether whatever authentication ran earlier in the pipeline authenticated the
		/// current principal. It has no CustomAuthorizationFilter and returns a bare bool instead
		/// of a GetHttpResponse envelope.
		/// </summary>
		[Route("validateToken")]
		[HttpPost]
		public bool validateToken()
		{
			if (User.Identity.IsAuthenticated)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Persists a refresh record for the user's current JWT. Creation time is local now and
		/// expiry is one day later, while GenerateToken gives the JWT itself 23 hours. For example,
		/// a token issued at 10:00 expires at 09:00 the next day, and its record expires at 10:00.
		/// IpAddress is stored as an empty string.
		/// </summary>
		private async Task InsertRefreshToken(AuthorizedUser user)
		{
			//Database Operation
			var refreshTokenModel = new InsertRefreshToken
			{
				RefreshToken = user.RefreshToken,
				Token = user.Token,
				UserId = user.UserId,
				CreatedDate = DateTime.Now,
				ExpirationDate = DateTime.Now.AddDays(1),
				IpAddress = "",
				isFromWeb = user.isFromWeb
			};
			await _UserService.InsertRefreshToken(refreshTokenModel).ConfigureAwait(false);

		}

		/// <summary>
		/// Builds and serializes an HMAC-SHA256 signed JWT, with the same issuer and audience and
		/// an expiry of local now plus 23 hours. Claims pack the user's context into registered
		/// names: Jti is the refresh GUID, NameId the user id, a custom "name" claim the username,
		/// FamilyName the entity id, Typ the login type, Acr the menu id, GivenName the customer
		/// name and Nonce the user type. RefreshToken relies on this exact mapping, so a change
		/// here must be matched there.
		/// </summary>
		private String GenerateToken(int userId, String username, int entityId, string LoginType, int MenuId, String CustomerName, Guid RefreshToken, string UserType)
		{
			// The key is the UTF-8 bytes of this app setting. If the setting is missing,
			// ThisSecret is null and GetBytes throws ArgumentNullException.
			String ThisSecret = System.Configuration.ConfigurationManager.AppSettings["JwtSigningKey"];
			String ThisIssuer = "http://localhost:45589/";
			SymmetricSecurityKey securityKey = new SymmetricSecurityKey(System.Text.Encoding.UTF8.GetBytes(ThisSecret));
			SigningCredentials signingCredentials = new SigningCredentials(securityKey, SecurityAlgorithms.HmacSha256);
			// Create the JWT security token and encode it.
			List<Claim> claimList = new List<Claim>();
			claimList.Add(new Claim(JwtRegisteredClaimNames.Jti, RefreshToken.ToString()));
			claimList.Add(new Claim(JwtRegisteredClaimNames.NameId, userId.ToString()));
			claimList.Add(new Claim("name", username));
			claimList.Add(new Claim(JwtRegisteredClaimNames.FamilyName, entityId.ToString()));
			// LoginType, CustomerName and UserType are dereferenced with ToString, so a null value
			// throws NullReferenceException. username must be non-null too, because Claim rejects
			// a null value.
			claimList.Add(new Claim(JwtRegisteredClaimNames.Typ, LoginType.ToString()));
			claimList.Add(new Claim(JwtRegisteredClaimNames.Acr, MenuId.ToString()));
			claimList.Add(new Claim(JwtRegisteredClaimNames.GivenName, CustomerName.ToString()));
			claimList.Add(new Claim(JwtRegisteredClaimNames.Nonce, UserType.ToString()));

			JwtSecurityToken jwtSecurityToken = new JwtSecurityToken(
				issuer: ThisIssuer,
				audience: ThisIssuer,
				claims: claimList,
				notBefore: null,
				expires: (System.DateTime.Now).AddHours(23),
				signingCredentials: signingCredentials
			);

			JwtSecurityTokenHandler jwtSecurityTokenHandler = new JwtSecurityTokenHandler();
			String token = jwtSecurityTokenHandler.WriteToken(jwtSecurityToken);
			return token;

		}

		/// <summary>
		/// ReadJwtToken only decodes the compact JWT and checks neither signature, issuer nor
		/// lifetime, which lets RefreshToken read claims from an expired token. Malformed input
		/// throws.
		/// </summary>
		private JwtSecurityToken FetchToken(String expiredToken)
		{
			JwtSecurityTokenHandler jwtSecurityTokenHandler = new JwtSecurityTokenHandler();

			return jwtSecurityTokenHandler.ReadJwtToken(expiredToken);

		}
		#endregion

		#region "WebAppRoute"

		[CustomAuthorizationFilter]
		[HttpPost]
		[Route("GetWebAppChildMenu")]
		public async Task<HttpResponseMessage> GetWebAppChildMenu([FromBody]GetWebAppChildMenu getWebAppChildMenu)
		{
			try
			{
				// Filter-guarded. Passes the request model through and returns the child-menu list
				// as SUCCESS.
				IEnumerable<SetWebAppChildMenu> response = await _UserService.GetWebAppChildMenu(getWebAppChildMenu).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		[CustomAuthorizationFilter]
		[HttpPost]
		[Route("LogOutRefreshToken")]
		public async Task<HttpResponseMessage> LogOutRefreshToken([FromBody]UserRequestContext obj)
		{
			try
			{
				// Filter-guarded. Passes the whole request context to the service and returns its
				// result unchanged.
				var response = await _UserService.LogOutRefreshToken(obj).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		[CustomAuthorizationFilter]
		[HttpPost]
		[Route("ForceLogoutList")]
		public async Task<HttpResponseMessage> ForceLogoutList([FromBody]UserReq obj)
		{
			try
			{
				// Filter-guarded. Queries by the RefreshToken value from the body and returns the
				// result through the serialize-and-parse step.
				var response = await _UserService.ForceLogoutList(obj.RefreshToken).ConfigureAwait(false);
				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, JsonConvert.DeserializeObject(jsonResponse));
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		#endregion

		#region "Window Service"

		[HttpGet]
		[Route("GetCurrentVersion")]
		public async Task<HttpResponseMessage> GetCurrentVersion()
		{
			try
			{
				// Takes no input; the result goes through the serialize-and-parse step so it is
				// returned as JSON objects.
				var response = await _UserService.GetCurrentVersion().ConfigureAwait(false);
				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, JsonConvert.DeserializeObject(jsonResponse));
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		#endregion

		#region ADMIN MODULE
		[CustomAuthorizationFilter]
		[HttpPost]
		[Route("AdminPasswordCheck")]
		public async Task<HttpResponseMessage> AdminPasswordCheck([FromBody]UserRequestContext obj)
		{
			try
			{
				// Filter-guarded. Passes the whole request context to the service and returns its
				// result unchanged as SUCCESS.
				var response = await _UserService.AdminPasswordCheck(obj).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}
		#endregion

		[HttpGet]
		[Route("GetLicenseDetail")]
		public async Task<HttpResponseMessage> GetLicenseDetail()
		{
			try
			{
				// Takes no input; the result is serialized and parsed back before wrapping, like
				// GetCurrentVersion.
				var response = await _UserService.GetLicenseDetail().ConfigureAwait(false);

				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, JsonConvert.DeserializeObject(jsonResponse));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#region MASTER
		/// <summary>
		/// The route drops the method's Async suffix, so clients call Fetch_UserType, and the
		/// result goes through the serialize-and-parse step.
		/// </summary>
		[HttpPost]
		[Route("Fetch_UserType")]
		public async Task<HttpResponseMessage> Fetch_UserTypeAsync([FromBody]UserRequestContext obj)
		{
			try
			{
				var response = await _UserService.Fetch_UserTypeAsync(obj).ConfigureAwait(false);

				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, JsonConvert.DeserializeObject(jsonResponse));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		[HttpPost]
		[Route("FetchOnlyActiveEmployeeName")]
		public async Task<HttpResponseMessage> FetchOnlyActiveEmployeeNameAsync([FromBody]UserRequestContext obj)
		{
			try
			{
				// Passes the whole request context through; the result is serialized and parsed
				// back before wrapping.
				var response = await _UserService.FetchOnlyActiveEmployeeNameAsync(obj).ConfigureAwait(false);

				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, JsonConvert.DeserializeObject(jsonResponse));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		[HttpGet]
		[Route("FetchDashboard")]
		public async Task<HttpResponseMessage> FetchDashboardAsync()
		{
			try
			{
				// Takes no input; the result is serialized and parsed back before wrapping.
				var response = await _UserService.FetchDashboardAsync().ConfigureAwait(false);

				string jsonResponse = SerializeToJsonDefaultHeaderName(response);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, JsonConvert.DeserializeObject(jsonResponse));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#region Save 

		[HttpPost]
		[Route("Update_UserType_Master")]
		public async Task<HttpResponseMessage> Update_UserType_MasterAsync([FromBody]UserRequestContext obj)
		{
			try
			{
				// Save and duplicate-check actions return the service result as SUCCESS without
				// inspecting it, so the client must read the payload to tell success from failure.
				var response = await _UserService.Update_UserType_MasterAsync(obj).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

        #endregion

        #region Delete 
        [HttpPost]
		[Route("StateCheckDuplication")]
		public async Task<HttpResponseMessage> StateCheckDuplicationAsync([FromBody]UserRequestContext obj)
		{
			try
			{
				// Returns the service's duplicate-check result unchanged; the request context
				// decides what is checked.
				var response = await _UserService.StateCheckDuplicationAsync(obj).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		[HttpPost]
		[Route("CheckDuplication")]
		public async Task<HttpResponseMessage> CheckDuplicationAsync([FromBody]UserRequestContext obj)
		{
			try
			{
				// Same pattern as StateCheckDuplication, with its own service method.
				var response = await _UserService.CheckDuplicationAsync(obj).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}
		#endregion

		#endregion

		#region USERTYPE MASTER

		[HttpPost]
		[Route("Insert_UserType_Master")]
		public async Task<HttpResponseMessage> Insert_UserType_MasterAsync([FromBody]UserRequestContext obj)
		{
			try
			{
				// Returns the service's insert result unchanged as SUCCESS.
				var response = await _UserService.Insert_UserType_MasterAsync(obj).ConfigureAwait(false);
				return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
			}
			catch (Exception ex)
			{
				throw ex;
			}

        }
        #endregion

        #region USERTYPE MASTER

        [HttpPost]
        [Route("Insert_User_Master")]
        public async Task<HttpResponseMessage> Insert_User_MasterAsync([FromBody]UserRequestContext obj)
        {
            try
            {
                // Takes the same UserRequestContext model as Insert_UserType_Master but calls a
                // separate service method.
                var response = await _UserService.Insert_User_MasterAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        #endregion
        #region USERTYPE MASTER

        /// <summary>
        /// A POST route named DeleteUser with a body. It does not clash with the DELETE route
        /// DeleteUser/{id}, because the verb differs and this template has no id segment.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("DeleteUser")]
        public async Task<HttpResponseMessage> DeleteUserAsync([FromBody]UserRequestContext obj)
        {
            try
            {
                var response = await _UserService.DeleteUserAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        #endregion

        #region ACCESS Page Menu

        [HttpPost]
        [Route("Insert_Access_Page_Menu")]
        public async Task<HttpResponseMessage> Insert_Access_Page_MenuAsync([FromBody]AccessMenuRequestContext obj)
        {
            try
            {
                // This is the only action here that takes an AccessMenuRequestContext. The service
                // result is returned unchanged as SUCCESS.
                var response = await _UserService.Insert_Access_Page_MenuAsync(obj).ConfigureAwait(false);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.SUCCESS, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        #endregion
    }
}

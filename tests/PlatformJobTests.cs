/*
 * Integration tests that drive the running API over HTTP through the shared ApiFixture: token
 * sign-in, refusal of calls without a token, the user, user type, access right, login history and
 * employee jobs, tenant selection and the exception filter's answer. Each test makes its own names
 * through Unique so that rows left by earlier runs or other tests cannot match its filters, and it
 * reads results back through the same routes that wrote them. Most calls go through _Api.Post,
 * _Api.Get or _Api.Call and read the JSON envelope's isSuccess, status, message and responseModel
 * fields. Calls that must reach the server with no token, or with a header of the test's own, go
 * straight through _Api.Client. WebFolder points at the API project's folder for the tests that
 * put files there or read files from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace synoNor.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection share one ApiFixture and run one after another, which the
    /// login history test relies on when it expects the last history id to be its own.
    /// </summary>
    [Collection("api")]
    public class PlatformJobTests
    {
        /// <summary>
        /// Goes four directories up from the test binaries' folder and then into synoNor.API, so
        /// the build output must keep that depth for the key file and licence tests to find the
        /// API's files.
        /// </summary>
        private static readonly string WebFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "synoNor.API"));
        /// <summary>
        /// Shared with every other class in the collection; tests only read its client and helpers
        /// and keep no state of their own between facts.
        /// </summary>
        private readonly ApiFixture _Api;

        public PlatformJobTests(ApiFixture api)
        {
            _Api = api;
        }

        [Fact]
        public async Task SignInWithTheRightPasswordAnswersABearerToken()
        {
            // The third argument is sent as the entity to sign in against; entity 1 is the one the
            // admin test account belongs to throughout these tests.
            var response = await _Api.RequestToken("admin", "admin", "1");
            var body = JObject.Parse(await response.Content.ReadAsStringAsync());

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("bearer", body["token_type"].ToString());
            Assert.False(string.IsNullOrEmpty(body["access_token"].ToString()));
        }

        [Fact]
        public async Task SignInWithAWrongPasswordIsRefused()
        {
            // A wrong password must give the OAuth error shape, a 400 with error set to
            // invalid_grant, rather than a 401 or a success envelope.
            var response = await _Api.RequestToken("admin", "not-the-password", "1");
            var body = JObject.Parse(await response.Content.ReadAsStringAsync());

            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Equal("invalid_grant", body["error"].ToString());
        }

        [Fact]
        public async Task ControllerRefusesACallWithoutAToken()
        {
            // _Api.Client is used here instead of the helpers so that the request carries no
            // Authorization header.
            var response = await _Api.Client.GetAsync("api/v1/Users/GetUser/1");
            // An id that should not exist still has to be refused with 401 before the controller
            // looks anything up.
            var deleted = await _Api.Client.DeleteAsync("api/v1/Users/DeleteUser/" + int.MaxValue);
            var reason = await _Api.Client.PostAsync("api/v1/Planning/InsertPlanningReason", new StringContent("{\"Reason\":\"no token\",\"EntityId\":1}", Encoding.UTF8, "application/json"));
            // The raw query route must be guarded too, since it runs whatever CommandText it is
            // given.
            var query = await _Api.Client.PostAsync("api/v1/Bi/GetViewData", new StringContent("{\"CommandText\":\"SELECT 1\"}", Encoding.UTF8, "application/json"));

            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, deleted.StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, reason.StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, query.StatusCode);
        }

        [Fact]
        public async Task UsersJobCreatesListsUpdatesAndDeletesUsersAndAnUpdateKeepsTheCreator()
        {
            // The suffixes a and b below make two users under one unique prefix, so the later
            // StartsWith filter matches exactly these two.
            string name = Unique("tester");
            var createdOn = new DateTime(2024, 1, 2, 3, 4, 5);

            // CreatedBy and CreatedOn are sent explicitly so that the update further down can show
            // that it leaves them alone.
            foreach (string suffix in new[] { "a", "b" })
                Assert.True((bool)(await _Api.Post("Users/CreateUser", new { UserName = name + suffix, Password = "secret", UserType = 1, CreatedBy = 7, CreatedOn = createdOn }))["isSuccess"]);
            // GetAllUsers answers every user in the table, so the list is cut down to this test's
            // prefix before it is counted.
            var users = (await _Api.Get("Users/GetAllUsers"))["responseModel"].Where(u => u["userName"].ToString().StartsWith(name)).ToList();
            Assert.Equal(2, users.Count);
            var user = users.Single(u => u["userName"].ToString() == name + "a");

            // The update sends ModifiedBy and a new password but no creator fields; the asserts
            // below expect createdBy to stay 7 and createdOn to stay the value sent at creation.
            var updated = await _Api.Call(HttpMethod.Put, "api/v1/Users/UpdateUser", new { UserId = (int)user["userId"], UserName = name + "c", Password = "other", UserType = 1, ModifiedBy = 9, ModifiedOn = DateTime.Now });
            Assert.True((bool)updated["isSuccess"]);
            var fetched = (await _Api.Get("Users/GetUser/" + user["userId"]))["responseModel"];
            Assert.Equal(name + "c", fetched["userName"].ToString());
            Assert.Equal(9, (int)fetched["modifiedBy"]);
            Assert.Equal(7, (int)fetched["createdBy"]);
            Assert.Equal(createdOn, (DateTime)fetched["createdOn"]);

            Assert.True((bool)(await _Api.Call(HttpMethod.Delete, "api/v1/Users/DeleteUser/" + user["userId"]))["isSuccess"]);
            // Deletion is soft: GetUser still answers the row, now with isDeleted set.
            Assert.True((bool)(await _Api.Get("Users/GetUser/" + user["userId"]))["responseModel"]["isDeleted"]);
            // An update of an id that is not there answers status FAILURE rather than throwing or
            // reporting success.
            Assert.Equal("FAILURE", (await _Api.Call(HttpMethod.Put, "api/v1/Users/UpdateUser", new { UserId = int.MaxValue, UserName = name }))["status"].ToString());
            // A negative id is rejected up front with its own message.
            Assert.Equal("Invalid user id", (await _Api.Call(HttpMethod.Delete, "api/v1/Users/DeleteUser/-1"))["message"].ToString());
        }

        [Fact]
        public async Task MenusJobWarnsWithoutAUserType()
        {
            // The body leaves out UserType, which the job checks before it looks up any menus.
            var menus = await _Api.Post("Menus/GetMenus", new { UserId = 1 });

            Assert.False((bool)menus["isSuccess"]);
            Assert.Equal("User type is required", menus["message"].ToString());
        }

        [Fact]
        public async Task TenantHeaderSignsInAgainstTheTenantsDatabaseAndRefusesAnUnknownTenant()
        {
            // The token request is built by hand so that the X-Tenant-Id header can be added; the
            // form fields are the same ones RequestToken sends.
            var known = new HttpRequestMessage(HttpMethod.Post, "api/v1/token") { Content = new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("grant_type", "password"), new KeyValuePair<string, string>("username", "admin"), new KeyValuePair<string, string>("password", "admin"), new KeyValuePair<string, string>("entity_id", "1") }) };
            known.Headers.Add("X-Tenant-Id", "synonor");
            // This request carries no token, yet the test expects 400 rather than 401, so the
            // tenant is resolved and refused before authorization turns the call away.
            var unknown = new HttpRequestMessage(HttpMethod.Get, "api/v1/Users/GetAllUsers");
            unknown.Headers.Add("X-Tenant-Id", "no-such-tenant");

            Assert.Equal(HttpStatusCode.OK, (await _Api.Client.SendAsync(known)).StatusCode);
            var refused = await _Api.Client.SendAsync(unknown);
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
            Assert.Contains("subdomain is invalid", await refused.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task AFailingActionAnswersTheExceptionFiltersError()
        {
            // Password is left out, and the test expects the action to throw so that the exception
            // filter's envelope comes back instead of a normal answer.
            var answer = await _Api.Post("Users/AuthenticateUser", new { Username = "admin", EntityId = 1 });

            Assert.True((bool)answer["isExceptionOccured"]);
            Assert.Equal("ServerError", answer["status"].ToString());
        }

        /// <summary>
        /// Adds a user through the user master screen's save (entity 1, user type Admin) and answers its id.
        /// </summary>
        private async Task<int> AddUser(string name, string password)
        {
            // PlantId goes as a string, and a UserId of 0 means a new row; responseModel then
            // holds the new user's id, which the cast on the next line needs to be an integer.
            var saved = await _Api.Post("Users/Insert_User_Master", new { UserId = 0, UserName = name, Password = password, UserTypeId = 1, EntityId = 1, PlantId = "1", CreatedBy = 1 });
            return (int)saved["responseModel"];
        }

        /// <summary>
        /// Appends the fixture's unique token to a readable prefix, so names stay recognisable in
        /// the database and cannot collide across runs.
        /// </summary>
        private static string Unique(string prefix) => prefix + ApiFixture.Unique();

        [Fact]
        public async Task PasswordChangeSignsInWithTheNewPasswordAndLoginHistoryRecordsTheLogout()
        {
            string name = Unique("pw");
            // Both passwords are unique, so only this user's row can match them in the entity-wide
            // admin password check further down.
            string password = Unique("old"), newPassword = Unique("new");
            int userId = await AddUser(name, password);

            Assert.Equal(name, (await _Api.Post("Users/VerifyPassword", new { UserId = userId, Password = password }))["responseModel"]["username"].ToString());
            Assert.Equal("Password Not Matched", (await _Api.Post("Users/VerifyPassword", new { UserId = userId, Password = newPassword }))["message"].ToString());
            Assert.Equal("Password Changed Successfully", (await _Api.Post("Users/ChangePassword", new { UserId = userId, Password = newPassword }))["message"].ToString());
            // After the change the old password must fail at the token endpoint too, not only in
            // VerifyPassword.
            Assert.Equal(HttpStatusCode.BadRequest, (await _Api.RequestToken(name, password, "1")).StatusCode);
            Assert.Equal(HttpStatusCode.OK, (await _Api.RequestToken(name, newPassword, "1")).StatusCode);
            // AuthenticateUser answers the user's row joined with the customer of entity 1.
            var signedIn = (await _Api.Post("Users/AuthenticateUser", new { Username = name, Password = newPassword, EntityId = 1 }))["responseModel"];
            Assert.Equal(userId, (int)signedIn["userId"]);
            Assert.Equal("synoNor Foundry", signedIn["customerName"].ToString());
            Assert.Equal("Invalid UserName or Password", (await _Api.Post("Users/AuthenticateUser", new { Username = name, Password = password, EntityId = 1 }))["message"].ToString());
            // AdminPasswordCheck answers 1 here because AddUser saves with user type 1 in entity
            // 1, and this user's new password is unique; the old password then answers 0.
            Assert.Equal(1, (int)(await _Api.Post("Users/AdminPasswordCheck", new { EntityId = 1, Password = newPassword }))["responseModel"]);
            Assert.Equal(0, (int)(await _Api.Post("Users/AdminPasswordCheck", new { EntityId = 1, Password = password }))["responseModel"]);
            // A password with non-ASCII letters has to survive saving and verifying, so the byte
            // encoding on both sides must match.
            int accentedId = await AddUser(Unique("pw"), "pässwört");
            Assert.False(string.IsNullOrEmpty((await _Api.Post("Users/VerifyPassword", new { UserId = accentedId, Password = "pässwört" }))["responseModel"]["username"].ToString()));

            // InsertUserLoginHistory answers the new history row's id.
            int historyId = (int)(await _Api.Post("Users/InsertUserLoginHistory", new { UserId = userId, EntityId = 1, MACAddress = "00-11-22-33-44-55", MachineName = name }))["responseModel"];
            // The last id equals this one only while no other login history is written in between,
            // which the shared collection's one-at-a-time order provides.
            Assert.Equal(historyId, (int)(await _Api.Get("Users/GetLastIdFromLoginHistory"))["responseModel"]);
            Assert.Equal(1, (int)(await _Api.Post("Users/UserExistOrNot", new { UserLoginHistoryId = historyId }))["responseModel"]);
            // Updating the history row records the logout, after which UserExistOrNot answers 0
            // for it.
            await _Api.Post("Users/UpdateUserLoginHistory", new { UserLoginHistoryId = historyId });
            Assert.Equal(0, (int)(await _Api.Post("Users/UserExistOrNot", new { UserLoginHistoryId = historyId }))["responseModel"]);
            // The logout above was a normal one, so the auto-logout flag stays 0.
            Assert.Equal(0, (int)(await _Api.Post("Users/GetIsUserAutoLogout", new { UserLoginHistoryId = historyId }))["responseModel"]);
        }

        [Fact]
        public async Task UserMasterScreenAddsChangesChecksAndDeletesUsers()
        {
            // Three unique names: two users to add and a new name for the first one.
            string first = Unique("um"), second = Unique("um"), renamed = Unique("um");
            int firstId = await AddUser(first, "first-pass");
            int secondId = await AddUser(second, "second-pass");
            var listed = (await _Api.Post("Users/GetUsers", new { EntityId = 1 }))["responseModel"];
            // User type id 1 is listed by name as Admin.
            Assert.Equal("Admin", listed.Single(u => (int)u["userId"] == firstId)["userType"].ToString());
            Assert.Equal(second, listed.Single(u => (int)u["userId"] == secondId)["userName"].ToString());

            // With UserId 0 the check asks whether any user already has the name, so the existing
            // first user makes it true.
            Assert.True((bool)(await _Api.Post("Users/CheckDuplication", new { UserId = 0, UserName = first }))["responseModel"]);
            // Passing the owner's own id excludes that row, so a user keeping its name is not
            // reported as a duplicate.
            Assert.False((bool)(await _Api.Post("Users/CheckDuplication", new { UserId = firstId, UserName = first }))["responseModel"]);

            // A change with no password keeps the stored one.
            var changed = await _Api.Post("Users/Insert_User_Master", new { UserId = firstId, UserName = renamed, Password = "", UserTypeId = 1, EntityId = 1, PlantId = "1", CreatedBy = 1 });
            Assert.Equal(firstId, (int)changed["responseModel"]);
            // The renamed user still signs in with the password it was created with, which proves
            // the empty password in the change was ignored.
            Assert.Equal(HttpStatusCode.OK, (await _Api.RequestToken(renamed, "first-pass", "1")).StatusCode);

            // The delete sends CreatedBy, and its answer is not checked; the effect is verified
            // through the list and the duplicate check below.
            await _Api.Post("Users/DeleteUser", new { UserId = secondId, CreatedBy = 1 });
            listed = (await _Api.Post("Users/GetUsers", new { EntityId = 1 }))["responseModel"];
            Assert.Contains(listed, u => u["userName"].ToString() == renamed);
            Assert.DoesNotContain(listed, u => (int)u["userId"] == secondId);
            // A deleted user's name no longer counts as taken.
            Assert.False((bool)(await _Api.Post("Users/CheckDuplication", new { UserId = 0, UserName = second }))["responseModel"]);
        }

        [Fact]
        public async Task UserTypesAreAddedListedAndRenamed()
        {
            string first = Unique("type"), second = Unique("type"), renamed = Unique("type");
            // Insert answers the new user type's id; this one has a menu XML so that it can be
            // read back after the rename.
            int firstId = (int)(await _Api.Post("Users/Insert_UserType_Master", new { UserType = first, DashboardId = 0, MenuXml = "<Menus />" }))["responseModel"];
            // The second type is saved with no MenuXml at all.
            int secondId = (int)(await _Api.Post("Users/Insert_UserType_Master", new { UserType = second, DashboardId = 0 }))["responseModel"];

            // UserTypeId 0 asks for all types; a real id asks for that one only.
            var all = (await _Api.Post("Users/Fetch_UserType", new { UserTypeId = 0 }))["responseModel"];
            // These routes answer the keys in PascalCase, and JToken indexers are case-sensitive,
            // so the casing here must stay as the API sends it.
            Assert.Equal(second, all.Single(t => (int)t["UserTypeId"] == secondId)["UserType"].ToString());
            // The update answers the number of rows changed, 1 for an existing type.
            Assert.Equal(1, (int)(await _Api.Post("Users/Update_UserType_Master", new { UserTypeId = firstId, UserType = renamed, DashboardId = 0, MenuXml = "<Menus />" }))["responseModel"]);
            var one = (await _Api.Post("Users/Fetch_UserType", new { UserTypeId = firstId }))["responseModel"].Single();
            Assert.Equal(renamed, one["UserType"].ToString());
            Assert.Equal("<Menus />", one["MenuXml"].ToString());
        }

        [Fact]
        public async Task AccessRightsDecideTheMenusFormsAndRightsAUserHas()
        {
            // The user is added with type 1 and no rights yet; the loop below gives it rights on
            // menus 1 and 2 only.
            int userId = await AddUser(Unique("acc"), "pass");
            // Menu 1 gets the edit right and menu 2 does not; both get view and add.
            foreach (int menuId in new[] { 1, 2 })
                await _Api.Post("Users/Insert_Access_Page_Menu", new { UserId = userId, MenuId = menuId, CanView = true, CanAdd = true, CanEdit = menuId == 1, CanDelete = false, CanPrint = false });

            // Only one top menu is answered for the two rights saved.
            Assert.Equal("Masters", (await _Api.Post("Menus/GetMenus", new { UserId = userId, UserType = "Admin" }))["responseModel"].Single()["name"].ToString());
            Assert.Equal("CompanyMaster", (await _Api.Post("Menus/GetSubMenus", new { MenuId = 1, UserId = userId, UserType = "Admin" }))["responseModel"].Single()["name"].ToString());
            Assert.Empty((await _Api.Post("Menus/GetWebMenus", new { UserId = userId, UserType = "Admin" }))["responseModel"]);
            // Add is allowed on the CompanyMaster form.
            Assert.True((bool)(await _Api.Post("Users/GetFormRight", new { type = "Add", formName = "CompanyMaster", userType = "Admin", userId }))["responseModel"]);
            // Edit is refused although menu 1 has it, so the form's right follows menu 2's row,
            // where CanEdit is false.
            Assert.False((bool)(await _Api.Post("Users/GetFormRight", new { type = "Edit", formName = "CompanyMaster", userType = "Admin", userId }))["responseModel"]);
            // Fetch_Access_Menu also lists menus the user has no saved rights for, with zero
            // flags, as the check on menu 3 shows.
            var rights = (await _Api.Post("Users/Fetch_Access_Menu", new { UserId = userId }))["responseModel"];
            Assert.Equal(1, (int)rights.Single(r => (int)r["MenuId"] == 1)["CanEdit"]);
            // Menu 3 was never given any right, so its view flag comes back as 0.
            Assert.Equal(0, (int)rights.Single(r => (int)r["MenuId"] == 3)["CanView"]);

            // Taking the view right away hides the page.
            await _Api.Post("Users/Insert_Access_Page_Menu", new { UserId = userId, MenuId = 2, CanView = false });
            // Saving menu 2 again with CanView false replaces its rights, so the page drops out of
            // the sub menus and its add right goes with it.
            Assert.Empty((await _Api.Post("Menus/GetSubMenus", new { MenuId = 1, UserId = userId, UserType = "Admin" }))["responseModel"]);
            Assert.False((bool)(await _Api.Post("Users/GetFormRight", new { type = "Add", formName = "CompanyMaster", userType = "Admin", userId }))["responseModel"]);
        }

        [Fact]
        public async Task ApiTokensAreAcceptedByControllersRefreshedAndLoggedOut()
        {
            // The RSA key file the API keeps under App_Data, whose public part the client needs to
            // encrypt credentials for GetToken.
            string keyFile = Path.Combine(WebFolder, "App_Data", "RsaKey.xml");
            // If the key file is not there yet, one GetToken call with throwaway credentials is
            // made first, and the test relies on that call leaving the file in place before
            // Encrypt reads it.
            if (!File.Exists(keyFile))
                await _Api.Post("Users/GetToken", new { Username = "x", Password = "x", EntityId = 1 });
            // Encrypts a credential the way GetToken expects it: UTF-8 bytes, RSA with PKCS#1 v1.5
            // padding since OAEP is false, then Base64.
            string Encrypt(string value)
            {
                using (var rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(File.ReadAllText(keyFile));
                    return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(value), false));
                }
            }
            // GetToken takes encrypted credentials and a user type, while GetTokenAPI below takes
            // plain ones and a company code.
            var web = (await _Api.Post("Users/GetToken", new { Username = Encrypt("admin"), Password = Encrypt("admin"), EntityId = 1, UserType = "Company" }))["responseModel"];
            // The API token answers the entity that the company code resolves to, checked as 1 on
            // the next line.
            var api = (await _Api.Post("Users/GetTokenAPI", new { Username = "admin", Password = "admin", CompanyCode = "SYN" }))["responseModel"];
            Assert.Equal(1, (int)api["entityId"]);
            // Keeps the first pair so that it can be refreshed now and logged out later.
            var refresh = new { Token = api["token"].ToString(), RefreshToken = api["refreshToken"].ToString() };
            var refreshed = (await _Api.Post("Users/RefreshToken", refresh))["responseModel"];
            // A refresh issues a new access token but keeps the same refresh token.
            Assert.Equal(refresh.RefreshToken, refreshed["refreshToken"].ToString());

            // Tokens from all three routes must each be accepted by an ordinary controller and
            // resolve to the admin user.
            foreach (var token in new[] { web["token"].ToString(), api["token"].ToString(), refreshed["token"].ToString() })
            {
                var request = new HttpRequestMessage(HttpMethod.Get, "api/v1/Users/GetUser/1");
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                var answer = await _Api.Client.SendAsync(request);
                Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
                Assert.Equal("admin", JObject.Parse(await answer.Content.ReadAsStringAsync())["responseModel"]["userName"].ToString());
            }
            var forged = new HttpRequestMessage(HttpMethod.Get, "api/v1/Users/GetUser/1");
            // Dropping the trailing '=' padding and adding a character changes the token's end, so
            // its signature no longer checks and the call must be refused.
            forged.Headers.Authorization = new AuthenticationHeaderValue("Bearer", api["token"].ToString().TrimEnd('=') + "x");
            Assert.Equal(HttpStatusCode.Unauthorized, (await _Api.Client.SendAsync(forged)).StatusCode);

            // Logging out revokes the refresh token and answers 1.
            Assert.Equal(1, (int)(await _Api.Post("Users/LogOutRefreshToken", new { RefreshToken = refresh.RefreshToken }))["responseModel"]);
            // After the logout, refreshing with the same refresh token answers unauthorized.
            Assert.Equal("unauthorized", (await _Api.Post("Users/RefreshToken", new { Token = refreshed["token"].ToString(), refresh.RefreshToken }))["message"].ToString());
            // A wrong password on GetTokenAPI answers the same message as a failed sign-in
            // elsewhere.
            Assert.Equal("Invalid UserName or Password", (await _Api.Post("Users/GetTokenAPI", new { Username = "admin", Password = "wrong", EntityId = 1 }))["message"].ToString());
        }

        [Fact]
        public async Task EmployeeLookupsListTheEmployeesOfTheSavedDepartment()
        {
            // The departments have no insert route here, so they are written with SQL, and
            // ApiFixture.Insert answers each new id as a long.
            string prefix = Unique("emp");
            long[] departments = new long[2];
            for (int i = 0; i < 2; i++)
                departments[i] = ApiFixture.Insert("INSERT INTO DepartmentMaster (DepartmentName, EntityId) VALUES (@Name, 1)", new { Name = prefix + i });
            // Employee b is saved before a in the first department, so the sorted answer below is
            // not just insertion order; c goes to the second department.
            foreach (var (name, department) in new[] { ("b", departments[0]), ("a", departments[0]), ("c", departments[1]) })
                await _Api.Post("EmployeeMaster/InsertEmployeeDetails", new { EmployeeName = prefix + name, DepartmentId = department, IsActive = true, EntityId = 1, PlantId = 1, UserId = 1 });

            // DepartmentCode is the department's id sent as text.
            var first = (await _Api.Post("Users/GetDepartmentCodeWiseEmployee", new { DepartmentCode = departments[0].ToString(), EntityId = 1 }))["responseModel"];
            // The answer comes back as a then b, ordered by name, under the operatorName key.
            Assert.Equal(new[] { prefix + "a", prefix + "b" }, first.Select(e => e["operatorName"].ToString()));
            // This route takes the department id and then the entity id as path segments.
            var second = (await _Api.Get("Users/TempGetEmployee/" + departments[1] + "/1"))["responseModel"];
            Assert.Equal(prefix + "c", second.Single()["employeeName"].ToString());
            // EmployeeType 0 and an empty process id still answer both employees of the first
            // department.
            var ofType = (await _Api.Post("Users/GetDepartmentCodeWiseEmployee__EmployeeType", new { DepartmentCode = departments[0].ToString(), EmployeeType = 0, EntityId = 1, ProcessId = Guid.Empty }))["responseModel"];
            Assert.Equal(2, ofType.Count());
            // The same department asked for under entity 2 answers nothing, so the lookup filters
            // by entity as well.
            Assert.Empty((await _Api.Post("Users/GetDepartmentCodeWiseEmployee", new { DepartmentCode = departments[0].ToString(), EntityId = 2 }))["responseModel"]);
        }

        [Fact]
        public async Task LicenceDetailsAreNotGivenAsTheLicenceManagerRefuses()
        {
            // The licence certificate is read from the API project folder, so the test writes one
            // there and removes it afterwards.
            string certificate = Path.Combine(WebFolder, "license.cer");
            // The content is not a certificate, so the licence manager has nothing it can accept.
            File.WriteAllBytes(certificate, Encoding.ASCII.GetBytes("not a licence"));
            try
            {
                var answer = await _Api.Get("Users/GetLicenseDetail");

                Assert.True((bool)answer["isSuccess"]);
                // The job still reports success, and its responseModel holds one element that is
                // itself empty.
                Assert.Empty(answer["responseModel"].Single());
            }
            finally
            {
                // Runs even when an assert fails, so that no bogus certificate is left for later
                // runs.
                File.Delete(certificate);
            }
        }
    }
}

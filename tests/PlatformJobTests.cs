using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace synoNor.Tests
{
    [Collection("api")]
    public class PlatformJobTests
    {
        private readonly ApiFixture _Api;

        public PlatformJobTests(ApiFixture api)
        {
            _Api = api;
        }

        [Fact]
        public async Task SignInWithTheRightPasswordAnswersABearerToken()
        {
            var response = await _Api.RequestToken("admin", "admin", "1");
            var body = JObject.Parse(await response.Content.ReadAsStringAsync());

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("bearer", body["token_type"].ToString());
            Assert.False(string.IsNullOrEmpty(body["access_token"].ToString()));
        }

        [Fact]
        public async Task SignInWithAWrongPasswordIsRefused()
        {
            var response = await _Api.RequestToken("admin", "not-the-password", "1");
            var body = JObject.Parse(await response.Content.ReadAsStringAsync());

            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Equal("invalid_grant", body["error"].ToString());
        }

        [Fact]
        public async Task ControllerRefusesACallWithoutAToken()
        {
            var response = await _Api.Client.GetAsync("api/v1/Users/GetUser/1");

            Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        }

        [Fact]
        public async Task UsersJobCreatesListsAndDeletesAUser()
        {
            string name = "tester" + Guid.NewGuid().ToString("N").Substring(0, 8);

            var created = await _Api.Call(HttpMethod.Post, "api/v1/Users/CreateUser", new { UserName = name, Password = "secret", UserType = 1, CreatedBy = 1, CreatedOn = DateTime.Now });
            Assert.True((bool)created["isSuccess"]);

            var users = await _Api.Call(HttpMethod.Get, "api/v1/Users/GetAllUsers");
            var user = users["responseModel"].Single(u => u["userName"].ToString() == name);

            var deleted = await _Api.Call(HttpMethod.Delete, "api/v1/Users/DeleteUser/" + user["userId"]);
            Assert.True((bool)deleted["isSuccess"]);
            var fetched = await _Api.Call(HttpMethod.Get, "api/v1/Users/GetUser/" + user["userId"]);
            Assert.True((bool)fetched["responseModel"]["isDeleted"]);
        }

        [Fact]
        public async Task MenusJobAnswersTheUsersMenus()
        {
            var menus = await _Api.Call(HttpMethod.Post, "api/v1/Menus/GetMenus", new { UserId = 1, UserType = "Admin" });

            Assert.True((bool)menus["isSuccess"]);
            Assert.Contains(menus["responseModel"], m => m["name"].ToString() == "Masters");
        }

        [Fact]
        public async Task MenusJobWarnsWithoutAUserType()
        {
            var menus = await _Api.Call(HttpMethod.Post, "api/v1/Menus/GetMenus", new { UserId = 1 });

            Assert.False((bool)menus["isSuccess"]);
            Assert.Equal("User type is required", menus["message"].ToString());
        }

        [Fact]
        public async Task TenantHeaderSignsInAgainstTheTenantsDatabaseAndRefusesAnUnknownTenant()
        {
            var known = new HttpRequestMessage(HttpMethod.Post, "api/v1/token") { Content = new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("grant_type", "password"), new KeyValuePair<string, string>("username", "admin"), new KeyValuePair<string, string>("password", "admin"), new KeyValuePair<string, string>("entity_id", "1") }) };
            known.Headers.Add("X-Tenant-Id", "synonor");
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
            var answer = await _Api.Call(HttpMethod.Post, "api/v1/Users/AuthenticateUser", new { Username = "admin", EntityId = 1 });

            Assert.True((bool)answer["isExceptionOccured"]);
            Assert.Equal("ServerError", answer["status"].ToString());
        }
    }
}

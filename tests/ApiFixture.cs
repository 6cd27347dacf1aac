using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using synoNor.Common.Providers;
using UglyToad.PdfPig;
using Xunit;

namespace synoNor.Tests
{
    /// <summary>
    /// Starts the program as the README does (scripts/host.sh: nginx + fastcgi-mono-server4 over
    /// the built web folder, MariaDB prepared by database/setup.sh) and stops it after the tests.
    /// </summary>
    public sealed class ApiFixture : IDisposable
    {
        private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
        private string _Token;

        public HttpClient Client { get; } = new HttpClient
        {
            BaseAddress = new Uri("http://127.0.0.1:" + (Environment.GetEnvironmentVariable("PORT") ?? "8080") + "/"),
            Timeout = TimeSpan.FromMinutes(5)
        };

        public ApiFixture()
        {
            Host("start");
        }

        public void Dispose()
        {
            Client.Dispose();
            Host("stop");
        }

        private static void Host(string verb)
        {
            using (var process = Process.Start(new ProcessStartInfo("bash", "scripts/host.sh " + verb) { WorkingDirectory = Root, UseShellExecute = false }))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("scripts/host.sh " + verb + " failed");
            }
        }

        /// <summary>
        /// Asks the token endpoint for a password grant.
        /// </summary>
        public Task<HttpResponseMessage> RequestToken(string userName, string password, string entityId)
        {
            return Client.PostAsync("api/v1/token", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "grant_type", "password" }, { "username", userName }, { "password", password }, { "entity_id", entityId }
            }));
        }

        /// <summary>
        /// Runs SQL on the program's database, with @Name parameters from the properties of args: tests insert
        /// the rows of registers that no route writes, as their own data. Answers the first result set.
        /// </summary>
        public static DataTable Sql(string sql, object args = null)
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            using (var cn = new MySqlConnection(new TenantConnectionStringProvider().GetConnectionString()))
            using (var cmd = new MySqlCommand(sql, cn))
            {
                foreach (var property in args?.GetType().GetProperties() ?? Enumerable.Empty<System.Reflection.PropertyInfo>())
                    cmd.Parameters.AddWithValue("@" + property.Name, property.GetValue(args));
                cn.Open();
                var table = new DataTable();
                using (var reader = cmd.ExecuteReader())
                    table.Load(reader);
                return table;
            }
        }

        /// <summary>
        /// Inserts one row of test data and answers its new auto-increment id.
        /// </summary>
        public static long Insert(string sql, object args = null) => Convert.ToInt64(Sql(sql + "; SELECT LAST_INSERT_ID()", args).Rows[0][0]);

        /// <summary>
        /// A short unique tag for the names of a test's own data.
        /// </summary>
        public static string Unique() => Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// The text of every page of a PDF the program exported.
        /// </summary>
        public static string PdfText(string file)
        {
            using (var document = PdfDocument.Open(file))
                return string.Join("\n", document.GetPages().Select(p => p.Text));
        }

        /// <summary>
        /// Calls a controller as the seeded administrator and reads its JSON answer.
        /// </summary>
        public async Task<JObject> Call(HttpMethod method, string path, object body = null)
        {
            if (_Token == null)
                _Token = JObject.Parse(await (await RequestToken("admin", "admin", "1")).Content.ReadAsStringAsync())["access_token"].ToString();
            var request = new HttpRequestMessage(method, path);
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _Token);
            if (body != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            var response = await Client.SendAsync(request);
            return JObject.Parse(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Posts files as a multipart form, as the seeded administrator, and reads the JSON answer.
        /// </summary>
        public async Task<JObject> Upload(string path, params (string Name, byte[] Data)[] files)
        {
            var form = new MultipartFormDataContent();
            foreach (var file in files)
                form.Add(new ByteArrayContent(file.Data), "file", file.Name);
            var request = new HttpRequestMessage(HttpMethod.Post, path) { Content = form };
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", JObject.Parse(await (await RequestToken("admin", "admin", "1")).Content.ReadAsStringAsync())["access_token"].ToString());
            return JObject.Parse(await (await Client.SendAsync(request)).Content.ReadAsStringAsync());
        }

        public Task<JObject> Post(string path, object body) => Call(HttpMethod.Post, "api/v1/" + path, body);

        public Task<JObject> Get(string path) => Call(HttpMethod.Get, "api/v1/" + path);
    }

    [CollectionDefinition("api")]
    public class ApiCollection : ICollectionFixture<ApiFixture>
    {
    }
}

/*
 * Integration tests for the platform's setup jobs: companies, plants, configuration, user
 * configuration, images, reminders, notifications, currency and unit lookups, reference documents,
 * BI views, series, spectro elements, master upload and backup location. Tests that list rows
 * scoped by entity use NewEntityId so that only their own rows can match, while tests that touch
 * global tables either filter by a unique prefix or put back and delete what they wrote in a
 * finally block. Rows no route can create are seeded through ApiFixture.Sql and ApiFixture.Insert
 * and read back through the API, or checked straight in the database where the API answers only a
 * status. Most calls read the JSON envelope through _Api.Post, _Api.Get and _Api.Upload, while the
 * file download routes go through the local Post helper, which answers the raw response so that
 * bytes and headers can be checked.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace synoNor.Tests
{
    /// <summary>
    /// The platform's company, plant, configuration, series, upload, reminder and lookup jobs.
    /// </summary>
    [Collection("api")]
    public class PlatformSetupJobTests
    {
        /// <summary>
        /// Four directories up from the test binaries' folder and into synoNor.API, where the
        /// reference document test looks at App_Data.
        /// </summary>
        private static readonly string WebFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "synoNor.API"));
        /// <summary>
        /// The collection's shared fixture, injected by xUnit for each test.
        /// </summary>
        private readonly ApiFixture _Api;

        public PlatformSetupJobTests(ApiFixture api)
        {
            _Api = api;
        }

        /// <summary>
        /// Prefix plus the fixture's unique token; several tests cut strings from it, so its length
        /// matters where Substring is used.
        /// </summary>
        private static string Unique(string prefix) => prefix + ApiFixture.Unique();

        /// <summary>
        /// An entity id of the test's own, so that rows it inserts are the only ones the job lists.
        /// </summary>
        private static int NewEntityId() => new Random(Guid.NewGuid().GetHashCode()).Next(1000000, int.MaxValue);

        /// <summary>
        /// Same save as the user master screen; plantIds is a comma-free single id in these tests
        /// and is stored as the user's plant mapping, and userTypeId lets a test make a SuperAdmin.
        /// </summary>
        private async Task<int> AddUser(string name, string password, string plantIds = "1", int userTypeId = 1)
        {
            // UserId 0 makes a new user; responseModel then holds its id.
            var saved = await _Api.Post("Users/Insert_User_Master", new { UserId = 0, UserName = name, Password = password, UserTypeId = userTypeId, EntityId = 1, PlantId = plantIds, CreatedBy = 1 });
            return (int)saved["responseModel"];
        }

        /// <summary>
        /// Posts JSON with a bearer token and answers the raw response, for routes that answer file
        /// bytes or plain text instead of the JSON envelope.
        /// </summary>
        private async Task<HttpResponseMessage> Post(string path, object body)
        {
            // The body is serialized with Newtonsoft so the property names go as written in the
            // anonymous object.
            var request = new HttpRequestMessage(HttpMethod.Post, path) { Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json") };
            // Fetches a fresh token with the admin account on every call; this fails with a null
            // reference if the sign-in does not answer an access_token.
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", JObject.Parse(await (await _Api.RequestToken("admin", "admin", "1")).Content.ReadAsStringAsync())["access_token"].ToString());
            // The status is not checked here, so callers can assert on 400 answers too.
            return await _Api.Client.SendAsync(request);
        }

        [Fact]
        public async Task CompanyMasterAddsRenamesAndDeletesCompanies()
        {
            // Unique company names with a space, so each run adds companies no earlier run can
            // have.
            string first = Unique("Co "), second = Unique("Co "), renamed = Unique("Co ");
            // InsertData answers the new company's entity id, which FillCompany lists under
            // entityId.
            int firstId = (int)(await _Api.Post("Company/InsertData", new { NameOfOrganization = first, CompanyCode = Unique("C"), Address = "Plot 4", UserId = 1 }))["responseModel"];
            int secondId = (int)(await _Api.Post("Company/InsertData", new { NameOfOrganization = second, CompanyCode = Unique("C"), UserId = 1 }))["responseModel"];
            // FillCompany lists companies from every entity, so each check picks its row by id.
            var companies = (await _Api.Get("Users/FillCompany"))["responseModel"];
            Assert.Equal(second, companies.Single(c => (int)c["entityId"] == secondId)["nameOfOrganization"].ToString());

            // Updates and deletes answer the number of rows changed.
            Assert.Equal(1, (int)(await _Api.Post("Company/UpdateData", new { EntityId = firstId, NameOfOrganization = renamed, CompanyCode = "X", UserId = 1 }))["responseModel"]);
            // A deleted company drops out of FillCompany, as checked below.
            Assert.Equal(1, (int)(await _Api.Post("Company/DeleteCompany", new { EntityId = secondId, UserId = 1 }))["responseModel"]);
            companies = (await _Api.Get("Users/FillCompany"))["responseModel"];
            Assert.Equal(renamed, companies.Single(c => (int)c["entityId"] == firstId)["nameOfOrganization"].ToString());
            Assert.DoesNotContain(companies, c => (int)c["entityId"] == secondId);
            // Deleting the same company again answers 0, so a company already deleted is not
            // deleted a second time.
            Assert.Equal(0, (int)(await _Api.Post("Company/DeleteCompany", new { EntityId = secondId, UserId = 1 }))["responseModel"]);
        }

        [Fact]
        public async Task PlantLookupsAnswerTheUsersMappedPlants()
        {
            // A fresh entity so that GetPlantData lists only the two plants made here.
            int entityId = NewEntityId();
            string prefix = Unique("Plant ");
            // Two plants inserted with SQL; ApiFixture.Insert answers each new id.
            int[] plants = Enumerable.Range(1, 2).Select(i => (int)ApiFixture.Insert("INSERT INTO PlantMaster (PlantName, EntityId) VALUES (@Name, @EntityId)", new { Name = prefix + i, EntityId = entityId })).ToArray();
            // The user is mapped to the first plant only, by passing its id as the plant list.
            int userId = await AddUser(Unique("pl"), "pass", plants[0].ToString());

            var mapped = (await _Api.Post("Plant/GetUserWisePlants", new { UserId = userId, EntityId = entityId }))["responseModel"];
            Assert.Equal(prefix + 1, mapped.Single()["PlantName"].ToString());
            // An empty PlantId asks for all of the user's mapped plants, here only the first one.
            Assert.Equal(plants[0], (int)(await _Api.Post("Plant/GetPlantDetail", new { UserId = userId, EntityId = entityId, PlantId = "" }))["responseModel"].Single()["plantId"]);
            // Asking for the second plant answers nothing, since the user is not mapped to it.
            Assert.Empty((await _Api.Post("Plant/GetPlantDetail", new { UserId = userId, EntityId = entityId, PlantId = plants[1].ToString() }))["responseModel"]);
            var all = (await _Api.Post("Plant/GetPlantData", new { UserId = userId, EntityId = entityId }))["responseModel"];
            // GetPlantData lists every plant of the entity with IsMapped 1 for the user's plant
            // and 0 for the other, in the order they were inserted.
            Assert.Equal(new[] { 1, 0 }, all.Select(p => (int)p["IsMapped"]));
            // With an empty PlantId the answer is 2, the number of plants in the entity; with the
            // second plant's id it is 1.
            Assert.Equal(2, (int)(await _Api.Post("Plant/IsPlantwiseuser", new { EntityId = entityId, PlantId = "" }))["responseModel"]);
            Assert.Equal(1, (int)(await _Api.Post("Plant/IsPlantwiseuser", new { EntityId = entityId, PlantId = plants[1].ToString() }))["responseModel"]);
        }

        [Fact]
        public async Task ConfigurationLookupsAnswerPermitsPageSettingsAndTheServerAddress()
        {
            // Page settings are read per entity, so a fresh entity keeps other rows out of the
            // answer.
            int entityId = NewEntityId();
            string page = Unique("Page");
            Guid process = Guid.NewGuid();
            // PagePermitir has no entity column, so rows are told apart by a unique page name
            // prefix and deleted in the finally block.
            ApiFixture.Sql("INSERT INTO PagePermitir (PageName, Code, Permitir) VALUES (@A, 'A', 1), (@B, 'B', 0)", new { A = page + "A", B = page + "B" });
            // Three settings for menu 5: one with no process, one for the process asked about and
            // one for another process. GetPageConfig must answer the first two and leave out the
            // third.
            ApiFixture.Sql("INSERT INTO PageConfig (EntityId, ProcessId, MenuId, ConfigName, ConfigValue) VALUES (@EntityId, NULL, 5, 'AllProcesses', '1'), (@EntityId, @Process, 5, 'ThisProcess', '2'), (@EntityId, @Other, 5, 'OtherProcess', '3')",
                new { EntityId = entityId, Process = process.ToString(), Other = Guid.NewGuid().ToString() });
            // No route saves the server's address and port: the test's own values in the one configuration row, put back after.
            var before = ApiFixture.Sql("SELECT StaticIP, Port FROM ServerConfiguration WHERE ServerConfigurationId = 1").Rows[0];
            // A random port from 1024 to 65534 proves the answer comes from this row and not from
            // a value the API keeps elsewhere.
            string port = new Random().Next(1024, 65535).ToString();
            // Overwrites the single server configuration row that every caller shares; the finally
            // block writes the saved values back.
            ApiFixture.Sql("UPDATE ServerConfiguration SET StaticIP = '127.0.0.1', Port = @Port WHERE ServerConfigurationId = 1", new { Port = port });
            try
            {
                // GetPermitir answers all pages, so only this test's two are kept.
                var permits = (await _Api.Get("Configuration/GetPermitir"))["responseModel"].Where(p => p["pageName"].ToString().StartsWith(page));
                Assert.Equal(new[] { 1, 0 }, permits.Select(p => (int)p["permitir"]));
                var settings = (await _Api.Post("Configuration/GetPageConfig", new { EntityId = entityId, processId = process, MenuId = 5 }))["responseModel"];
                // The answer's order is not fixed, so it is sorted before comparing; the other
                // process's setting must not appear.
                Assert.Equal(new[] { "AllProcesses=1", "ThisProcess=2" }, settings.Select(c => c["configName"] + "=" + c["configValue"]).OrderBy(c => c));
                var server = (await _Api.Get("Configuration/GetServerConfigurations"))["responseModel"].First();
                // The object must have exactly StaticIP and then Port, with no other properties.
                Assert.Equal(new[] { "StaticIP=127.0.0.1", "Port=" + port }, ((JObject)server).Properties().Select(p => p.Name + "=" + p.Value));
            }
            finally
            {
                // Puts back the values read before the test, even when an assert failed.
                ApiFixture.Sql("UPDATE ServerConfiguration SET StaticIP = @Ip, Port = @Port WHERE ServerConfigurationId = 1", new { Ip = before[0], Port = before[1] });
                ApiFixture.Sql("DELETE FROM PagePermitir WHERE PageName IN (@A, @B)", new { A = page + "A", B = page + "B" });
            }
        }

        [Fact]
        public async Task EnvironmentConfigurationListsAndChangesAnEntitysSettings()
        {
            // A fresh entity so that listing all settings answers only the two rows seeded here.
            int entityId = NewEntityId();
            // Two settings in one group, named so that their alphabetical order matches the
            // expected list.
            ApiFixture.Sql("INSERT INTO ConfigurationSetting (ConfigGroup, ConfigName, ConfigValue, EntityId) VALUES ('Stores', 'MaterialInwardApproval', '1', @EntityId), ('Stores', 'RoundOff', '2', @EntityId)", new { EntityId = entityId });
            ApiFixture.Sql("INSERT INTO CustomLabel (PageName, LabelKey, LabelText, EntityId) VALUES ('Inward', 'Qty', 'Received Qty', @EntityId), ('Dispatch', 'Qty', 'Sent Qty', @EntityId)", new { EntityId = entityId });

            // UpdateConfigurationSetting answers rows changed, while UpdateLYTConfigurationSetting
            // answers a bool.
            Assert.Equal(1, (int)(await _Api.Post("EnviromentConfiguration/UpdateConfigurationSetting", new { EntityId = entityId, ConfigName = "RoundOff", ConfigValue = "3" }))["responseModel"]);
            Assert.True((bool)(await _Api.Post("EnviromentConfiguration/UpdateLYTConfigurationSetting", new { EntityId = entityId, ConfigName = "MaterialInwardApproval", ConfigValue = "0" }))["responseModel"]);
            // Both updates must show up here: RoundOff from 2 to 3 and MaterialInwardApproval from
            // 1 to 0.
            var settings = (await _Api.Post("EnviromentConfiguration/FetchAllConfigarationSettings", new { EntityId = entityId }))["responseModel"];
            Assert.Equal(new[] { "MaterialInwardApproval=0", "RoundOff=3" }, settings.Select(c => c["ConfigName"] + "=" + c["ConfigValue"]));
            // The dedicated check reads the same row and so sees the 0 written above.
            Assert.Equal("0", (await _Api.Post("EnviromentConfiguration/Check_MaterialInwardApproval", new { EntityId = entityId }))["responseModel"].Single()["ConfigValue"].ToString());
            var labels = (await _Api.Post("EnviromentConfiguration/FetchCustomLabelText", new { EntityId = entityId, PageName = "Dispatch" }))["responseModel"];
            Assert.Equal("Sent Qty", labels.Single()["LabelText"].ToString());
            // With no PageName both labels of the entity are answered.
            Assert.Equal(2, (await _Api.Post("EnviromentConfiguration/FetchCustomLabelText", new { EntityId = entityId }))["responseModel"].Count());
        }

        [Fact]
        public async Task UserConfigurationEditsSettingsChecksTheSuperAdminAndClearsAUsersMenus()
        {
            int entityId = NewEntityId();
            // Two settings for a fresh entity, both starting as old; their ids are needed because
            // UpdateConfig works by id.
            int[] ids = Enumerable.Range(1, 2).Select(i => (int)ApiFixture.Insert("INSERT INTO ConfigurationSetting (ConfigGroup, ConfigName, ConfigValue, EntityId) VALUES ('General', @Name, 'old', @EntityId)", new { Name = "Setting" + i, EntityId = entityId })).ToArray();

            // Only the second setting changes, as the listing below shows.
            Assert.Equal(1, (int)(await _Api.Post("UserConfiguration/UpdateConfig", new { ConfigId = ids[1], ConfigValue = "new" }))["responseModel"]);
            // FetchConfigForEdit lists settings of all entities, so they are filtered to this one.
            var settings = (await _Api.Get("UserConfiguration/FetchConfigForEdit"))["responseModel"].Where(c => (int)c["EntityId"] == entityId);
            Assert.Equal(new[] { "Setting1=old", "Setting2=new" }, settings.Select(c => c["ConfigName"] + "=" + c["ConfigValue"]));
            Assert.Equal(1, (int)(await _Api.Post("UserConfiguration/CheckIdExists", new { ConfigId = ids[0] }))["responseModel"]);
            Assert.Equal(0, (int)(await _Api.Post("UserConfiguration/CheckIdExists", new { ConfigId = -1 }))["responseModel"]);

            string password = Unique("super");
            // The password is unique, so no SuperAdmin can have it yet and the check answers 0.
            Assert.Equal(0, (int)(await _Api.Post("UserConfiguration/SuperAdminPasswordCheck", new { Password = password }))["responseModel"]);
            var superAdmin = (await _Api.Post("Users/Fetch_UserType", new { UserTypeId = 0 }))["responseModel"].FirstOrDefault(t => t["UserType"].ToString() == "SuperAdmin");
            // Reuses a SuperAdmin user type if one is already there; otherwise one is added, so
            // the check works on a database with or without it.
            int superAdminType = superAdmin != null ? (int)superAdmin["UserTypeId"] : (int)(await _Api.Post("Users/Insert_UserType_Master", new { UserType = "SuperAdmin" }))["responseModel"];
            await AddUser(Unique("sa"), password, userTypeId: superAdminType);
            Assert.Equal(1, (int)(await _Api.Post("UserConfiguration/SuperAdminPasswordCheck", new { Password = password }))["responseModel"]);

            string name = Unique("xml");
            // CreateUser is used here because it takes MenuXml, which the user master save does
            // not.
            await _Api.Post("Users/CreateUser", new { UserName = name, Password = "p", UserType = 1, CreatedBy = 1, CreatedOn = DateTime.Now, MenuXml = "<Menus />" });
            // The new user's id is found by its unique name in the full list.
            int userId = (int)(await _Api.Get("Users/GetAllUsers"))["responseModel"].Single(u => u["userName"].ToString() == name)["userId"];
            Assert.Equal(1, (int)(await _Api.Post("UserConfiguration/DeleteUserXmlPath", new { UserId = userId }))["responseModel"]);
            // Clearing the XML path leaves menuXml as a JSON null rather than an empty string.
            Assert.Equal(JTokenType.Null, (await _Api.Get("Users/GetUser/" + userId))["responseModel"]["menuXml"].Type);
        }

        [Fact]
        public async Task CompanyImagesAreStoredPerEntityAndTypeAndOnlyPicturesAreTaken()
        {
            // Images are keyed by entity and type, so a fresh entity makes the final query see
            // only these uploads.
            int entityId = NewEntityId();
            // The contents differ from each other so the stored bytes can be matched to the upload
            // they came from.
            byte[] letterHead = Encoding.ASCII.GetBytes("letter-head-" + entityId), logo = Encoding.ASCII.GetBytes("logo-1"), newLogo = Encoding.ASCII.GetBytes("logo-2");

            Assert.Equal("Letter Head File uploaded successfully.", (await _Api.Upload("api/v1/System/UploadLetterHead/" + entityId, ("head.png", letterHead)))["message"].ToString());
            Assert.Equal("Logo File uploaded successfully.", (await _Api.Upload("api/v1/System/UploadLogo/" + entityId, ("logo.jpg", logo)))["message"].ToString());
            // A second logo for the same entity replaces the first rather than adding a row.
            await _Api.Upload("api/v1/System/UploadLogo/" + entityId, ("logo2.jpeg", newLogo));
            Assert.Equal("Invalid file type.", (await _Api.Upload("api/v1/System/UploadLetterHead/" + entityId, ("head.pdf", letterHead)))["message"].ToString());
            // An upload with no file answers its own message.
            Assert.Equal("File is required.", (await _Api.Upload("api/v1/System/UploadLetterHead/" + entityId))["message"].ToString());

            // Ordered by ImageType so the letter head row comes before the logo row.
            var images = ApiFixture.Sql("SELECT ImageType, ImageData, FileName FROM CompanyImage WHERE EntityId = @EntityId ORDER BY ImageType", new { EntityId = entityId }).Rows;
            Assert.Equal(2, images.Count);
            Assert.Equal(new object[] { "LetterHead", letterHead, "head.png" }, images[0].ItemArray);
            // The stored logo is the second upload, with its own file name.
            Assert.Equal(new object[] { "Logo", newLogo, "logo2.jpeg" }, images[1].ItemArray);
        }

        [Fact]
        public async Task RemindersAreSentReceivedReadAndFiltered()
        {
            // A sender and a receiver, each a new user.
            int from = await AddUser(Unique("rf"), "p"), to = await AddUser(Unique("rt"), "p");
            string note = Unique("Call the pattern shop ");
            foreach (string suffix in new[] { " first", " second" })
                Assert.Equal("Data saved successfully", (await _Api.Post("Reminder/InsertReminder", new { ReminderDate = DateTime.Today.AddDays(1), ReminderTime = "10:30", Note = note + suffix, ReminderCreateForUser = to, CreatedBy = from, ModifiedBy = from }))["message"].ToString());
            // Reminders are due tomorrow but filtered by the day they were created, so the window
            // is today to today.
            var window = new { CreatedStartDate = DateTime.Today, CreatedEndDate = DateTime.Today };

            // Title filters by note text, so only the reminder whose note contains second comes
            // back.
            var sent = (await _Api.Post("Reminder/GetSendReminders", new { ReminderFromUserId = from, window.CreatedStartDate, window.CreatedEndDate, Title = "second" }))["responseModel"];
            Assert.Equal(note + " second", sent.Single()["note"].ToString());
            var received = (await _Api.Post("Reminder/GetReceivedReminders", new { ReminderToUserId = to, window.CreatedStartDate, window.CreatedEndDate }))["responseModel"];
            // The receiver gets both reminders.
            Assert.Equal(2, received.Count());
            Guid id = (Guid)sent.Single()["id"];
            var detail = (await _Api.Post("Reminder/GetReminderDetail", new { ReminderId = id }))["responseModel"];
            Assert.Equal(to, (int)detail["reminderCreateForUser"]);
            Assert.Equal("10:30", detail["reminderTime"].ToString());

            // Only the second reminder is marked read.
            await _Api.Post("Reminder/UpdateReminderIsRead", new { ReminderId = id });
            var read = (await _Api.Post("Reminder/GetReceivedReminders", new { ReminderToUserId = to, ReadReminders = true, window.CreatedStartDate, window.CreatedEndDate }))["responseModel"];
            Assert.Equal(id, (Guid)read.Single()["id"]);
            Assert.True((bool)read.Single()["isread"]);
            // The unread filter leaves only the first reminder, and a page size of 1 on page 1
            // still holds it.
            var unread = (await _Api.Post("Reminder/GetReceivedReminders", new { ReminderToUserId = to, UnReadReminders = true, window.CreatedStartDate, window.CreatedEndDate, PageSize = 1, PageNumber = 1 }))["responseModel"];
            Assert.Equal(note + " first", unread.Single()["note"].ToString());
        }

        [Fact]
        public async Task CreatedNotificationsShowInTheNotificationLogWithTheirDescription()
        {
            string title = Unique("Notice ");
            // Type 0 is logged as PerDayProduction and type 1 as TodaysInward, as the log check
            // below shows.
            Assert.Equal("Success", (await _Api.Post("Notifications/CreateNotification", new { Type = 0, Title = title + "production", Description = "120 castings poured" }))["status"].ToString());
            Assert.Equal("Success", (await _Api.Post("Notifications/CreateNotification", new { Type = 1, Title = title + "inward", Description = "3 loads in" }))["status"].ToString());
            // A type the job has no notification kind for answers Failed.
            Assert.Equal("Failed", (await _Api.Post("Notifications/CreateNotification", new { Type = 9, Title = title + "unknown" }))["status"].ToString());

            // UserId and UserIdTo of 0 with today's dates; the test expects its notifications to
            // be listed with these values.
            var range = new { UserId = 0, UserIdTo = 0, StartDate = DateTime.Today, EndDate = DateTime.Today };
            // The log is narrowed to this test's titles and sorted by title, so the inward notice
            // comes before production, as in the expected list.
            var log = (await _Api.Post("Reminder/NotificationConfirmationLog", range))["responseModel"].Where(n => n["title"].ToString().StartsWith(title)).OrderBy(n => n["title"].ToString()).ToList();
            Assert.Equal(new[] { "TodaysInward:3 loads in", "PerDayProduction:120 castings poured" }, log.Select(n => n["notificationType"] + ":" + n["note"]));
            Assert.All(log, n => Assert.Equal("Unread", n["readOrNot"].ToString()));

            // log[0] is the inward notice after sorting, so it is the one marked read.
            await _Api.Post("Reminder/UpdateNotificationLogIsRead", new { ReminderId = (Guid)log[0]["id"] });
            log = (await _Api.Post("Reminder/NotificationConfirmationLog", range))["responseModel"].Where(n => n["title"].ToString().StartsWith(title)).OrderBy(n => n["title"].ToString()).ToList();
            // Same sort, so the read notice is first and the production notice stays unread.
            Assert.Equal(new[] { "Read", "Unread" }, log.Select(n => n["readOrNot"].ToString()));
        }

        [Fact]
        public async Task CurrencyAndUqcLookupsListTheirRegisters()
        {
            // The unit code is upper-cased, and its first seven characters plus A or B make the
            // two codes; Substring throws if Unique answers fewer than seven characters.
            string currency = Unique("Cur "), uqc = ApiFixture.Unique().ToUpper();
            ApiFixture.Sql("INSERT INTO CurrencyMaster (Currency, Symbol, IsDefault) VALUES (@A, 'AAA', 0), (@B, 'BBB', 1)", new { A = currency + "A", B = currency + "B" });
            // B is inserted before A, yet A must be answered first, so the list's order does not
            // follow insertion.
            ApiFixture.Sql("INSERT INTO UQCMaster (UQC, UQCDisplayName) VALUES (@B, 'second'), (@A, 'first')", new { A = uqc.Substring(0, 7) + "A", B = uqc.Substring(0, 7) + "B" });
            try
            {
                var currencies = (await _Api.Get("Common/GetCurrency"))["responseModel"].Where(c => c["Currency"].ToString().StartsWith(currency));
                // IsDefault comes back as a JSON bool, which prints as False or True.
                Assert.Equal(new[] { "AAA:False", "BBB:True" }, currencies.Select(c => c["Symbol"] + ":" + c["IsDefault"]));
                var units = (await _Api.Get("Common/GetUqc"))["responseModel"].Where(u => u["UQC"].ToString().StartsWith(uqc.Substring(0, 7)));
                // Filtered by the shared seven-character prefix, then compared by display name in
                // the order the API answered.
                Assert.Equal(new[] { "first", "second" }, units.Select(u => u["UQCDisplayName"].ToString()));
            }
            finally
            {
                // These registers have no entity column, so the rows are removed to keep later
                // lookups clean.
                ApiFixture.Sql("DELETE FROM CurrencyMaster WHERE Currency IN (@A, @B)", new { A = currency + "A", B = currency + "B" });
                ApiFixture.Sql("DELETE FROM UQCMaster WHERE UQC IN (@A, @B)", new { A = uqc.Substring(0, 7) + "A", B = uqc.Substring(0, 7) + "B" });
            }
        }

        [Fact]
        public async Task ReferenceDocumentsAreStoredInPlainFoldersAndReturnedByName()
        {
            // Each content ends with a new GUID, so the bytes read back can only have come from
            // this upload.
            byte[] drawing = Encoding.ASCII.GetBytes("%PDF-1.4 drawing " + Guid.NewGuid()), report = Encoding.ASCII.GetBytes("%PDF-1.4 report " + Guid.NewGuid());
            // Two files go to RMIFiles in one upload; each answered entry has a serial number, the
            // original name and the stored name under photo.
            var uploaded = (await _Api.Upload("api/v1/Common/ReferenceDocUpload/RMIFiles/1", ("drawing.pdf", drawing), ("report.pdf", report)))["responseModel"];
            Assert.Equal(new[] { "1:drawing.pdf", "2:report.pdf" }, uploaded.Select(f => f["srNo"] + ":" + f["originalName"]));
            // The stored name ends with the original file name.
            Assert.EndsWith("report.pdf", uploaded[1]["photo"].ToString());
            // A second folder takes the same file and answers its original name.
            var withIcon = (await _Api.Upload("api/v1/Common/ReferenceDocUpload/CustomerFiles/1", ("drawing.pdf", drawing)))["responseModel"];
            Assert.Equal("drawing.pdf", withIcon.Single()["originalName"].ToString());

            // GetFile takes the stored name answered by the upload and answers the bytes with a
            // PDF content type.
            var file = await Post("api/v1/Common/GetFile", new { Folder = "RMIFiles", FileName = uploaded[0]["photo"].ToString(), EntityId = 1 });
            Assert.Equal("application/pdf", file.Content.Headers.ContentType.MediaType);
            Assert.Equal(drawing, await file.Content.ReadAsByteArrayAsync());
            // ReferenceDocFiles takes the folder under folderName and the stored name under Photo
            // and answers the file's bytes.
            var files = await Post("api/v1/Common/ReferenceDocFiles", new { folderName = "RMIFiles", Photo = uploaded[1]["photo"].ToString(), EntityId = 1 });
            Assert.Equal(report, await files.Content.ReadAsByteArrayAsync());
            // Every path under App_Data is checked for a backslash, so no stored file or folder
            // may carry one in its name; this also needs a platform whose directory separator is
            // not a backslash.
            Assert.DoesNotContain(Directory.GetFileSystemEntries(Path.Combine(WebFolder, "App_Data"), "*", SearchOption.AllDirectories), e => e.Contains("\\"));

            var missing = await Post("api/v1/Common/GetFile", new { Folder = "RMIFiles", FileName = "no-such-file.pdf", EntityId = 1 });
            Assert.Equal(HttpStatusCode.BadRequest, missing.StatusCode);
            Assert.Equal("File not found on server.", await missing.Content.ReadAsStringAsync());
            // A name that climbs out of the folder with .. is answered with the parameter error
            // instead of a file.
            Assert.Contains("Invalid Photo or FolderName parameters.", await (await Post("api/v1/Common/GetFile", new { Folder = "RMIFiles", FileName = "../Web.config", EntityId = 1 })).Content.ReadAsStringAsync());
            // An upload with no files answers Invalid Image Data.
            Assert.Equal("Invalid Image Data", (await _Api.Upload("api/v1/Common/ReferenceDocUpload/RMIFiles/1"))["message"].ToString());
        }

        [Fact]
        public async Task BiViewsListTheirColumnsAndAnswerQueries()
        {
            int entityId = NewEntityId();
            // Two job-out challans for a fresh entity; the query below filters on this entity, so
            // only these rows come back.
            ApiFixture.Sql("INSERT INTO JobOutChallan (ChallanNo, ChallanDate, Qty, ReturnedQty, Rate, EntityId) VALUES ('JO-1', CURDATE(), 10, 4, 2.5, @EntityId), ('JO-2', CURDATE(), 8, 8, 10, @EntityId)", new { EntityId = entityId });

            Assert.Contains("vwJobOut", (await _Api.Get("Bi/GetViews"))["responseModel"].Select(v => v.ToString()));
            var columns = (await _Api.Get("Bi/GetViewColumns/vwJobOut"))["responseModel"].Select(c => c.ToString()).ToList();
            // JONO must be listed before PendingQty in the view's columns.
            Assert.True(columns.IndexOf("JONO") < columns.IndexOf("PendingQty"));
            Assert.Contains("Amount", columns);
            var rows = (await _Api.Post("Bi/GetViewData", new { CommandText = "SELECT JONO, PendingQty, Amount FROM vwJobOut WHERE EntityId = " + entityId + " ORDER BY JONO" }))["responseModel"];
            // The expected values trace from the rows: JO-1 has 10 minus 4 pending and 10 times
            // 2.5 as amount, giving 6 and 25; JO-2 gives 8 minus 8, so 0, and 8 times 10, so 80.
            // Keys come back in camelCase.
            Assert.Equal(new[] { "JO-1:6:25", "JO-2:0:80" }, rows.Select(r => r["jono"] + ":" + (double)r["pendingQty"] + ":" + (double)r["amount"]));
        }

        [Fact]
        public async Task SeriesMasterAddsChecksChangesAndDeletesSeriesThatOrderScreensOffer()
        {
            int entityId = NewEntityId();
            string name = Unique("SR");
            // Builds a series body for a fresh entity: id 0 inserts, an existing id updates, and
            // only the name and the export and auto GRN flags change between calls.
            object Series(int id, string seriesName, bool export, bool autoGrn) => new { SeriesID = id, InvoiceSeriesName = seriesName, SeriesType = 3, Prefix = "PO/", StartNo = 1, IsExport = export, IsAutoGRN = autoGrn, PlantId = 1, EntityId = entityId, CreatedBy = 1 };
            // Insert answers the new series id.
            int domestic = (int)(await _Api.Post("SeriesMaster/InsertInvoiceSeries", Series(0, name + "D", false, true)))["responseModel"];
            int export = (int)(await _Api.Post("SeriesMaster/InsertInvoiceSeries", Series(0, name + "E", true, false)))["responseModel"];

            var all = (await _Api.Post("SeriesMaster/FetchInvoiceSeriesAllDetails", new { EntityId = entityId }))["responseModel"];
            Assert.Equal(new[] { name + "D:Main Plant", name + "E:Main Plant" }, all.Select(s => s["InvoiceSeriesName"] + ":" + s["PlantName"]));
            Assert.Equal(1, (int)(await _Api.Post("SeriesMaster/CheckSeriesName", Series(0, name + "D", false, false)))["responseModel"]);
            // The name check answers 1 when another series has the name and 0 when the only match
            // is the series itself.
            Assert.Equal(0, (int)(await _Api.Post("SeriesMaster/CheckSeriesName", Series(domestic, name + "D", false, false)))["responseModel"]);
            Assert.Equal(1, (int)(await _Api.Post("SeriesMaster/CheckDomesticSeriesExists", new { SeriesID = domestic }))["responseModel"]);
            Assert.Equal(0, (int)(await _Api.Post("SeriesMaster/CheckDomesticSeriesExists", new { SeriesID = export }))["responseModel"]);
            // Asks for auto GRN on the export series; true comes back because the domestic series
            // in the same entity already has it.
            Assert.True((bool)(await _Api.Post("SeriesMaster/IsAutoGRNExists", Series(export, name, false, true)))["responseModel"]);
            // Answers the other series already mapped to the same plant, which is the domestic
            // one.
            Assert.Equal(domestic, (int)(await _Api.Post("SeriesMaster/CheckIsPlantMappedANdAlreadyUsed", Series(export, name, false, false)))["responseModel"].Single()["SeriesID"]);
            // With IsExport 1 only the export series is offered to the order screen.
            var offered = (await _Api.Post("InvoiceSeries/GetPOSeries", new { SeriesType = 3, IsExport = 1, EntityId = entityId, IsSeriesActive = true }))["responseModel"];
            Assert.Equal(name + "E", offered.Single()["invoiceSeriesName"].ToString());

            // Saving with the domestic id updates it in place and answers the same id.
            Assert.Equal(domestic, (int)(await _Api.Post("SeriesMaster/InsertInvoiceSeries", Series(domestic, name + "R", false, false)))["responseModel"]);
            Assert.Equal(name + "R", (await _Api.Post("SeriesMaster/FetchInvoiceSeriesIdWiseDetails", new { SeriesID = domestic }))["responseModel"].Single()["InvoiceSeriesName"].ToString());
            // Deleting answers 1, and the listing then holds only the renamed domestic series.
            Assert.Equal(1, (int)(await _Api.Post("SeriesMaster/DeleteInvoiceSeries", new { SeriesID = export, CreatedBy = 1 }))["responseModel"]);
            Assert.Equal(new[] { name + "R" }, (await _Api.Post("SeriesMaster/FetchInvoiceSeriesAllDetails", new { EntityId = entityId }))["responseModel"].Select(s => s["InvoiceSeriesName"].ToString()));
        }

        [Fact]
        public async Task SpectroConfigurationListsElementsByKindAndSavesTheirOrder()
        {
            string name = Unique("El");
            // Display orders 90 and 91 are arbitrary; the update below sets the chemical one to 7.
            int chemical = (int)ApiFixture.Insert("INSERT INTO SpectroElement (ElementName, ElementType, DisplayOrder) VALUES (@Name, 'Chemical', 90)", new { Name = name + "C" });
            int physical = (int)ApiFixture.Insert("INSERT INTO SpectroElement (ElementName, ElementType, DisplayOrder) VALUES (@Name, 'Physical', 91)", new { Name = name + "P" });
            try
            {
                // Turns the chemical element off and moves it, answering the rows changed.
                Assert.Equal(1, (int)(await _Api.Post("SpectroConfig/UpdateSpectroConfig", new { ElementId = chemical, IsActive = false, DisplayOrder = 7 }))["responseModel"]);
                var elements = (await _Api.Get("SpectroConfig/FetchElements"))["responseModel"];
                var saved = elements.Single(e => (int)e["ElementId"] == chemical);
                Assert.False((bool)saved["IsActive"]);
                Assert.Equal(7, (int)saved["DisplayOrder"]);
                // FetchElements lists elements of the Chemical kind only, so the physical element
                // is not in it.
                Assert.DoesNotContain(elements, e => (int)e["ElementId"] == physical);
                Assert.Equal(name + "P", (await _Api.Get("SpectroConfig/FetchPhysicalElements"))["responseModel"].Single(e => (int)e["ElementId"] == physical)["ElementName"].ToString());
            }
            finally
            {
                // SpectroElement has no entity column, so both rows are deleted even when an
                // assert failed.
                ApiFixture.Sql("DELETE FROM SpectroElement WHERE ElementId IN (@A, @B)", new { A = chemical, B = physical });
            }
        }

        [Fact]
        public async Task MasterUploadInsertsUpdatesAndRejectsItemRows()
        {
            int entityId = NewEntityId();
            string code = Unique("IT"), store = Unique("Store ");
            // A spreadsheet row: the item code, the store by name and the flags and numbers as
            // text, as an upload sheet would carry them.
            object Row(string itemCode, string itemName) => new { ItemCode = itemCode, ItemName = itemName, Store = store, ISCHARGE = "Yes", MinStockLevel = "12.5", OrderLeadTime = "2.5", ToleranceType = "Minus" };
            // Two good rows and one with no code; each row answers its own status and message, and
            // the missing code is reported without stopping the others.
            var first = (await _Api.Post("MasterUpload/ItemMasterSaveUpdate", new { lstItemMasterTable = new[] { Row(code + "A", "Sand"), Row(code + "B", "Resin"), Row("", "No code") }, EntityId = entityId, CreatedBy = 1, PlantId = 1 }))["responseModel"];
            Assert.Equal(new[] { "1:Inserted Successfully", "1:Inserted Successfully", "0:Item Code Is Missing" }, first.Select(r => r["ImportStatus"] + ":" + r["Message"]));
            // The same code uploaded again without the update flag is refused as already there.
            var again = (await _Api.Post("MasterUpload/ItemMasterSaveUpdate", new { lstItemMasterTable = new[] { Row(code + "A", "Sand") }, EntityId = entityId, CreatedBy = 1 }))["responseModel"];
            Assert.Equal("Item Code Already Exists", again.Single()["Message"].ToString());
            // With rbtUpdate set, the existing code is updated instead of refused.
            var updated = (await _Api.Post("MasterUpload/ItemMasterSaveUpdate", new { lstItemMasterTable = new[] { Row(code + "A", "Silica sand") }, rbtUpdate = true, EntityId = entityId, CreatedBy = 1 }))["responseModel"];
            Assert.Equal("Updated Successfully", updated.Single()["Message"].ToString());

            // Reads the stored items straight from the tables with their store name, ordered so
            // that the A item is first.
            var items = ApiFixture.Sql("SELECT i.ItemCode, i.ItemName, i.ChargingMaterialType, i.MinStockLevel, i.OrderLeadTime, i.ToleranceType, s.StoreName FROM PurchaseItemMaster i JOIN StoreMaster s ON s.StoreId = i.StoreId WHERE i.ItemCode LIKE @Code ORDER BY i.ItemCode", new { Code = code + "%" }).Rows;
            Assert.Equal(2, items.Count);
            Assert.Equal("Silica sand", items[0]["ItemName"]);
            Assert.Equal(12.5, Convert.ToDouble(items[0]["MinStockLevel"]));
            // Checks the B item's stored ChargingMaterialType, OrderLeadTime and ToleranceType,
            // each converted to an integer, as 1, 0 and 3.
            Assert.Equal(new object[] { 1, 0, 3 }, new[] { "ChargingMaterialType", "OrderLeadTime", "ToleranceType" }.Select(c => (object)Convert.ToInt32(items[1][c])));
            Assert.All(items.Cast<System.Data.DataRow>(), r => Assert.Equal(store, r["StoreName"]));
            // The store named in all three rows is created only once for the entity.
            Assert.Equal(1, Convert.ToInt32(ApiFixture.Sql("SELECT COUNT(*) FROM StoreMaster WHERE StoreName = @Store AND EntityId = @EntityId", new { Store = store, EntityId = entityId }).Rows[0][0]));
        }

        [Fact]
        public async Task DatabaseBackupLocationAnswersTheLastSavedPath()
        {
            // Two paths with unique endings, so the answer can only match the one saved last.
            string first = "/var/backups/" + Unique("a"), second = "/var/backups/" + Unique("b");

            // The body is a bare JSON string, not an object.
            Assert.Equal("Success", (await _Api.Post("DatabaseUtilities/SaveDatabaseBackupLocation", first))["status"].ToString());
            Assert.Equal(first, (await _Api.Get("DatabaseUtilities/GetDatabaseBackupLocation"))["message"].ToString());
            // A second save replaces the first; the get then answers the new path.
            await _Api.Post("DatabaseUtilities/SaveDatabaseBackupLocation", second);
            Assert.Equal(second, (await _Api.Get("DatabaseUtilities/GetDatabaseBackupLocation"))["message"].ToString());
            // An empty path is refused with its own message.
            Assert.Equal("Database backup location required", (await _Api.Post("DatabaseUtilities/SaveDatabaseBackupLocation", ""))["message"].ToString());
        }
    }
}

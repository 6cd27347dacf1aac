/*
 * Exercises the customer, supplier and master-data routes end to end against the running program
 * hosted by the shared ApiFixture. Each test creates its own rows and tags their names with
 * Unique() so they never collide with rows left by earlier tests or runs. It reads the new ids
 * back from list routes, changes those rows and checks the answers, now and then reading the
 * database directly through Sql. Because the database is shared, assertions pick rows by these
 * unique names instead of counting whole tables, and Single makes a missing or duplicated row fail
 * the test.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;
using static synoNor.Tests.ApiFixture;

namespace synoNor.Tests
{
    /// <summary>
    /// Joining the "api" collection gives this class the one ApiFixture instance the collection
    /// creates, so the host starts once. xUnit runs tests of the same collection one after another
    /// rather than in parallel.
    /// </summary>
    [Collection("api")]
    public class CustomerJobTests
    {
        private readonly ApiFixture _Api;

        /// <summary>
        /// xUnit passes in the collection's shared fixture.
        /// </summary>
        public CustomerJobTests(ApiFixture api)
        {
            _Api = api;
        }

        /// <summary>
        /// Lists every customer of entity 1 with flag C and picks the one with exactly this name.
        /// The master routes answer PascalCase fields such as CustomerId, unlike the camelCase
        /// fields of the Customer/Customers listing.
        /// </summary>
        private async Task<JToken> MasterCustomer(string name) =>
            (await _Api.Post("CustomerMaster/FetchCustomerDetails", new { EntityId = 1, CustomerFlag = "C" }))["responseModel"].Single(c => c["CustomerName"].ToString() == name);

        [Fact]
        public async Task CustomerMasterJobEditsTheCustomerWithItsAddressContactAndBank()
        {
            // Two customers are created: one inserted with every detail filled in, one with only
            // the required fields.
            string name = "Cust" + Unique(), bare = "Bare" + Unique();
            await _Api.Post("CustomerMaster/InsertCustomerMaster", new { EntityId = 1, PlantId = 1, UserId = 1, CustomerFlag = "C", CustomerName = name, CustomerCode = "C" + name, PAN = "ABCDE1234F", GST = "27AAA", PaymentTermsInDays = 30,
                Street = "1 Main St", Area = "Old Town", Pincode = 411001, PersonName = "Ann", Email = "ann@example.com", ContactNo = "111", BankName = "First Bank", BranchName = "Br1", AccNo = "1001", IFSCCode = "IF001", MICRCode = "M001" });
            // The bare customer has no PAN, address, contact or bank row, so its later update must
            // add those rows rather than replace them.
            await _Api.Post("CustomerMaster/InsertCustomerMaster", new { EntityId = 1, PlantId = 1, UserId = 1, CustomerFlag = "C", CustomerName = bare, CustomerCode = "C" + bare, PaymentTermsInDays = 10 });
            var customer = await MasterCustomer(name);
            Assert.Equal("ABCDE1234F", customer["PAN"].ToString());
            // Before the edit, the bank route holds exactly one row: the inserted branch.
            Assert.Equal("Br1", (await _Api.Post("CustomerMaster/FetchCustomerBankDetails", new { CustomerId = customer["CustomerId"] }))["responseModel"].Single()["BranchName"].ToString());

            // The update renames the customer by appending "x" but keeps its code, and it replaces
            // every address, contact and bank field.
            var edited = await _Api.Post("CustomerMaster/UpdateCustomerMaster", new { CustomerId = customer["CustomerId"], EntityId = 1, PlantId = 1, UserId = 1, CustomerFlag = "C", CustomerName = name + "x", CustomerCode = "C" + name, PAN = "ZYXWV9876K", GST = "27BBB", PaymentTermsInDays = 45,
                Street = "9 New Rd", Area = "New Town", Pincode = 411002, PersonName = "Bob", Email = "bob@example.com", ContactNo = "222", BankName = "Second Bank", BranchName = "NewBr", AccNo = "2002", IFSCCode = "IF002", MICRCode = "M002" });
            var bareId = (await MasterCustomer(bare))["CustomerId"];
            // Only some detail fields are given here. The checks further down expect each of them
            // to appear as a single new row.
            await _Api.Post("CustomerMaster/UpdateCustomerMaster", new { CustomerId = bareId, EntityId = 1, PlantId = 1, UserId = 1, CustomerFlag = "C", CustomerName = bare, CustomerCode = "C" + bare, PaymentTermsInDays = 10, Street = "5 Side St", PersonName = "Cy", BankName = "Third Bank", BranchName = "Br3" });

            Assert.True((bool)edited["isSuccess"]);
            // The customer is looked up under its new name, which also shows that the rename was
            // stored.
            Assert.Equal(45, (int)(await MasterCustomer(name + "x"))["PaymentTermsInDays"]);
            // Single proves the update replaced the address row instead of adding a second one.
            // The bank and contact reads below rely on the same rule.
            var address = (await _Api.Post("CustomerMaster/FetchLocationDetails", new { CustomerId = customer["CustomerId"] }))["responseModel"].Single();
            Assert.Equal("9 New Rd", address["Street"].ToString());
            Assert.Equal(411002, (int)address["Pincode"]);
            var bank = (await _Api.Post("CustomerMaster/FetchCustomerBankDetails", new { CustomerId = customer["CustomerId"] }))["responseModel"].Single();
            Assert.Equal("NewBr", bank["BranchName"].ToString());
            Assert.Equal("2002", bank["AccNo"].ToString());
            // The import-style listing answers camelCase fields with nested addressDetails,
            // contactDetails and bankDetails lists, so one read checks every detail.
            var imported = (await _Api.Get("Customer/Customers/1"))["responseModel"];
            Assert.Equal("Bob", imported.Single(c => c["customerName"].ToString() == name + "x")["contactDetails"].Single()["personName"].ToString());
            var added = imported.Single(c => c["customerName"].ToString() == bare);
            Assert.Equal("5 Side St", added["addressDetails"].Single()["street"].ToString());
            Assert.Equal("Cy", added["contactDetails"].Single()["personName"].ToString());
            Assert.Equal("Br3", added["bankDetails"].Single()["branchName"].ToString());
        }

        [Fact]
        public async Task CustomerNameAndCodeChecksFindOthersButNotTheCustomerItself()
        {
            // This record is created with flag S, and the name and code checks below take no flag.
            string name = "Dup" + Unique();
            await _Api.Post("CustomerMaster/InsertCustomerMaster", new { EntityId = 1, PlantId = 1, UserId = 1, CustomerFlag = "S", CustomerName = name, CustomerCode = "C" + name });
            // The supplier's own id is read back so the checks below can exclude it.
            var id = (await _Api.Post("CustomerMaster/FetchCustomerDetails", new { EntityId = 1, CustomerFlag = "S" }))["responseModel"].Single(c => c["CustomerName"].ToString() == name)["CustomerId"];

            // Without a CustomerId the check finds the name taken (true). With the record's own id
            // it leaves that row out and answers false, so the record is not counted as its own
            // duplicate.
            Assert.True((bool)(await _Api.Post("CustomerMaster/CheckCustomerOrSupplierName", new { CustomerName = name, EntityId = 1 }))["responseModel"]);
            Assert.False((bool)(await _Api.Post("CustomerMaster/CheckCustomerOrSupplierName", new { CustomerName = name, EntityId = 1, CustomerId = id }))["responseModel"]);
            // The code check follows the same rule.
            Assert.True((bool)(await _Api.Post("CustomerMaster/CheckCustomerOrSupplierCode", new { CustomerCode = "C" + name, EntityId = 1 }))["responseModel"]);
            Assert.False((bool)(await _Api.Post("CustomerMaster/CheckCustomerOrSupplierCode", new { CustomerCode = "C" + name, EntityId = 1, CustomerId = id }))["responseModel"]);
        }

        [Fact]
        public async Task GeographyJobAddsCountriesStatesAndCitiesAndFindsDuplicates()
        {
            // A fresh country, so the state and city lists below hold only this test's rows.
            string country = "Land" + Unique();
            await _Api.Post("CustomerMaster/InsertIntoCountry", new { CountryName = country });
            var countryId = (int)(await _Api.Get("CustomerMaster/FetchCountry"))["responseModel"].Single(c => c["CountryName"].ToString() == country)["CountryId"];
            await _Api.Post("CustomerMaster/InsertIntoState", new { StateName = "North", CountryId = countryId });
            await _Api.Post("CustomerMaster/InsertIntoState", new { StateName = "South", CountryId = countryId });
            // This list is read once and holds the two states just added.
            var states = (await _Api.Post("CustomerMaster/FetchState", new { CountryId = countryId }))["responseModel"];
            var stateId = (int)states.Single(s => s["StateName"].ToString() == "South")["StateId"];
            // The city goes under the second state.
            await _Api.Post("CustomerMaster/InsertIntoCity", new { CityName = "Port " + country, StateId = stateId });
            // Single: the new state has exactly this one city.
            var city = (await _Api.Post("CustomerMaster/FetchCity", new { StateId = stateId }))["responseModel"].Single();

            // The list holds exactly the two inserted states, in this order.
            Assert.Equal(new[] { "North", "South" }, states.Select(s => s["StateName"].ToString()));
            // Given a city id, the route answers rows that also carry the country name.
            Assert.Equal(country, (await _Api.Post("CustomerMaster/FetchStateFromCityID", new { CityId = city["CityId"] }))["responseModel"].Single()["CountryName"].ToString());
            // Despite its name, this route is read here for the state's own name.
            Assert.Equal("South", (await _Api.Post("CustomerMaster/FetchCountryByState", new { StateId = stateId }))["responseModel"].Single()["StateName"].ToString());
            Assert.True((bool)(await _Api.Post("CustomerMaster/CheckDuplicateCountry", new { CountryName = country }))["responseModel"]);
            Assert.True((bool)(await _Api.Post("CustomerMaster/CheckDuplicateState", new { StateName = "North", CountryId = countryId }))["responseModel"]);
            // A state name never inserted under this country is not a duplicate.
            Assert.False((bool)(await _Api.Post("CustomerMaster/CheckDuplicateState", new { StateName = "East", CountryId = countryId }))["responseModel"]);
            Assert.True((bool)(await _Api.Post("CustomerMaster/CheckDuplicateCity", new { CityName = "Port " + country, StateId = stateId }))["responseModel"]);
            // The same city name under another state id, 100000 higher, is not a duplicate, so
            // city names are checked per state.
            Assert.False((bool)(await _Api.Post("CustomerMaster/CheckDuplicateCity", new { CityName = "Port " + country, StateId = stateId + 100000 }))["responseModel"]);
        }

        [Fact]
        public async Task BankMasterJobAddsRenamesAndDeletesBanks()
        {
            string first = "Bank" + Unique(), second = "Bank" + Unique();
            await _Api.Post("CustomerMaster/InsertBankMaster", new { BankName = first });
            await _Api.Post("CustomerMaster/InsertBankMaster", new { BankName = second });
            // Ids are read back by the unique names just inserted.
            var banks = (await _Api.Get("CustomerMaster/FetchBankDetail"))["responseModel"];
            var firstId = banks.Single(b => b["BankName"].ToString() == first)["BankId"];
            var secondId = banks.Single(b => b["BankName"].ToString() == second)["BankId"];

            // Renaming keeps the first bank's id, and deleting removes the second bank from the
            // list.
            await _Api.Post("CustomerMaster/UpdateBankMaster", new { BankId = firstId, BankName = first + " Ltd" });
            await _Api.Post("CustomerMaster/DeleteBankName", new { BankId = secondId });

            // After the changes the list holds the new name only: the first bank's old name and
            // the deleted second bank are both gone.
            var names = (await _Api.Get("CustomerMaster/FetchBankDetail"))["responseModel"].Select(b => b["BankName"].ToString()).ToList();
            Assert.Contains(first + " Ltd", names);
            Assert.DoesNotContain(first, names);
            Assert.DoesNotContain(second, names);
        }

        [Fact]
        public async Task CustomerTypeCategoryAndGroupJobKeepsTheMastersOfAnEntity()
        {
            string type = "Type" + Unique(), category = "Cat" + Unique(), group = "Grp" + Unique();
            // Counts this entity's types that have an id, before anything is added.
            var typeCount = (await _Api.Post("Customer/GetCustomerTypeDetails", new { entityId = 1 }))["responseModel"].Count(t => t["CustomerTypeId"].ToString() != "");
            // The next type code is that count plus one, padded to three digits: 12 existing types
            // give "013". This relies on no type being added between the two calls.
            Assert.Equal((typeCount + 1).ToString("000"), (await _Api.Post("CustomerMaster/GetTypeCode", new { EntityId = 1 }))["responseModel"].Single()["TypeCode"].ToString());
            // Two types are added so that one can be renamed and the other deleted.
            await _Api.Post("CustomerMaster/InsertCustomerTypeDetails", new { Code = "T1", Name = type, ShortCode = "TY", EntityId = 1 });
            await _Api.Post("CustomerMaster/InsertCustomerTypeDetails", new { Code = "T2", Name = type + "b", ShortCode = "TB", EntityId = 1 });
            await _Api.Post("CustomerMaster/InsertCustomerCategoryDetails", new { Code = "K1", Name = category, ShortCode = "CA", EntityId = 1 });
            await _Api.Post("CustomerMaster/InsertCustomerGroupDetails", new { Code = "G1", Name = group, ShortCode = "GR", EntityId = 1 });
            var types = (await _Api.Post("Customer/GetCustomerTypeDetails", new { entityId = 1 }))["responseModel"];
            var categoryId = (await _Api.Post("Customer/GetCustomerCategoryDetails", new { entityId = 1 }))["responseModel"].Single(c => c["CategoryName"].ToString() == category)["CustomerCategoryId"];
            // The group route answers camelCase fields (groupName, customerGroupId), while the
            // type and category routes answer PascalCase ones.
            var groupId = (await _Api.Post("Customer/GetCustomerGroupDetails", new { entityId = 1 }))["responseModel"].Single(g => g["groupName"].ToString() == group)["customerGroupId"];

            // Types are found by name in the list read before the changes.
            await _Api.Post("CustomerMaster/UpdateCustomerTypeDetails", new { CustomerTypeId = types.Single(t => t["TypeName"].ToString() == type)["CustomerTypeId"], Code = "T1", Name = type + "x", ShortCode = "TX", EntityId = 1 });
            await _Api.Post("CustomerMaster/DeleteCustomerTypeDetails", new { CustomerTypeId = types.Single(t => t["TypeName"].ToString() == type + "b")["CustomerTypeId"] });
            await _Api.Post("CustomerMaster/UpdateCustomerCategoryDetails", new { CustomerCategoryId = categoryId, Code = "K1", Name = category + "x", ShortCode = "CX", EntityId = 1 });
            await _Api.Post("CustomerMaster/DeleteCustomerGroupDetails", new { CustomerGroupId = groupId });

            // Read again after the changes: the renamed type is listed and the deleted one is
            // gone.
            var typeNames = (await _Api.Post("Customer/GetCustomerTypeDetails", new { entityId = 1 }))["responseModel"].Select(t => t["TypeName"].ToString()).ToList();
            Assert.Contains(type + "x", typeNames);
            Assert.DoesNotContain(type + "b", typeNames);
            // The category keeps its row under the new name with the new short code.
            Assert.Equal("CX", (await _Api.Post("Customer/GetCustomerCategoryDetails", new { entityId = 1 }))["responseModel"].Single(c => c["CategoryName"].ToString() == category + "x")["CategoryShortCode"].ToString());
            Assert.DoesNotContain((await _Api.Post("Customer/GetCustomerGroupDetails", new { entityId = 1 }))["responseModel"], g => g["groupName"].ToString() == group);
        }

        [Fact]
        public async Task CheckDeleteCountsTheCustomersThatUseAType()
        {
            string used = "Used" + Unique(), free = "Free" + Unique();
            // Two types are added, and only the first gets a customer.
            await _Api.Post("CustomerMaster/InsertCustomerTypeDetails", new { Code = "U", Name = used, EntityId = 1 });
            await _Api.Post("CustomerMaster/InsertCustomerTypeDetails", new { Code = "F", Name = free, EntityId = 1 });
            var types = (await _Api.Post("Customer/GetCustomerTypeDetails", new { entityId = 1 }))["responseModel"];
            var usedId = types.Single(t => t["TypeName"].ToString() == used)["CustomerTypeId"];
            // The customer refers to the used type through CustomerTypeId, and no PlantId is sent.
            await _Api.Post("CustomerMaster/InsertCustomerMaster", new { EntityId = 1, UserId = 1, CustomerFlag = "C", CustomerName = "By" + used, CustomerTypeId = usedId });

            // CheckDelete answers how many customers use the type: 1 for the used type, 0 for the
            // free one.
            Assert.Equal(1, (int)(await _Api.Post("CustomerMaster/CheckDelete", new { CustomerTypeId = usedId }))["responseModel"]);
            Assert.Equal(0, (int)(await _Api.Post("CustomerMaster/CheckDelete", new { CustomerTypeId = types.Single(t => t["TypeName"].ToString() == free)["CustomerTypeId"] }))["responseModel"]);
        }

        [Fact]
        public async Task CustomerImportJobStoresCustomersWithTheirDetailsAndTheLookupsFindThem()
        {
            string city = "Town" + Unique(), first = "Imp" + Unique(), second = "Imp" + Unique();
            // The city is created first so the import can resolve the CityName of addresses and
            // banks by name.
            await _Api.Post("CustomerMaster/InsertIntoCity", new { CityName = city, StateId = 0 });
            // Two customers go in one batch. The second leaves PAN, pincode, email and payment
            // terms empty or zero and must still be stored.
            var imported = await _Api.Post("Customer/Customers", new[]
            {
                new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", CustomerName = first, CustomerType = "Domestic", CustomerCategory = "OEM", CustomerCode = "K" + first, PANNo = "ABCDE1234F", PaymentTermsInDays = 15,
                    AddressDetails = new[] { new { Street = "2 Mill Rd", CityName = city, Pincode = 560001, IsDefaultBilling = 1 } }, ContactDetails = new[] { new { PersonName = "Dee", Email = "dee@example.com" } },
                    BankDetails = new[] { new { BankName = "Import Bank", BranchName = "Mill", AccNo = "3003", IFSCCode = "IF003", CityName = city } } },
                new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", CustomerName = second, CustomerType = "Domestic", CustomerCategory = "OEM", CustomerCode = "K" + second, PANNo = (string)null, PaymentTermsInDays = 0,
                    AddressDetails = new[] { new { Street = "3 Mill Rd", CityName = city, Pincode = 0, IsDefaultBilling = 0 } }, ContactDetails = new[] { new { PersonName = "Eve", Email = (string)null } }, BankDetails = new[] { new { BankName = "Import Bank", BranchName = "Mill", AccNo = "4004", IFSCCode = "IF004", CityName = city } } }
            });
            // A six-character PAN is rejected by validation, so this record is not stored.
            var wrongPan = await _Api.Post("Customer/Customers", new[] { new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", CustomerName = "Pan" + first, CustomerType = "Domestic", CustomerCategory = "OEM", PANNo = "ABC123" } });

            // The message counts the records stored: 2 here.
            Assert.Equal("2 Data Inserted Successfully!", imported["responseModel"]["data"]["message"].ToString());
            Assert.Equal("PAN number not valid, it must be of 10 digit", wrongPan["responseModel"]["errorRecords"].Single()["message"].ToString());
            // Each nested detail list holds exactly the one row given in the import.
            var customer = (await _Api.Get("Customer/Customers/1"))["responseModel"].Single(c => c["customerName"].ToString() == first);
            Assert.Equal("OEM", customer["customerCategory"].ToString());
            Assert.Equal(city, customer["addressDetails"].Single()["cityName"].ToString());
            Assert.Equal("Dee", customer["contactDetails"].Single()["personName"].ToString());
            Assert.Equal("3003", customer["bankDetails"].Single()["accNo"].ToString());
            // PlantId is sent as the string "1".
            var all = (await _Api.Post("Customer/GetAllCustomers", new { Customer_flag = "C", EntityID = 1, PlantId = "1" }))["responseModel"];
            Assert.Contains(all, c => c["customerName"].ToString() == second);
            // With codeOrName true, the route puts the customer code in the customerName field.
            var byCode = (await _Api.Post("Customer/GetCustomerNameOrCode", new { entityId = 1, plantId = "1", customerFlag = "C", codeOrName = true, CustomerId = customer["customerId"] }))["responseModel"].Single();
            Assert.Equal("K" + first, byCode["customerName"].ToString());
            // With isPrintCustomerCode true, names are shown as code, " - ", name, for example
            // "KImpab12cd34 - Impab12cd34".
            var printed = (await _Api.Post("Customer/GetCustomerCodeActive", new { entityId = 1, plantId = "1", customerFlag = "C", isPrintCustomerCode = true, ifActive = 1 }))["responseModel"];
            Assert.Contains(printed, c => c["customerName"].ToString() == "K" + second + " - " + second);
            Assert.Contains((await _Api.Get("Customer/GetCustomerCode"))["responseModel"], c => c["customerCode"].ToString() == "K" + first);
            // The record refused for its PAN appears under no listed name.
            Assert.DoesNotContain((await _Api.Get("Customer/GetCustomersName"))["responseModel"], c => c["customerName"].ToString().EndsWith("Pan" + first));
        }

        [Fact]
        public async Task CustomerImportRejectsOnlyTheFaultyRecordsOfABatch()
        {
            string good = "Good" + Unique();
            // Six records are sent, and their positions 1 to 6 are the indexNo values in the
            // errors; only the first record is valid. Record 2 repeats record 1's name inside the
            // same batch, 3 names an unknown company, 4 an unknown city, 5 omits the customer type
            // and 6 gives a null city.
            var answer = await _Api.Post("Customer/Customers", new object[]
            {
                new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", CustomerName = good, CustomerType = "Domestic", CustomerCategory = "OEM" },
                new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", CustomerName = good, CustomerType = "Domestic", CustomerCategory = "OEM" },
                new { CompanyName = "No Such Company", PlantName = "Main Plant", CustomerName = "Bad" + good, CustomerType = "Domestic", CustomerCategory = "OEM" },
                new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", CustomerName = "City" + good, CustomerType = "Domestic", CustomerCategory = "OEM", AddressDetails = new[] { new { Street = "1 Lost Rd", CityName = "No City " + good } } },
                new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", CustomerName = "Type" + good, CustomerCategory = "OEM" },
                new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", CustomerName = "NoCity" + good, CustomerType = "Domestic", CustomerCategory = "OEM", AddressDetails = new[] { new { Street = "1 Lost Rd", CityName = (string)null } } }
            });

            var errors = answer["responseModel"]["errorRecords"].Select(e => (int)e["indexNo"] + " " + e["message"]).ToList();
            // Faulty records do not stop the batch: the one valid record is stored.
            Assert.Equal("1 Data Inserted Successfully!", answer["responseModel"]["data"]["message"].ToString());
            // Errors come back in record order, and a null city gets the same message as an
            // unknown one.
            Assert.Equal(new[] { "2 Customer Name can't be duplicate", "3 Company Name: No Such Company does not exists", "4 CityName is not valid", "5 Customer Type can't be null or empty", "6 CityName is not valid" }, errors);
            var names = (await _Api.Get("Customer/Customers/1"))["responseModel"].Select(c => c["customerName"].ToString()).ToList();
            // Exactly one customer carries this name, so the in-batch duplicate was not stored.
            Assert.Single(names, good);
            // Filtering by the URL-encoded entity name gives the same single row.
            var byEntityName = (await _Api.Get("Customer/Customers?entityName=synoNor%20Foundry"))["responseModel"].Select(c => c["customerName"].ToString());
            Assert.Single(byEntityName, good);
            // The record with the unknown city is not stored at all, not even without its address.
            Assert.DoesNotContain("City" + good, names);
            // A second batch: the first record fails validation, while the second passes it with a
            // 25-character GST and fails at the database instead.
            var failed = await _Api.Post("Customer/Customers", new object[] { new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", CustomerName = "Type2" + good, CustomerCategory = "OEM" },
                new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", CustomerName = "Gst" + good, CustomerType = "Domestic", CustomerCategory = "OEM", GSTNo = new string('2', 25) } });
            // A database failure is also reported per record, with the database's text following
            // "Database Error : ".
            Assert.Equal(new[] { "Customer Type can't be null or empty", "Database Error : Data too long for column 'GST' at row 1" }, failed["responseModel"]["errorRecords"].Select(e => e["message"].ToString()));
        }

        [Fact]
        public async Task WebPortalUserJobRenamesBlocksAndGrantsReports()
        {
            string first = "Web" + Unique(), second = "Web" + Unique();
            await _Api.Post("CustomerMaster/InsertCustomerMaster", new { EntityId = 1, UserId = 1, CustomerFlag = "C", CustomerName = first });
            await _Api.Post("CustomerMaster/InsertCustomerMaster", new { EntityId = 1, UserId = 1, CustomerFlag = "C", CustomerName = second });
            var firstId = (await MasterCustomer(first))["CustomerId"];
            var secondId = (await MasterCustomer(second))["CustomerId"];
            // Each customer gets a portal login with a lowercased name.
            await _Api.Post("Customer/Save_UpdateWebUser", new { CustomerId = firstId, UserID = 1, WebUserName = first.ToLower(), WebPassword = "secret" });
            await _Api.Post("Customer/Save_UpdateWebUser", new { CustomerId = secondId, UserID = 1, WebUserName = second.ToLower(), WebPassword = "secret" });

            // Saving again for the same customer changes its login name and password instead of
            // adding a second login.
            var renamed = await _Api.Post("Customer/Save_UpdateWebUser", new { CustomerId = firstId, UserID = 1, WebUserName = "portal-" + first, WebPassword = "other" });
            // Blocks the second customer's login only.
            var blocked = await _Api.Post("Customer/BlockUnBlockWebUser", new { CustomerId = secondId, UserID = 1 });
            // A random customer id matches no customer and ends in the program's generic error
            // message.
            var unknown = await _Api.Post("Customer/BlockUnBlockWebUser", new { CustomerId = Guid.NewGuid(), UserID = 1 });
            // A random user id from 100000 to 999999, so the WebReportUsers rows read back are
            // almost surely this test's own.
            int user = new Random().Next(100000, 1000000);
            // Two report rows are saved for that user: report 1 viewable, report 2 not.
            var access = await _Api.Post("Customer/Save_AccessReportList", new[] { new { ReportID = 1, UserID = user, CanView = true }, new { ReportID = 2, UserID = user, CanView = false } });

            Assert.Equal("Data saved successfully", renamed["message"].ToString());
            var web = (await _Api.Post("Customer/GetWebUser", new { partyid = firstId, UserID = 1 }))["responseModel"].Single();
            Assert.Equal("portal-" + first, web["webUserName"].ToString());
            // The stored password comes back as this fixed string, not as the plain text sent.
            Assert.Equal("79b4d45c281704395d9ea13c1a495842", web["webPassword"].ToString());
            Assert.Equal("Data saved successfully", blocked["message"].ToString());
            Assert.True((bool)(await _Api.Post("Customer/GetWebUser", new { partyid = secondId, UserID = 1 }))["responseModel"].Single()["isBlocked"]);
            // Blocking one login leaves the other unblocked.
            Assert.False((bool)(await _Api.Post("Customer/GetWebUser", new { partyid = firstId, UserID = 1 }))["responseModel"].Single()["isBlocked"]);
            Assert.Equal("The application has encountered an unknown error.", unknown["message"].ToString());
            Assert.Equal("Data Saved SuccessFully", access["responseModel"]["data"]["message"].ToString());
            // Only the viewable row matches CanView = 1.
            var granted = Sql("SELECT ReportID FROM WebReportUsers WHERE UserID = @User AND CanView = 1", new { User = user });
            // Assert.Equal compares the boxed cell with the int 1 as objects, so ReportID must be
            // read back as a 32-bit integer for this to pass.
            Assert.Equal(1, granted.Rows.Cast<System.Data.DataRow>().Single()[0]);
        }

        [Fact]
        public async Task SupplierImportAndGRNJobStoresSuppliersAndTheirReceipts()
        {
            string supplier = "Sup" + Unique(), other = "Sup" + Unique(), item = "IT" + Unique(), uom = "U" + Unique();
            var imported = await _Api.Post("Supplier/Suppliers", new[]
            {
                new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", SupplierName = supplier, SupplierType = "Raw", SupplierCategory = "Metal", VendorCode = "V" + supplier, GSTNo = (string)null, PaymentTermsInDays = 20 },
                new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", SupplierName = other, SupplierType = "Raw", SupplierCategory = "Metal", VendorCode = "V" + other, GSTNo = "29ABCDE1234F1Z5", PaymentTermsInDays = 0 }
            });
            // The item and unit are created first so the receipts' ItemCode and UOM resolve.
            await _Api.Post("PurchaseItemMaster/InsertPurchaseItemmaster", new { EntityId = 1, UserId = 1, ItemName = "Item " + item, ItemCode = item, IsActive = true });
            await _Api.Post("CustomerMaster/InsertUOMMaster", new { UOM = uom });
            // Two receipts of the new item from the first supplier, sent under a company code and
            // a plant code.
            var grn = await _Api.Post("Supplier/GRN", new
            {
                CompanyCode = "SYN", PlantCode = "MP",
                GRNs = new[]
                {
                    new { SupplierName = supplier, VenderCode = "V" + supplier, ItemCode = item, UOM = uom, Rate = 12.5, GRNNo = "G1" + item, GRNDate = new DateTime(2026, 1, 5), InwardQty = 4.0 },
                    new { SupplierName = supplier, VenderCode = "V" + supplier, ItemCode = item, UOM = uom, Rate = 13.0, GRNNo = "G2" + item, GRNDate = new DateTime(2026, 1, 6), InwardQty = 6.0 }
                }
            });

            Assert.Equal("2 Data Inserted Successfully!", imported["responseModel"]["data"]["message"].ToString());
            var suppliers = (await _Api.Get("Supplier/Suppliers/1"))["responseModel"];
            // A null GST comes back as an empty string.
            Assert.Equal("", suppliers.Single(s => s["supplierName"].ToString() == supplier)["gstNo"].ToString());
            Assert.Equal("29ABCDE1234F1Z5", suppliers.Single(s => s["supplierName"].ToString() == other)["gstNo"].ToString());
            // The GRN route answers "stored out of sent" as plain text in data.
            Assert.Equal("2 out of 2 Data Inserted Successfully!", grn["responseModel"]["data"].ToString());
            // Only the supplier with receipts is listed among suppliers with pending invoices.
            var pending = (await _Api.Post("Customer/GetPendingInvoiceSupplier", new { entityId = 1 }))["responseModel"].Select(s => s["customerName"].ToString()).ToList();
            Assert.Contains(supplier, pending);
            Assert.DoesNotContain(other, pending);
            var received = Sql("SELECT SUM(g.TransactionQuantity * g.Rate) FROM GRNTransaction g WHERE g.ItemCode = @Item", new { Item = item });
            // Quantity times rate over both receipts: 4 × 12.5 + 6 × 13 = 50 + 78 = 128.
            Assert.Equal(128m, Convert.ToDecimal(received.Rows[0][0]));
        }

        [Fact]
        public async Task GRNImportRefusesDuplicatesAndReportsEachBadReceipt()
        {
            string supplier = "Sup" + Unique(), item = "IT" + Unique(), uom = "U" + Unique();
            await _Api.Post("Supplier/Suppliers", new[] { new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", SupplierName = supplier, SupplierType = "Raw", SupplierCategory = "Metal", VendorCode = "V" + supplier } });
            await _Api.Post("PurchaseItemMaster/InsertPurchaseItemmaster", new { EntityId = 1, UserId = 1, ItemName = "Item " + item, ItemCode = item, IsActive = true });
            await _Api.Post("CustomerMaster/InsertUOMMaster", new { UOM = uom });
            // Builds one receipt at rate 5. GRNNo is the given letter plus the item code, so the
            // receipt numbers belong to this run.
            object Receipt(string name, string no, double qty) => new { SupplierName = name, VenderCode = "V" + supplier, ItemCode = item, UOM = uom, Rate = 5.0, GRNNo = no + item, GRNDate = new DateTime(2026, 2, 1), InwardQty = qty };

            // Of three receipts only A is valid: B names an unknown supplier and C has zero
            // quantity.
            var mixed = await _Api.Post("Supplier/GRN", new { CompanyCode = "SYN", PlantCode = "MP", GRNs = new[] { Receipt(supplier, "A", 2), Receipt("Nobody" + supplier, "B", 2), Receipt(supplier, "C", 0) } });
            // A second batch repeats A alongside a new receipt D.
            var again = await _Api.Post("Supplier/GRN", new { CompanyCode = "SYN", PlantCode = "MP", GRNs = new[] { Receipt(supplier, "A", 2), Receipt(supplier, "D", 1) } });
            var unknownCompany = await _Api.Post("Supplier/GRN", new { CompanyCode = "NOPE", PlantCode = "MP", GRNs = new[] { Receipt(supplier, "E", 1) } });
            var empty = await _Api.Post("Supplier/GRN", new { CompanyCode = "SYN", PlantCode = "MP", GRNs = new object[0] });

            Assert.Equal("1 out of 3 Data Inserted Successfully!", mixed["responseModel"]["data"].ToString());
            // Sorting by whether a message starts with "Supplier" puts the supplier error first,
            // so the check does not depend on the order the route reports errors in.
            Assert.Equal(new[] { "Supplier 'Nobody" + supplier + "' not found", "InwardQty must be > 0" }, mixed["responseModel"]["errorDetails"].Select(e => e["message"].ToString()).OrderByDescending(m => m.StartsWith("Supplier")));
            // One duplicate refuses the whole batch: D is not stored either, as the final count
            // confirms.
            Assert.Equal("Validation failed", again["responseModel"]["data"].ToString());
            Assert.Equal("GRNNo 'A" + item + "' + ItemCode '" + item + "' already exists", again["responseModel"]["errorDetails"].Single()["message"].ToString());
            // An unknown company code is reported by its value.
            Assert.Equal("Invalid CompanyCode 'NOPE'", unknownCompany["responseModel"]["errorDetails"].Single()["message"].ToString());
            // An empty list is answered with its own message.
            Assert.Equal("No GRN records provided", empty["responseModel"]["data"].ToString());
            // Exactly one receipt row exists for the item: A, from the first batch.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM GRNTransaction g WHERE g.ItemCode = @Item", new { Item = item }).Rows[0][0]));
        }

        [Fact]
        public async Task GateNumberJobAddsRenamesAndDeletesGates()
        {
            string first = "Gate" + Unique(), second = "Gate" + Unique();
            await _Api.Post("CustomerMaster/InsertGateNoDetails", new { GateNo = first, EntityId = 1, PlantId = 1 });
            await _Api.Post("CustomerMaster/InsertGateNoDetails", new { GateNo = second, EntityId = 1, PlantId = 1 });
            // Gate numbers are stored as common data in the "GateNo" group, which is how they are
            // listed.
            var gates = (await _Api.Post("CustomerMaster/FetchCommonDataGroupWise", new { GroupName = "GateNo", EntityId = 1 }))["responseModel"];
            var firstId = gates.Single(g => g["DataValue"].ToString() == first)["CommonDataId"];
            var secondId = gates.Single(g => g["DataValue"].ToString() == second)["CommonDataId"];

            await _Api.Post("CustomerMaster/UpdateGateNoDetails", new { CommonDataId = firstId, GateNo = first + "-East" });
            await _Api.Post("CustomerMaster/DeleteGateNoDetails", new { CommonDataId = secondId });

            // Read by id, the first gate holds its new value.
            Assert.Equal(first + "-East", (await _Api.Post("CustomerMaster/FetchCommonDataIDWise", new { CommonDataId = firstId }))["responseModel"].Single()["DataValue"].ToString());
            var left = (await _Api.Post("CustomerMaster/FetchCommonDataGroupWise", new { GroupName = "GateNo", EntityId = 1 }))["responseModel"].Select(g => g["DataValue"].ToString()).ToList();
            Assert.DoesNotContain(second, left);
            // Neither the deleted gate nor the renamed gate's old name remains in the group.
            Assert.DoesNotContain(first, left);
        }

        [Fact]
        public async Task ProcessMasterJobKeepsParametersAndBlocksAndUnblocks()
        {
            string code = "P" + Unique();
            // The next free sequence number, read before the two inserts use it and the number
            // after it.
            int sequence = (int)(await _Api.Post("CustomerMaster/Fetch_SequenceNo", new { EntityId = 1 }))["responseModel"].Single()["SequenceNo"];
            // The first process gets a parameter; the second gets none.
            await _Api.Post("CustomerMaster/InsertProcessMaster", new { ProcessCode = code, ProcessName = "Fettling " + code, SequenceNo = sequence, ParameterName = "Grinding time", EntityId = 1 });
            await _Api.Post("CustomerMaster/InsertProcessMaster", new { ProcessCode = code + "b", ProcessName = "Shot blast " + code, SequenceNo = sequence + 1, EntityId = 1 });
            var details = (await _Api.Post("CustomerMaster/FetchProcessDetails", new { EntityId = 1 }))["responseModel"];
            var id = details.Single(p => p["ProcessCode"].ToString() == code)["ProcessId"];
            var otherId = details.Single(p => p["ProcessCode"].ToString() == code + "b")["ProcessId"];

            // The update marks the process as an inspection and sends a second parameter.
            await _Api.Post("CustomerMaster/UpdateProcessMaster", new { ProcessId = id, ProcessCode = code, ProcessName = "Fettling " + code, SequenceNo = sequence, IsInspection = true, ParameterName = "Wheel size", EntityId = 1 });
            // ProcessUpate renames the second process, which is then deleted.
            await _Api.Post("CustomerMaster/ProcessUpate", new { ProcessId = otherId, ProcessCode = code + "b", ProcessName = "Blasting " + code });
            await _Api.Post("CustomerMaster/DeleteProcessMaster", new { ProcessId = otherId });

            // Both inserts advanced the sequence, so sequence + 2 is next, and deleting the second
            // process does not lower it.
            Assert.Equal(sequence + 2, (int)(await _Api.Post("CustomerMaster/Fetch_SequenceNo", new { EntityId = 1 }))["responseModel"].Single()["SequenceNo"]);
            // The update added the new parameter beside the first one instead of replacing it.
            Assert.Equal(new[] { "Grinding time", "Wheel size" }, (await _Api.Post("CustomerMaster/FetchProcessParameterMapping", new { ProcessId = id }))["responseModel"].Select(p => p["ParameterName"].ToString()));
            Assert.True((bool)(await _Api.Post("CustomerMaster/FetchProcessName", new { ProcessId = id }))["responseModel"].Single()["IsInspection"]);
            // A deleted process is still readable by id, with IsDeleted set and its new name.
            var blocked = (await _Api.Post("CustomerMaster/FetchProcessName", new { ProcessId = otherId }))["responseModel"].Single();
            Assert.Equal("Blasting " + code, blocked["ProcessName"].ToString());
            Assert.True((bool)blocked["IsDeleted"]);
            // The process-name list leaves deleted processes out. Ids are compared as text because
            // they are JSON tokens.
            Assert.DoesNotContain((await _Api.Post("CustomerMaster/Fetch_ProcessName", new { EntityId = 1 }))["responseModel"], p => p["ProcessId"].ToString() == otherId.ToString());
            // The code check, like the customer checks, ignores the row whose id is given.
            Assert.True((bool)(await _Api.Post("CustomerMaster/CheckProcessCodeExist", new { ProcessCode = code, EntityId = 1 }))["responseModel"]);
            Assert.False((bool)(await _Api.Post("CustomerMaster/CheckProcessCodeExist", new { ProcessCode = code, ProcessId = id, EntityId = 1 }))["responseModel"]);

            // Unblocking brings the process back into the list.
            await _Api.Post("CustomerMaster/UnblockProcessMaster", new { ProcessId = otherId });
            Assert.Contains((await _Api.Post("CustomerMaster/Fetch_ProcessName", new { EntityId = 1 }))["responseModel"], p => p["ProcessId"].ToString() == otherId.ToString());
        }

        [Fact]
        public async Task SpecialRequirementJobKeepsParametersAndDeletes()
        {
            string code = "R" + Unique();
            // The first requirement has a parameter; the second has none.
            await _Api.Post("CustomerMaster/InsertIntoSpRequirementMaster", new { Code = code, Name = "Painting " + code, ParameterName = "Colour", EntityId = 1 });
            await _Api.Post("CustomerMaster/InsertIntoSpRequirementMaster", new { Code = code + "b", Name = "Packing " + code, EntityId = 1 });
            var rows = (await _Api.Post("CustomerMaster/FetchSpRequirementDetail", new { EntityId = 1 }))["responseModel"];
            // The detail list can hold more than one row per requirement, one per parameter, so
            // the first row is enough to get its id.
            var id = rows.First(r => r["Code"].ToString() == code)["SpRequirementId"];
            var otherId = rows.Single(r => r["Code"].ToString() == code + "b")["SpRequirementId"];

            // The update renames the requirement and adds a second parameter.
            await _Api.Post("CustomerMaster/UpdateSpRequirementMaster", new { SpRequirementId = id, Code = code, Name = "Coating " + code, ParameterName = "Thickness", EntityId = 1 });
            // Read before the parameter delete, so it still lists both parameters.
            var parameters = (await _Api.Post("CustomerMaster/FetchSpRequirementDetail", new { SpRequirementId = id, EntityId = 1 }))["responseModel"];
            await _Api.Post("CustomerMaster/DeleteRequirementParameter", new { ParameterId = parameters.Single(p => p["ParameterName"].ToString() == "Colour")["ParameterId"] });
            await _Api.Post("CustomerMaster/DeleteFromSpRequirement", new { SpRequirementId = otherId });

            // Both parameters appear, one row each, in the order they were added.
            Assert.Equal(new[] { "Colour", "Thickness" }, parameters.Select(p => p["ParameterName"].ToString()));
            // After the first parameter is deleted, one row remains, carrying the new name.
            var left = (await _Api.Post("CustomerMaster/FetchSpRequirementDetail", new { SpRequirementId = id, EntityId = 1 }))["responseModel"].Single();
            Assert.Equal("Coating " + code, left["RequirementName"].ToString());
            Assert.Equal("Thickness", left["ParameterName"].ToString());
            // CheckCodeDuplicate counts matching codes: 1 without an id, 0 when the requirement's
            // own id is given, and 0 for the deleted requirement's code.
            Assert.Equal(1, (int)(await _Api.Post("CustomerMaster/CheckCodeDuplicate", new { Code = code, EntityId = 1 }))["responseModel"]);
            Assert.Equal(0, (int)(await _Api.Post("CustomerMaster/CheckCodeDuplicate", new { Code = code, SpRequirementId = id, EntityId = 1 }))["responseModel"]);
            Assert.Equal(0, (int)(await _Api.Post("CustomerMaster/CheckCodeDuplicate", new { Code = code + "b", EntityId = 1 }))["responseModel"]);
        }

        [Fact]
        public async Task UnitOfMeasurementJobAddsRenamesAndBlocksUnits()
        {
            string first = "U" + Unique(), second = "U" + Unique();
            await _Api.Post("CustomerMaster/InsertUOMMaster", new { UOM = first });
            await _Api.Post("CustomerMaster/InsertUOMMaster", new { UOM = second });
            var units = (await _Api.Get("CustomerMaster/FetchUOMDetails"))["responseModel"];
            var firstId = units.Single(u => u["UOM"].ToString() == first)["UOMId"];
            var secondId = units.Single(u => u["UOM"].ToString() == second)["UOMId"];

            await _Api.Post("CustomerMaster/UpdateUOMMaster", new { UOMId = firstId, UOM = first + "kg" });
            // Deleting a unit deactivates it rather than removing it.
            await _Api.Post("CustomerMaster/DeleteUOMDetails", new { UOMId = secondId });

            // The active list leaves out the deactivated unit and shows the renamed one.
            var active = (await _Api.Get("CustomerMaster/FetchUOM"))["responseModel"].Select(u => u["UOM"].ToString()).ToList();
            Assert.Contains(first + "kg", active);
            Assert.DoesNotContain(second, active);
            // The full list still holds the deactivated unit, with IsActive false.
            Assert.False((bool)(await _Api.Get("CustomerMaster/FetchUOMDetails"))["responseModel"].Single(u => u["UOM"].ToString() == second)["IsActive"]);
            // CheckUOMExists answers a count that leaves out the row whose id is given.
            Assert.Equal(1, (int)(await _Api.Post("CustomerMaster/CheckUOMExists", new { UOM = first + "kg" }))["responseModel"]);
            Assert.Equal(0, (int)(await _Api.Post("CustomerMaster/CheckUOMExists", new { UOM = first + "kg", UOMId = firstId }))["responseModel"]);
        }
    }
}

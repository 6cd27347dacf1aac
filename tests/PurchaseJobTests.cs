/*
 * Integration tests for the purchase module that call the HTTP API through the shared ApiFixture
 * and check what each route answers. The helpers at the top seed rows and return the ids that
 * later calls need. Items go in through the item master's insert route, and everything else is
 * written straight into tables with SQL. Each test builds up in order: items and suppliers first,
 * then the bills, inwards, indents or orders that point at them, then the routes under test. Every
 * code and name carries the Unique() suffix, so a test can pick its own rows out of lists that
 * hold other tests' rows too. Export routes are fetched as PDF and checked through the text
 * extracted from them.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;
using static synoNor.Tests.ApiFixture;

namespace synoNor.Tests
{
    /// <summary>
    /// The jobs of the purchase module. Registers that no route writes (bills, bill passes,
    /// payments, indents, RFQs, quotations, evaluations, plans, BOMs, service items) read rows the
    /// tests insert as their own data.
    /// </summary>
    [Collection("api")]
    public class PurchaseJobTests
    {
        /// <summary>
        /// The fixture xUnit hands in for the "api" collection. Every HTTP call and token request
        /// in this class goes through it.
        /// </summary>
        private readonly ApiFixture _Api;

        public PurchaseJobTests(ApiFixture api)
        {
            _Api = api;
        }

        /// <summary>An item made through the item master's own insert route.</summary>
        private async Task<Guid> CreateItem(string code, object fields = null)
        {
            // The id is chosen here and sent in the body, so the caller has it without looking the
            // new item up afterwards.
            var id = Guid.NewGuid();
            // Entity 1 and user 1 are the ones the tests here work under. The name is derived from
            // the code, so code "R3…" becomes "Item R3…", which the register tests match on.
            var body = JObject.FromObject(new { EntityId = 1, UserId = 1, PurchaseItemID = id, ItemCode = code, ItemName = "Item " + code });
            // Extra fields are merged over the defaults. A property of the same name in fields
            // replaces the default value, and a new one, such as StoreId or IsActive = false, is
            // added.
            if (fields != null)
                body.Merge(JObject.FromObject(fields));
            // The route answers 1 in responseModel on success. Any other answer fails the calling
            // test here, not later at a lookup that finds nothing.
            Assert.Equal(1, (int)(await _Api.Post("PurchaseItemMaster/InsertPurchaseItemmaster", body))["responseModel"]);
            return id;
        }

        /// <summary>A supplier of entity 1 (suppliers are another module's master).</summary>
        private static Guid CreateSupplier(string name)
        {
            // Suppliers are CustomerMaster rows of entity 1 with CustomerFlag 'S'. Guids go into
            // SQL as strings, which is why every id passed to Sql in this class is turned with
            // ToString().
            var id = Guid.NewGuid();
            Sql("INSERT INTO CustomerMaster (CustomerId, EntityId, CustomerFlag, CustomerName) VALUES (@Id, 1, 'S', @Name)", new { Id = id.ToString(), Name = name });
            return id;
        }

        /// <summary>A booked supplier bill with its lines (bills are booked outside this program's routes).</summary>
        private static Guid CreateInvoice(Guid supplier, string number, DateTime date, decimal total, long? grn = null, params (Guid Item, decimal Qty, decimal Rate)[] lines)
        {
            var id = Guid.NewGuid();
            // Entry number and current invoice number are both the given number, and the
            // supplier's own number is that number with "S-" in front. Both the ex-tax and
            // incl-tax totals take total as given, and nothing sums the lines. Callers keep the
            // two consistent themselves: for example 10×50 + 5×100 = 1000, plus a 150 charge,
            // gives the 1150 that the bill register test passes in.
            Sql("INSERT INTO PurchaseInvoiceMaster (PurchaseInvoiceId, EntityId, CrntInvoice, EntryNo, InvoiceDate, SupplierId, SupplierInvoiceNo, GRNId, TotalAmountExTax, TotalAmountInclTax, CreatedBy) " +
                "VALUES (@Id, 1, @No, @No, @Date, @Supplier, CONCAT('S-', @No), @Grn, @Total, @Total, 1)", new { Id = id.ToString(), No = number, Date = date, Supplier = supplier.ToString(), Grn = grn, Total = total });
            // Each tuple becomes one PurchaseInvoiceTrans row. With no tuples the bill is a header
            // only, which is how the payment test and the month-total check use it.
            foreach (var line in lines)
                Sql("INSERT INTO PurchaseInvoiceTrans (PurchaseInvoiceId, PurchaseItemId, Qty, Rate) VALUES (@Id, @Item, @Qty, @Rate)", new { Id = id.ToString(), Item = line.Item.ToString(), line.Qty, line.Rate });
            return id;
        }

        /// <summary>An inward (GRN) with one line; answers its numeric id.</summary>
        private static long CreateGrn(Guid supplier, string number, DateTime date, Guid item, decimal qty, decimal rate)
        {
            // Insert answers the numeric key of the new GRN row. The item line below, and later
            // bills, bill passes and evaluations, refer to the inward by this key.
            long id = Insert("INSERT INTO GRN (GRNNo, GRNDate, SupplierId, EntityId) VALUES (@No, @Date, @Supplier, 1)",
                new { No = number, Date = date, Supplier = supplier.ToString() });
            // The single line carries the item, quantity and rate. The analytics test later links
            // bill lines to it through its GRNItemId.
            Sql("INSERT INTO GRNItem (GRNId, PurchaseItemId, Qty, Rate) VALUES (@Id, @Item, @Qty, @Rate)", new { Id = id, Item = item.ToString(), Qty = qty, Rate = rate });
            return id;
        }

        /// <summary>Posts to an export route and answers the text of the PDF it sends back.</summary>
        private async Task<string> ExportedPdf(string path, object body)
        {
            // A fresh token is requested for each export, and the access_token field of the token
            // response becomes the bearer token.
            string token = (string)JObject.Parse(await (await _Api.RequestToken("admin", "admin", "1")).Content.ReadAsStringAsync())["access_token"];
            // The request is built by hand under the same api/v1/ prefix, with a JSON body, so the
            // response can be read as raw bytes.
            var request = new HttpRequestMessage(HttpMethod.Post, "api/v1/" + path) { Content = new StringContent(JObject.FromObject(body).ToString(), System.Text.Encoding.UTF8, "application/json") };
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            var response = await _Api.Client.SendAsync(request);
            // A route that fails answers with something other than a PDF. This check stops the
            // test before those bytes reach the text extraction.
            Assert.Equal("application/pdf", response.Content.Headers.ContentType?.MediaType);
            // PdfText takes a file path, so the bytes go to a temporary file. The finally block
            // deletes that file whether or not extraction throws.
            string file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(file, await response.Content.ReadAsByteArrayAsync());
            try { return PdfText(file); }
            finally { System.IO.File.Delete(file); }
        }

        /// <summary>A purchase indent with one line; answers the indent's and the line's ids.</summary>
        private static (long Indent, long Line) CreateIndent(string code, DateTime date, Guid item, decimal qty, string reference = null)
        {
            // RequiredBy is set to the indent date itself. The reference number is optional; only
            // the approval test sets it, so it can count orders by it later.
            long indent = Insert("INSERT INTO PurchaseIndentMaster (EntityId, Indent_Code, IndentDate, RequiredBy, ReferenceDocNo) VALUES (1, @Code, @Date, @Date, @Reference)",
                new { Code = code, Date = date, Reference = reference });
            // The line's id is returned as well, because purchase order lines cite an indent line
            // through IndentTransID.
            long line = Insert("INSERT INTO PurchaseIndentTrans (IndentID, PurchaseItemId, Qty) VALUES (@Indent, @Item, @Qty)",
                new { Indent = indent, Item = item.ToString(), Qty = qty });
            return (indent, line);
        }

        /// <summary>A series of vouchers of the given type (2 purchase orders, 3 inwards).</summary>
        private static void CreateSeries(string name, int type) =>
            Sql("INSERT INTO InvoiceSeriesMaster (InvoiceSeriesName, SeriesType, EntityId) VALUES (@Name, @Type, 1)", new { Name = name, Type = type });

        [Fact]
        public async Task ItemTypeGroupAndCategoryMastersAreAddedEditedAndSwitchedOff()
        {
            string u = Unique();
            // Two groups are made so that one can be switched off while the other stays as the
            // category's parent.
            foreach (var code in new[] { "GA" + u, "GB" + u })
                Assert.Equal(1, (int)(await _Api.Post("PurchaseItemMaster/InsertPurchaseItemGroup", new { EntityId = 1, UserId = 1, Code = code, Name = "Group " + code, ShortCode = "G" }))["responseModel"]);
            Assert.Equal(1, (int)(await _Api.Post("PurchaseItemMaster/InsertPurchaseItemType", new { EntityId = 1, UserId = 1, Code = "T" + u, Name = "Type " + u, ShortCode = "T" }))["responseModel"]);
            // These inserts send no ids, so the groups are read back and found by code to learn
            // the ids the server gave them.
            var groups = (await _Api.Post("PurchaseItemMaster/FetchPurchaseItemGroup", new { EntityId = 1 }))["responseModel"];
            var kept = groups.Single(g => (string)g["GroupCode"] == "GA" + u);
            var dropped = groups.Single(g => (string)g["GroupCode"] == "GB" + u);
            // The category hangs under the group that stays active. The later category fetch shows
            // that group through its GroupName.
            await _Api.Post("PurchaseItemMaster/InsertPurchaseItemCategory", new { EntityId = 1, UserId = 1, Code = "C" + u, Name = "Category " + u, ShortCode = "C", PurchaseItemGroupId = kept["PurchaseItemGroupId"] });
            var type = (await _Api.Post("PurchaseItemMaster/FetchPurchaseItemType", new { EntityId = 1 }))["responseModel"].Single(t => (string)t["TypeCode"] == "T" + u);

            // The update sends the code unchanged along with a new name and short code. Only the
            // new name is checked afterwards.
            await _Api.Post("PurchaseItemMaster/UpdatePurchaseItemType", new { Id = type["PurchaseItemTypeId"], Code = "T" + u, Name = "Type renamed " + u, ShortCode = "TR" });
            // IsActive false switches the second group off without deleting it: it is still
            // fetched, with IsActive false.
            await _Api.Post("PurchaseItemMaster/ActiveInActicvePurchaseItemGroup", new { Id = dropped["PurchaseItemGroupId"], IsActive = false });

            var category = (await _Api.Post("PurchaseItemMaster/FetchPurchaseItemCategory", new { EntityId = 1 }))["responseModel"].Single(c => (string)c["CategoryCode"] == "C" + u);
            Assert.Equal("Group GA" + u, (string)category["GroupName"]);
            Assert.Equal("Type renamed " + u, (string)(await _Api.Post("PurchaseItemMaster/FetchPurchaseItemType", new { EntityId = 1 }))["responseModel"].Single(t => (string)t["TypeCode"] == "T" + u)["TypeName"]);
            Assert.False((bool)(await _Api.Post("PurchaseItemMaster/FetchPurchaseItemGroup", new { EntityId = 1 }))["responseModel"].Single(g => (string)g["GroupCode"] == "GB" + u)["IsActive"]);
            // The purchase pages' group drop-down offers only the active groups.
            var offered = (await _Api.Post("PurchaseItem/GetItemGroup", new { EntityID = 1 }))["responseModel"].Select(g => (string)g["groupName"]).ToList();
            // This route's JSON uses the lower-case property name groupName, unlike the
            // PurchaseItemMaster fetches above.
            Assert.Contains("Group GA" + u, offered);
            Assert.DoesNotContain("Group GB" + u, offered);
        }

        [Fact]
        public async Task PurchaseItemMasterAddsAndEditsItemsAndFindsDuplicateCodesNamesAndShortCodes()
        {
            string u = Unique();
            // The first item gets a short code and a rate through the merged fields. The second's
            // short code is the one its update later keeps.
            var first = await CreateItem("A" + u, new { ShortCode = "SA" + u, Rate = 12.5m });
            var second = await CreateItem("B" + u, new { ShortCode = "SB" + u });

            // The update resends code and short code unchanged, changes the name and sets the rate
            // to 40, with IsActive true.
            await _Api.Post("PurchaseItemMaster/UpdatePurchaseItemmaster", new { PurchaseItemID = second, ItemCode = "B" + u, ItemName = "Renamed " + u, ShortCode = "SB" + u, Rate = 40m, IsActive = true });

            // The renamed item is read back by id through the register's detail route, and the
            // test expects exactly one row.
            var details = (await _Api.Post("PurchaseItemRegister/GetDetailsFromPurchaseItemMaster", new { PurchaseItemId = second }))["responseModel"].Single();
            Assert.Equal("Renamed " + u, (string)details["ItemName"]);
            Assert.Equal(40m, (decimal)details["Rate"]);
            // A code, name or short code already used by another item is found; the item's own is not.
            Assert.Equal(first.ToString(), (string)(await _Api.Post("PurchaseItemMaster/CheckItemCodeExist", new { EntityId = 1, ItemCode = "A" + u }))["responseModel"].Single()["PurchaseItemID"]);
            // Passing the item's own id leaves that item out of the search. A single row still
            // comes back, but its PurchaseItemID is empty.
            Assert.Equal("", (string)(await _Api.Post("PurchaseItemMaster/CheckItemCodeExist", new { EntityId = 1, ItemCode = "A" + u, PurchaseItemID = first }))["responseModel"].Single()["PurchaseItemID"]);
            // Searching for the second item's new name while posing as the first item finds the
            // second.
            Assert.Equal(second.ToString(), (string)(await _Api.Post("PurchaseItemMaster/CheckItemNameExistOrNot", new { EntityId = 1, ItemName = "Renamed " + u, PurchaseItemID = first }))["responseModel"].Single()["PurchaseItemID"]);
            // The short-code check answers a boolean. It is true when another item holds the code,
            // and false (next line) when the asking item is the holder itself.
            Assert.True((bool)(await _Api.Post("PurchaseItemMaster/CheckPurchaseItemShortCode", new { EntityId = 1, ShortCode = "SA" + u, PurchaseItemID = second }))["responseModel"]);
            Assert.False((bool)(await _Api.Post("PurchaseItemMaster/CheckPurchaseItemShortCode", new { EntityId = 1, ShortCode = "SA" + u, PurchaseItemID = first }))["responseModel"]);
        }

        [Fact]
        public async Task PurchaseItemMasterKeepsStoresAndMapsDepartments()
        {
            string u = Unique();
            var kept = Guid.NewGuid();
            var dropped = Guid.NewGuid();
            // Stores take their id from the caller, so the test knows both ids without reading
            // them back.
            await _Api.Post("PurchaseItemMaster/InsertStoreDetails", new { EntityId = 1, Id = kept, Code = "S1" + u, Name = "Store one " + u });
            await _Api.Post("PurchaseItemMaster/InsertStoreDetails", new { EntityId = 1, Id = dropped, Code = "S2" + u, Name = "Store two " + u });
            await _Api.Post("PurchaseItemMaster/UpdateStoreDetails", new { Id = kept, Code = "S1" + u, Name = "Main store " + u });
            await _Api.Post("PurchaseItemMaster/DeleteStoreDetails", new { Id = dropped });

            // StoreCode may be null, hence the ?? guard. Of this test's two stores, the deleted
            // one no longer shows and the kept one carries its new name, so exactly one row is
            // expected.
            var stores = (await _Api.Post("PurchaseItemMaster/FetchStoreCode", new { EntityId = 1 }))["responseModel"].Where(s => ((string)s["StoreCode"] ?? "").EndsWith(u)).ToList();
            Assert.Equal("Main store " + u, (string)stores.Single()["StoreName"]);

            var item = await CreateItem("D" + u, new { StoreId = kept });
            // Departments are inserted by SQL. Insert's answer is cast to int for the DepartmentId
            // the mapping route receives.
            var departments = new[] { "Melting " + u, "Molding " + u }.Select(name => (int)Insert("INSERT INTO DepartmentMaster (DepartmentName, EntityId) VALUES (@Name, 1)", new { Name = name })).ToList();
            foreach (var department in departments)
                await _Api.Post("PurchaseItemMaster/DepartmentInsert", new { PurchaseItemID = item, DepartmentId = department });
            // Unmapping the first department leaves the second, Molding, as the item's one
            // mapping.
            await _Api.Post("PurchaseItemMaster/DepartmentDelete", new { PurchaseItemID = item, DepartmentId = departments[0] });

            var mapped = (await _Api.Post("PurchaseItemMaster/FetchDepartmentMapped", new { PurchaseItemID = item }))["responseModel"];
            Assert.Equal("Molding " + u, (string)mapped.Single()["DepartmentName"]);
            // The register's detail route shows the StoreId merged into the item as the store's
            // current, renamed name.
            Assert.Equal("Main store " + u, (string)(await _Api.Post("PurchaseItemRegister/GetPurchaseItemMasterDetails", new { EntityId = 1, PurchaseItemId = item }))["responseModel"].Single()["StoreName"]);
        }

        [Fact]
        public async Task PurchaseItemLookupsKeepToTheGroupSubGroupAndTypeAndSkipDeletedAndInactiveItems()
        {
            string u = Unique();
            // Group, sub-group and type ids are chosen here and sent in, so the items can name
            // them without a read-back.
            Guid group = Guid.NewGuid(), subGroup = Guid.NewGuid(), type = Guid.NewGuid();
            await _Api.Post("PurchaseItemMaster/InsertPurchaseItemGroup", new { EntityId = 1, Id = group, Code = "LG" + u, Name = "Lookup group " + u });
            await _Api.Post("PurchaseItemMaster/InsertPurchaseItemCategory", new { EntityId = 1, Id = subGroup, Code = "LC" + u, Name = "Lookup sub-group " + u, PurchaseItemGroupId = group });
            await _Api.Post("PurchaseItemMaster/InsertPurchaseItemType", new { EntityId = 1, Id = type, Code = "LT" + u, Name = "Lookup type " + u });
            var inSubGroup = new { PurchaseItemGroupId = group, PurchaseItemCategoryId = subGroup };
            // Five items cover the cases. L1 has group, sub-group and type; L2 has group and
            // sub-group; L3 has the same but is inactive; L4 has the same but is deleted below; L5
            // has the group alone.
            await CreateItem("L1" + u, new { PurchaseItemGroupId = group, PurchaseItemCategoryId = subGroup, PurchaseItemTypeId = type });
            await CreateItem("L2" + u, inSubGroup);
            await CreateItem("L3" + u, new { PurchaseItemGroupId = group, PurchaseItemCategoryId = subGroup, IsActive = false });
            var deleted = await CreateItem("L4" + u, inSubGroup);
            await CreateItem("L5" + u, new { PurchaseItemGroupId = group });
            // Deletion goes through the register's route, with a user id.
            await _Api.Post("PurchaseItemRegister/DeleteFromPurchaseItemMaster", new { PurchaseItemId = deleted, UserId = 1 });

            // Local helper. Each lookup body starts with entity 1 and OnlyPurchaseItem true, the
            // filter is merged in, and the item codes come back in the order the route gives them.
            async Task<string[]> Codes(object filter)
            {
                var body = JObject.FromObject(new { EntityID = 1, OnlyPurchaseItem = true });
                body.Merge(JObject.FromObject(filter));
                return (await _Api.Post("PurchaseItem/GetPurchaseItemCodeList", body))["responseModel"].Select(i => (string)i["itemCode"]).ToArray();
            }

            // Group plus sub-group keeps L1 and L2. L3 drops out as inactive, L4 as deleted, and
            // L5 for lacking the sub-group.
            Assert.Equal(new[] { "L1" + u, "L2" + u }, await Codes(new { itemGroupId = group, ItemSubGroupId = subGroup }));
            // The type filter alone keeps L1, the one item given that type.
            Assert.Equal(new[] { "L1" + u }, await Codes(new { ItemTypeId = type }));
            // AllItem brings the inactive L3 back, but the deleted L4 stays out.
            Assert.Equal(new[] { "L1" + u, "L2" + u, "L3" + u, "L5" + u }, await Codes(new { itemGroupId = group, AllItem = true }));
            // The name lookup keeps to the same filters.
            var names = (await _Api.Post("PurchaseItem/GetPurchaseItemList", new { EntityID = 1, itemGroupId = group, ItemSubGroupId = subGroup }))["responseModel"].Select(i => (string)i["itemCode"]);
            // The codes are sorted before comparing, so this check does not rest on the order the
            // route returns.
            Assert.Equal(new[] { "L1" + u, "L2" + u }, names.OrderBy(c => c));
        }

        [Fact]
        public async Task PurchaseItemRegisterListsCountsAndDeletesItemsOfAGroup()
        {
            string u = Unique();
            var group = Guid.NewGuid();
            await _Api.Post("PurchaseItemMaster/InsertPurchaseItemGroup", new { EntityId = 1, Id = group, Code = "RG" + u, Name = "Register group " + u });
            // R1 has a minimum stock level, R2 is inactive and R3 is plain, all in one fresh
            // group.
            var first = await CreateItem("R1" + u, new { PurchaseItemGroupId = group, MinStockLevel = 5m });
            var second = await CreateItem("R2" + u, new { PurchaseItemGroupId = group, IsActive = false });
            await CreateItem("R3" + u, new { PurchaseItemGroupId = group });
            var filter = new { EntityId = 1, PurchaseItemGroupId = group };

            // With three items and pages of two, page 2 holds only the third, R3.
            var page = (await _Api.Post("PurchaseItemRegister/GetPurchaseItemMasterDetails", new { EntityId = 1, PurchaseItemGroupId = group, PageNumber = 2, PageSize = 2 }))["responseModel"];
            Assert.Equal("Item R3" + u, (string)page.Single()["ItemName"]);
            // The total ignores paging and counts all 3 items of the group.
            Assert.Equal(3, (int)(await _Api.Post("PurchaseItemRegister/GetTotalPurchaseItemMasterDetails", filter))["responseModel"]);
            // Here the IsActive filter is an int. Value 1 counts R1 and R3, and value 0 (next
            // line) lists R2 alone.
            Assert.Equal(2, (int)(await _Api.Post("PurchaseItemRegister/GetTotalPurchaseItemMasterDetails", new { EntityId = 1, PurchaseItemGroupId = group, IsActive = 1 }))["responseModel"]);
            Assert.Equal("Item R2" + u, (string)(await _Api.Post("PurchaseItemRegister/GetPurchaseItemMasterDetails", new { EntityId = 1, PurchaseItemGroupId = group, IsActive = 0 }))["responseModel"].Single()["ItemName"]);

            // Deleting R1 answers 1. The Excel feed, whose filter sets no IsActive, then lists R2
            // and R3, including the inactive R2.
            Assert.Equal(1, (int)(await _Api.Post("PurchaseItemRegister/DeleteFromPurchaseItemMaster", new { PurchaseItemId = first, UserId = 1 }))["responseModel"]);
            var left = (await _Api.Post("PurchaseItemRegister/GetPurchaseItemDetailsExcel", filter))["responseModel"].Select(i => (string)i["ItemCode"]);
            Assert.Equal(new[] { "R2" + u, "R3" + u }, left);
        }

        [Fact]
        public async Task PurchaseItemImportAddsItemsWithSuppliersAndParametersAndReportsBadRows()
        {
            string u = Unique();
            string supplier = "Import supplier " + u;
            // Import rows name their suppliers instead of giving ids, so the supplier must exist
            // by that name first.
            CreateSupplier(supplier);
            // Local factory for one import row: KG as both units with ratio 1, material type BOQ,
            // two parameters, and one supplier link by name with a product name.
            object Item(string code, string supplierName) => new
            {
                ItemCode = code, ItemName = "Imported " + code, UOM = "KG", SecondaryUOM = "KG", ConversionRatio = 1, MaterialType = "BOQ", MinStockLevel = 3,
                ItemParameters = new[] { "C %", "Si %" }, SupplierDetails = new[] { new { SupplierName = supplierName, ProductName = "Product " + code } }
            };

            // Three rows go in one call, and the third names a supplier that was never created.
            var answer = await _Api.Post("PurchaseItem/PurchaseItems", new { CompanyName = "synoNor Foundry", PurchaseItems = new[] { Item("I1" + u, supplier), Item("I2" + u, supplier), Item("I3" + u, "Nobody " + u) } });
            // The good rows are kept even though one fails. The answer counts 2 of 3 and lists one
            // error, which names the missing supplier.
            Assert.Equal("2 out of 3 Data Inserted Successfully!", (string)answer["responseModel"]["data"]);
            Assert.Equal("Supplier with Name: Nobody " + u + " does not exists!", (string)answer["responseModel"]["errorDetails"].Single()["message"]);

            // The items are read back through a GET and narrowed to this test's codes by their
            // suffix.
            var items = (await _Api.Get("PurchaseItem/PurchaseItems/1"))["responseModel"].Where(i => ((string)i["itemCode"] ?? "").EndsWith(u)).ToList();
            Assert.Equal(new[] { "I1" + u, "I2" + u }, items.Select(i => (string)i["itemCode"]).OrderBy(c => c));
            Assert.All(items, i => Assert.Equal("BOQ", (string)i["materialType"]));
            // Both items were given the same parameters and supplier, so taking the first of the
            // filtered list works whatever its order.
            Assert.Equal(new[] { "C %", "Si %" }, items[0]["itemParameters"].Select(p => (string)p));
            Assert.Equal(supplier, (string)items[0]["supplierDetails"].Single()["supplierName"]);

            // Importing an existing code again is reported as an error that names the code.
            var again = await _Api.Post("PurchaseItem/PurchaseItems", new { CompanyName = "synoNor Foundry", PurchaseItems = new[] { Item("I1" + u, supplier) } });
            Assert.Equal("ItemCode: I1" + u + " already exists", (string)again["responseModel"]["errorDetails"].Single()["message"]);
        }

        [Fact]
        public async Task SupplierBillRegisterFiltersListsLinesExportsAndDeletesBills()
        {
            string u = Unique();
            var supplier = CreateSupplier("Bill supplier " + u);
            var item = await CreateItem("SB" + u);
            var date = new DateTime(2021, 3, 10);
            // PB1 has two lines, 10×50 and 5×100, each 500. Its total of 1150 is those 1000 plus
            // the 150 freight charge inserted below. PB2 is one line, 3×100 = 300, dated a day
            // later.
            var first = CreateInvoice(supplier, "PB1" + u, date, 1150m, null, (item, 10m, 50m), (item, 5m, 100m));
            var second = CreateInvoice(supplier, "PB2" + u, date.AddDays(1), 300m, null, (item, 3m, 100m));
            // The charge's name is what the PDF check below looks for.
            Sql("INSERT INTO PurchaseInvoiceCharge (PurchaseInvoiceId, ChargeId, ChargeName, ChargeAmount) VALUES (@Id, 1, 'Freight', 150)", new { Id = first.ToString() });
            // The window starts on PB1's date and runs five days, so it holds both bills.
            var filter = new { EntityId = 1, SupplierId = supplier, StartDate = date, EndDate = date.AddDays(5) };

            // This route wraps its rows: the first element's Table holds the bills, with the later
            // PB2 first.
            var bills = (await _Api.Post("SupplierBillBookingRegister/GetPurchaseInvoiceRegister", filter))["responseModel"][0]["Table"];
            Assert.Equal(new[] { "PB2" + u, "PB1" + u }, bills.Select(b => (string)b["CrntInvoice"]));
            Assert.Equal(2, (int)(await _Api.Post("SupplierBillBookingRegister/GetTotalPurchaseInvoiceRegister", filter))["responseModel"]);
            var lines = (await _Api.Post("SupplierBillBookingRegister/GetDispatchItemDetails", new { PurchaseInvoiceId = first }))["responseModel"];
            // Each line amount is quantity times rate, 500 and 500.
            Assert.Equal(new[] { 500m, 500m }, lines.Select(l => (decimal)l["Amount"]));
            string pdf = await ExportedPdf("SupplierBillBookingRegister/PurchaseInvoiceRegisterExport", filter);
            Assert.Contains("PB1" + u, pdf);
            Assert.Contains("Freight", pdf);

            // The check answers 0 because no payment row cites PB2; the payment test shows 1 for a
            // paid bill. The delete then answers 1, and the register keeps PB1 alone.
            Assert.Equal(0, (int)(await _Api.Post("SupplierBillBookingRegister/CheckAccountPayble", new { EntityId = 1, PurchaseInvoiceId = second }))["responseModel"]);
            Assert.Equal(1, (int)(await _Api.Post("SupplierBillBookingRegister/DeleteDispatch", new { PurchaseInvoiceId = second, UserId = 1 }))["responseModel"]);
            Assert.Equal("PB1" + u, (string)(await _Api.Post("SupplierBillBookingRegister/GetPurchaseInvoiceRegister", filter))["responseModel"][0]["Table"].Single()["CrntInvoice"]);
        }

        [Fact]
        public async Task BillPassRegisterFiltersByTheGrnTheLookupAnswersAndDeletesAPass()
        {
            string u = Unique();
            var supplier = CreateSupplier("Pass supplier " + u);
            var item = await CreateItem("BP" + u);
            var date = new DateTime(2021, 4, 1);
            // Two inwards of one item from one supplier, both at rate 20: G1 of 10 (200) and G2 of
            // 4 (80).
            long grn1 = CreateGrn(supplier, "G1" + u, date, item, 10m, 20m), grn2 = CreateGrn(supplier, "G2" + u, date, item, 4m, 20m);
            var invoice1 = CreateInvoice(supplier, "BI1" + u, date, 200m, grn1, (item, 10m, 20m));
            var invoice2 = CreateInvoice(supplier, "BI2" + u, date, 80m, grn2, (item, 4m, 20m));
            // Each bill gets one pass for its full amount, and the database's UUID() supplies the
            // BillPassId.
            foreach (var (invoice, grn, amount) in new[] { (invoice1, grn1, 200m), (invoice2, grn2, 80m) })
                Sql("INSERT INTO InvoiceBillPass (BillPassId, EntityId, PurchaseInvoiceId, GRNId, PassDate, PassAmount, CreatedBy) VALUES (UUID(), 1, @Invoice, @Grn, @Date, @Amount, 1)",
                    new { Invoice = invoice.ToString(), Grn = grn, Date = date, Amount = amount });

            // The GRN filter lookup is a GET. G2 is found in it by number, to take the id the
            // register filters on.
            var grnChoice = (await _Api.Get("BillPassRegister/GetGrnNoRegisterFilter"))["responseModel"].Single(g => (string)g["GRNNo"] == "G2" + u);
            // Filtering by G2's id leaves one pass, BI2's, of 80.
            var passes = (await _Api.Post("BillPassRegister/GetInvoicePass", new { entityId = 1, InwardId = grnChoice["GRNId"] }))["responseModel"];
            var pass = passes.Single();
            Assert.Equal("BI2" + u, (string)pass["InvoiceNo"]);
            Assert.Equal(80m, (decimal)pass["PassAmount"]);

            // The detail route joins the pass to its inward, giving G2's number and the amount of
            // 80.
            var detail = (await _Api.Post("BillPassRegister/BillPassDetail", new { BillPassId = pass["BillPassId"] }))["responseModel"].Single();
            Assert.Equal("G2" + u, (string)detail["GRNNo"]);
            Assert.Equal(80m, (decimal)detail["Amount"]);
            Assert.Contains("BI2" + u, await ExportedPdf("BillPassRegister/BillPassRegisterExport", new { entityId = 1, BillPassId = pass["BillPassId"] }));

            // After the delete, one row for G2 still comes back, with an empty BillPassId. BI1's
            // pass is untouched and is still found by invoice id.
            Assert.Equal(1, (int)(await _Api.Post("BillPassRegister/DeleteInvoiceBillPass", new { BillPassId = pass["BillPassId"], UserId = 1 }))["responseModel"]);
            Assert.Equal("", (string)(await _Api.Post("BillPassRegister/GetInvoicePass", new { entityId = 1, InwardId = grn2 }))["responseModel"].Single()["BillPassId"]);
            Assert.Equal("BI1" + u, (string)(await _Api.Post("BillPassRegister/GetInvoicePass", new { entityId = 1, PurchaseInvoiceId = invoice1 }))["responseModel"].Single()["InvoiceNo"]);
        }

        [Fact]
        public async Task AccountPayableRegisterListsPaymentsWithTheirBillsAndDeletesOne()
        {
            string u = Unique();
            var supplier = CreateSupplier("Payee " + u);
            var date = new DateTime(2021, 5, 3);
            // Two bills without lines, of 1000 and 500. Only their headers take part in payments.
            var bill1 = CreateInvoice(supplier, "AP1" + u, date, 1000m);
            var bill2 = CreateInvoice(supplier, "AP2" + u, date, 500m);
            Guid payment1 = Guid.NewGuid(), payment2 = Guid.NewGuid();
            // Payment 1 is by cheque on the bills' date, and payment 2 by NEFT two days later. The
            // mode is also written as the reference number.
            foreach (var (payment, day, mode) in new[] { (payment1, date, "Cheque"), (payment2, date.AddDays(2), "NEFT") })
                Sql("INSERT INTO AccountPayable (AccountPaybleId, EntityId, SupplierId, PaymentDate, PaymentMode, ReferenceNo) VALUES (@Id, 1, @Supplier, @Date, @Mode, @Mode)",
                    new { Id = payment.ToString(), Supplier = supplier.ToString(), Date = day, Mode = mode });
            // Payment 1 pays 600 of AP1 and all 500 of AP2, 1100 in total. Payment 2 pays the
            // remaining 400 of AP1.
            Sql("INSERT INTO AccountPayableTrans (AccountPaybleId, PurchaseInvoiceId, PaidAmount) VALUES (@P1, @B1, 600), (@P1, @B2, 500), (@P2, @B1, 400)",
                new { P1 = payment1.ToString(), P2 = payment2.ToString(), B1 = bill1.ToString(), B2 = bill2.ToString() });
            var filter = new { EntityId = 1, SupplierId = supplier, StartDate = date, EndDate = date.AddDays(7) };

            var payments = (await _Api.Post("AccountPayableRegister/GetPaymentDetails", filter))["responseModel"];
            // The later payment 2 is listed first. Each payment's amount is the sum of its bill
            // lines, and the numbers of the bills it covers are joined with a comma.
            Assert.Equal(new[] { 400m, 1100m }, payments.Select(p => (decimal)p["Amount"]));
            Assert.Equal("AP1" + u + ", AP2" + u, (string)payments[1]["InvoiceNo"]);
            Assert.Equal(2, (int)(await _Api.Post("AccountPayableRegister/GetPaymentDetailsTotalRecords", filter))["responseModel"]);
            // Payment 1's bill lines come back in insert order: 600 and 500.
            Assert.Equal(new[] { 600m, 500m }, (await _Api.Post("AccountPayableRegister/GetInvoiceDetails", new { AccountPaybleId = payment1 }))["responseModel"].Select(i => (decimal)i["PaidAmount"]));
            // AP2 is now cited by a payment, so the check answers 1, against 0 for the unpaid bill
            // in the bill register test.
            Assert.Equal(1, (int)(await _Api.Post("SupplierBillBookingRegister/CheckAccountPayble", new { EntityId = 1, PurchaseInvoiceId = bill2 }))["responseModel"]);
            Assert.Contains("NEFT", await ExportedPdf("AccountPayableRegister/AccountPayableRegisterExport", filter));

            await _Api.Post("AccountPayableRegister/DeletePaymentReceipt", new { AccountPaybleId = payment1 });
            Assert.Equal("NEFT", (string)(await _Api.Post("AccountPayableRegister/GetPaymentDetails", filter))["responseModel"].Single()["PaymentMode"]);
            // After payment 1 is deleted, the download for AP1 holds only the 400 from payment 2
            // for this payee. Rows are narrowed to the payee by name.
            Assert.Equal(new[] { 400m }, (await _Api.Post("AccountPayableRegister/GetPaymentDetailsDownload", new { EntityId = 1, PurchaseInvoiceId = bill1 }))["responseModel"].Where(r => (string)r["SupplierName"] == "Payee " + u).Select(r => (decimal)r["PaidAmount"]));
        }

        [Fact]
        public async Task PurchaseOrderImportMakesOrdersWithInwardsThatTheRegisterTotalsApprovesAndDisapproves()
        {
            string u = Unique();
            var supplier = CreateSupplier("PO supplier " + u);
            // Import rows name their order and inward series by InvoiceSeriesName, so both must
            // exist first.
            CreateSeries("PO series " + u, 2);
            CreateSeries("GRN series " + u, 3);
            var first = await CreateItem("PA" + u);
            await CreateItem("PB" + u);
            // Local factory for one import row: the order header, one item line with its rate, and
            // an inward of qty under one GRN number. All rows share one order number.
            object Row(string item, double rate, double qty, string supplierName = null) => new
            {
                CompanyName = "synoNor Foundry", SupplierName = supplierName ?? "PO supplier " + u, POVoucherType = "PO series " + u, PONo = "PO" + u, PODate = new DateTime(2021, 6, 1),
                ItemCode = item, UOM = "KG", Rate = rate, GRNVoucherType = "GRN series " + u, GRNNo = "GR" + u, GRNDate = new DateTime(2021, 6, 2), InwardQty = qty
            };

            // PA, 5 at 10, and PB, 2 at 20, build the order. The third row names an unknown
            // supplier and is rejected.
            var imported = await _Api.Post("PurchaseOrder/PurchaseOrders", new[] { Row("PA" + u, 10, 5), Row("PB" + u, 20, 2), Row("PA" + u, 10, 1, "Nobody " + u) });
            // Here the message sits under data, and the bad row is reported by the field that
            // failed.
            Assert.Equal("2 out of 3 Data Inserted Successfully!", (string)imported["responseModel"]["data"]["message"]);
            Assert.Equal("SupplierName", (string)imported["responseModel"]["errorRecords"].Single()["fieldName"]);

            var listFilter = new { EntityID = 1, UserId = 1, CustomerId = supplier, ShowAll = true };
            var order = (await _Api.Post("PurchaseOrder/GetPurchaseOrderRegisterList", listFilter))["responseModel"].Single();
            Assert.Equal("PO" + u, (string)order["poNo"]);
            // Amounts come back as strings and are parsed with the invariant culture. The total is
            // 5×10 + 2×20 = 90.
            Assert.Equal(90m, decimal.Parse((string)order["totalAmount"], System.Globalization.CultureInfo.InvariantCulture));
            var lines = (await _Api.Post("PurchaseOrder/GetPurchaseOrderItemList", new { PurchaseOrderId = order["purchaseOrderId"] }))["responseModel"];
            // The line amounts are 50 and 40. Each row gives only InwardQty, and both lines show
            // nothing pending.
            Assert.Equal(new[] { 50m, 40m }, lines.Select(l => decimal.Parse((string)l["amount"], System.Globalization.CultureInfo.InvariantCulture)));
            Assert.All(lines, l => Assert.Equal(0m, decimal.Parse((string)l["pendingQty"], System.Globalization.CultureInfo.InvariantCulture)));
            // The inward adds to the item's stock, and an item on an order counts as used.
            Assert.Equal(5m, (decimal)(await _Api.Post("PurchaseItemRegister/FetchItemStock", new { EntityId = 1, PurchaseItemId = first }))["responseModel"].Single()["StockQty"]);
            Assert.True((bool)(await _Api.Post("PurchaseItemMaster/CheckPurchaseItemStockAndOrderExist", new { PurchaseItemID = first }))["responseModel"]);

            // Disapproving stores the reason on the order. A later approval at level 1 sets the
            // final approval flag and clears the disapproval.
            Assert.Equal("Success", (string)(await _Api.Post("PurchaseOrder/DisapprovePurchaseOrder", new { PurchaseOrderId = order["purchaseOrderId"], UserId = 1, Reason = "Rate too high" }))["status"]);
            order = (await _Api.Post("PurchaseOrder/GetPurchaseOrderRegisterList", listFilter))["responseModel"].Single();
            Assert.Equal(1, (int)order["isDisapprove"]);
            Assert.Equal("Rate too high", (string)order["reason"]);
            Assert.Equal("Success", (string)(await _Api.Post("PurchaseOrder/ApprovePurchaseOrder", new { PurchaseOrderId = order["purchaseOrderId"], UserId = 1, pageCon_ApproveLevel = 1 }))["status"]);
            order = (await _Api.Post("PurchaseOrder/GetPurchaseOrderRegisterList", listFilter))["responseModel"].Single();
            Assert.Equal(new[] { 1, 0 }, new[] { (int)order["isApproveFinal"], (int)order["isDisapprove"] });
        }

        [Fact]
        public async Task PurchaseOrderNeedsAnApprovalForEachConfiguredLevelAndRefusesOneMore()
        {
            string u = Unique();
            var supplier = CreateSupplier("Level supplier " + u);
            var order = Guid.NewGuid();
            // The order is inserted straight into PurchaseOrderMaster with no lines, so the
            // approvals work on the header alone.
            Sql("INSERT INTO PurchaseOrderMaster (PurchaseOrderId, EntityId, PONo, OrderDate, SupplierId) VALUES (@Id, 1, @No, '2021-06-05', @Supplier)",
                new { Id = order.ToString(), No = "LV" + u, Supplier = supplier.ToString() });
            // APP = 1 lists orders still waiting for approval, as the two reads below show.
            var listFilter = new { EntityID = 1, UserId = 1, CustomerId = supplier, ShowAll = true, APP = 1 };
            // All three approval calls reuse this body, which names level 2 as the number of
            // levels.
            var approve = new { PurchaseOrderId = order, UserId = 1, pageCon_ApproveLevel = 2 };

            Assert.Equal("Success", (string)(await _Api.Post("PurchaseOrder/ApprovePurchaseOrder", approve))["status"]);
            // After the first of two levels the order still waits for approval.
            Assert.Equal(1, (int)(await _Api.Post("PurchaseOrder/GetPurchaseOrderRegisterList", listFilter))["responseModel"].Single()["isApprove"]);
            Assert.Equal("Success", (string)(await _Api.Post("PurchaseOrder/ApprovePurchaseOrder", approve))["status"]);
            Assert.Empty((await _Api.Post("PurchaseOrder/GetPurchaseOrderRegisterList", listFilter))["responseModel"]);

            // A third approval, past the last level, fails with the generic error message and
            // status Error.
            var refused = await _Api.Post("PurchaseOrder/ApprovePurchaseOrder", approve);
            Assert.Equal("Error", (string)refused["status"]);
            Assert.Equal("The application has encountered an unknown error.", (string)refused["message"]);
        }

        [Fact]
        public async Task PurchaseAnalyticsAverageRatesPerPeriodAndSupplierTotalMonthsAndListUnbilledInwards()
        {
            string u = Unique();
            // Two suppliers of one item. Cheap bills 10 at 10 and 10 at 14 in one month; Dear
            // bills 10 at 20 the next month.
            Guid cheap = CreateSupplier("Cheap " + u), dear = CreateSupplier("Dear " + u);
            var item = await CreateItem("AN" + u);
            CreateInvoice(cheap, "AN1" + u, new DateTime(2021, 1, 5), 100m, null, (item, 10m, 10m));
            CreateInvoice(cheap, "AN2" + u, new DateTime(2021, 1, 20), 140m, null, (item, 10m, 14m));
            CreateInvoice(dear, "AN3" + u, new DateTime(2021, 2, 3), 200m, null, (item, 10m, 20m));

            // TimeType 1 groups by month. The first month averages (10 + 14) / 2 = 12 and the
            // second gives 20; the third month has no bills and no row.
            var trend = (await _Api.Post("PurchaseItem/GetPurchasePriceTrendChart", new { entityId = 1, PurchaseItemId = item, FromDate = new DateTime(2021, 1, 1), ToDate = new DateTime(2021, 3, 31), TimeType = 1 }))["responseModel"];
            Assert.Equal(new[] { "Jan 2021:12.00", "Feb 2021:20.00" }, trend.Select(t => (string)t["day"] + ":" + ((decimal)t["rate"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)));
            // With the supplier filter, only Cheap's month remains, averaging 12.
            var cheapTrend = (await _Api.Post("PurchaseItem/GetPurchasePriceTrendChart", new { entityId = 1, PurchaseItemId = item, FromDate = new DateTime(2021, 1, 1), ToDate = new DateTime(2021, 3, 31), TimeType = 1, supplierId = cheap }))["responseModel"];
            Assert.Equal(12m, (decimal)cheapTrend.Single()["rate"]);

            // Per supplier, the route gives the lowest and highest rate: 10–14 for Cheap and 20–20
            // for Dear.
            var perSupplier = (await _Api.Post("PurchaseItem/GetPurchaseItemsPriceTrendSupplier", new { EntityId = 1, PurchaseItemId = item }))["responseModel"];
            Assert.Equal(new[] { "Cheap " + u + " 10-14", "Dear " + u + " 20-20" }, perSupplier.Select(r => $"{r["SupplierName"]} {(decimal)r["MinRate"]:0}-{(decimal)r["MaxRate"]:0}"));
            // Across suppliers the item's lowest rate is 10 and its highest 20. Its last rate is
            // 20, from the latest bill, Dear's.
            var overall = (await _Api.Post("PurchaseItem/GetPurchaseItemsPriceTrend", new { EntityId = 1 }))["responseModel"].Single(r => (string)r["PurchaseItemId"] == item.ToString());
            Assert.Equal(new[] { 10m, 20m, 20m }, new[] { (decimal)overall["MinRate"], (decimal)overall["MaxRate"], (decimal)overall["LastRate"] });

            // The month totals of the last twelve months agree with the bills the drill-through lists.
            var today = DateTime.Today;
            // A line-less bill of 123.45 dated today falls in the current month of the chart.
            CreateInvoice(cheap, "AN4" + u, today, 123.45m);
            var month = (await _Api.Post("PurchaseItem/GetPurchaseAmountTrendMoMChart", new { EntityId = 1 }))["responseModel"].Single(m => (int)m["StartYear"] == today.Year && (int)m["MonthNo"] == today.Month);
            // The drill-through takes the year and the month's label exactly as the chart returned
            // it.
            var bills = (await _Api.Post("PurchaseItem/GetPurchaseAmountTrendChartDrillThrough", new { startYear = today.Year, invoiceMonth = (string)month["InvoiceMonth"], entityid = 1 }))["responseModel"];
            Assert.Equal(123.45m, (decimal)bills.Single(b => (string)b["InvoiceNo"] == "AN4" + u)["Amount"]);
            // The month total is compared with the sum of the drill-through rows, not with 123.45,
            // so other bills of entity 1 in the same month do not break the check.
            Assert.Equal(bills.Sum(b => (decimal)b["Amount"]), (decimal)month["PurchaseAmount"]);

            // AG1, 10 at 20, is billed by AN5 below. AG2, 7 at 20, is not.
            long billed = CreateGrn(dear, "AG1" + u, new DateTime(2021, 2, 1), item, 10m, 20m);
            CreateGrn(dear, "AG2" + u, new DateTime(2021, 2, 8), item, 7m, 20m);
            var invoice = CreateInvoice(dear, "AN5" + u, new DateTime(2021, 2, 9), 200m, billed, (item, 10m, 20m));
            // Bill lines carry a GRNItemId. This update links AN5's line to AG1's item line, so
            // only AG2 is pending, at 7 × 20 = 140.
            Sql("UPDATE PurchaseInvoiceTrans t JOIN GRNItem g ON g.GRNId = @Grn SET t.GRNItemId = g.GRNItemId WHERE t.PurchaseInvoiceId = @Invoice", new { Grn = billed, Invoice = invoice.ToString() });
            var pending = (await _Api.Post("PurchaseItem/GetPendingInvoiceReport", new { entityId = 1, supplierId = dear }))["responseModel"].Single();
            Assert.Equal("AG2" + u, (string)pending["GRNNo"]);
            Assert.Equal(140m, (decimal)pending["Amount"]);
        }

        [Fact]
        public async Task IndentApprovalApprovesAndDisapprovesPendingIndentsAndIndentWiseOrdersShowTheirOrders()
        {
            string u = Unique();
            // The item's unit is set to the UOMId of the KG row, read by SQL, so the indent line
            // can show "12 KG".
            var item = await CreateItem("IN" + u, new { UOMId = Guid.Parse(Sql("SELECT UOMId FROM UOMMaster WHERE UOM = 'KG' LIMIT 1").Rows[0][0].ToString()) });
            var date = new DateTime(2021, 7, 1);
            // IA carries a reference number, used at the end to count its orders. IB has none.
            var approved = CreateIndent("IA" + u, date, item, 12m, "OA" + u);
            var disapproved = CreateIndent("IB" + u, date, item, 3m);
            // PIA = 1 lists the indents awaiting approval. Both fresh indents qualify, and neither
            // does once decided.
            var pendingFilter = new { EntityId = 1, PIA = 1, PurchaseItemId = item };

            Assert.Equal(2, (await _Api.Post("PurchaseIndent/GetPurchaseIndentRegisterList", pendingFilter))["responseModel"].Count());
            var lines = (await _Api.Post("PurchaseIndent/GetPurchaseIndentItemList", new { IndentID = approved.Indent }))["responseModel"];
            // The quantity is formatted with no decimals and joined to the unit.
            Assert.Equal("12 KG", $"{(decimal)lines.Single()["qty"]:0} {lines.Single()["uom"]}");
            Assert.Equal("Success", (string)(await _Api.Post("PurchaseIndent/ApprovePurchaseIndent", new { IndentID = approved.Indent, UserId = 1 }))["status"]);
            Assert.Equal("Success", (string)(await _Api.Post("PurchaseIndent/DisapprovePurchaseIndent", new { IndentID = disapproved.Indent, UserId = 1, Reason = "Not needed" }))["status"]);
            Assert.Empty((await _Api.Post("PurchaseIndent/GetPurchaseIndentRegisterList", pendingFilter))["responseModel"]);
            // Without PIA, both indents come back with their statuses, in the order asserted.
            var statuses = (await _Api.Post("PurchaseIndent/GetPurchaseIndentRegisterList", new { EntityId = 1, PurchaseItemId = item }))["responseModel"].Select(i => (string)i["indent_Code"] + " " + i["indentStatus"]);
            Assert.Equal(new[] { "IB" + u + " Disapproved", "IA" + u + " Approved" }, statuses);
            // An indent already approved is not approved again.
            Assert.Equal("Failure", (string)(await _Api.Post("PurchaseIndent/ApprovePurchaseIndent", new { IndentID = approved.Indent, UserId = 1 }))["status"]);

            var supplier = CreateSupplier("Indent supplier " + u);
            var order = Guid.NewGuid();
            // An order line cites IA's line through IndentTransID, for 8 at 12.5 = 100.
            Sql("INSERT INTO PurchaseOrderMaster (PurchaseOrderId, EntityId, PONo, OrderDate, SupplierId) VALUES (@Id, 1, @No, '2021-07-05', @Supplier); " +
                "INSERT INTO PurchaseOrderTrans (PurchaseOrderTransId, PurchaseOrderId, PurchaseItemId, IndentTransID, Qty, Rate) VALUES (UUID(), @Id, @Item, @Line, 8, 12.5)",
                new { Id = order.ToString(), No = "IP" + u, Supplier = supplier.ToString(), Item = item.ToString(), Line = approved.Line });
            var wise = (await _Api.Post("PurchaseIndent/GetIndentWisePO", new { EntityId = 1, IndentCode = "IA" + u }))["responseModel"].Single();
            Assert.Equal("IP" + u, (string)wise["PONo"]);
            Assert.Equal(100m, (decimal)wise["Amount"]);
            // Counting by IA's reference number finds its one order. IB, disapproved and never
            // ordered, counts 0.
            Assert.Equal(1, (int)(await _Api.Post("PurchaseIndent/GetIndentWisePOTotalRecords", new { EntityId = 1, ReferenceDocNo = "OA" + u }))["responseModel"]);
            Assert.Equal(0, (int)(await _Api.Post("PurchaseIndent/GetIndentWisePOTotalRecords", new { EntityId = 1, IndentCode = "IB" + u }))["responseModel"]);
        }

        [Fact]
        public async Task IndentRegisterListsCountsAndShowsIndentsWithTheirOrderedQuantity()
        {
            string u = Unique();
            var item = await CreateItem("IR" + u);
            var date = new DateTime(2021, 8, 2);
            var open = CreateIndent("RA" + u, date, item, 20m);
            var delivered = CreateIndent("RB" + u, date.AddDays(1), item, 5m);
            // RB is marked delivered directly in the table.
            Sql("UPDATE PurchaseIndentMaster SET IsDelivered = 1 WHERE IndentID = @Id", new { Id = delivered.Indent });
            // An order line for 15 cites RA's line, so RA is partly ordered.
            Sql("INSERT INTO PurchaseOrderMaster (PurchaseOrderId, EntityId, PONo, OrderDate, SupplierId) VALUES (@Id, 1, @No, '2021-08-05', @Supplier); " +
                "INSERT INTO PurchaseOrderTrans (PurchaseOrderTransId, PurchaseOrderId, PurchaseItemId, IndentTransID, Qty, Rate) VALUES (UUID(), @Id, @Item, @Line, 15, 1)",
                new { Id = Guid.NewGuid().ToString(), No = "RP" + u, Supplier = CreateSupplier("Register supplier " + u).ToString(), Item = item.ToString(), Line = open.Line });

            // IsALL lists both indents with the later RB first. Without it only the undelivered RA
            // shows, and IsDelivered true gives RB alone.
            var all = new { EntityId = 1, PurchaseItemId = item, IsALL = true };
            Assert.Equal(new[] { "RB" + u, "RA" + u }, (await _Api.Post("PurchaseIndentRegister/GetIndentData", all))["responseModel"].Select(i => (string)i["Indent_Code"]));
            Assert.Equal(2, (int)(await _Api.Post("PurchaseIndentRegister/GetTotalRecords", all))["responseModel"]);
            Assert.Equal("RA" + u, (string)(await _Api.Post("PurchaseIndentRegister/GetIndentData", new { EntityId = 1, PurchaseItemId = item }))["responseModel"].Single()["Indent_Code"]);
            Assert.Equal("RB" + u, (string)(await _Api.Post("PurchaseIndentRegister/GetIndentData", new { EntityId = 1, PurchaseItemId = item, IsDelivered = true }))["responseModel"].Single()["Indent_Code"]);

            var ordered = (await _Api.Post("PurchaseIndentRegister/GetIndentDataById", new { IndentID = open.Indent }))["responseModel"].Single();
            // By id, the open indent shows the 20 it asks for against the 15 ordered.
            Assert.Equal(new[] { 20m, 15m }, new[] { (decimal)ordered["Qty"], (decimal)ordered["OrderedQty"] });
            Assert.Equal("Item IR" + u, (string)(await _Api.Post("PurchaseIndentRegister/GetIndentTransByIndentId", new { IndentID = delivered.Indent }))["responseModel"].Single()["ItemName"]);
            // The combo fill of type "Item" offers item codes, this item's among them.
            Assert.Contains((await _Api.Post("PurchaseIndentRegister/IndentRegisterComboFill", new { EntityId = 1, Type = "Item" }))["responseModel"], i => (string)i["Code"] == "IR" + u);
        }

        [Fact]
        public async Task RfqRegisterListsRequestsAndRefusesToDeleteOneAQuotationCites()
        {
            string u = Unique();
            Guid first = CreateSupplier("RFQ supplier A " + u), second = CreateSupplier("RFQ supplier B " + u);
            var item = await CreateItem("RQ" + u);
            // Local helper that inserts an RFQ header and returns its numeric id. Both RFQs share
            // one date.
            long Rfq(string no) => Insert("INSERT INTO RFQMaster (EntityId, RFQNo, RFQDate) VALUES (1, @No, '2021-09-01')", new { No = no });
            long quoted = Rfq("RQ1" + u), open = Rfq("RQ2" + u);
            // Supplier A is on both RFQs and B on RQ1 only. RQ1 asks for 30 of the item and RQ2
            // for 4.
            Sql("INSERT INTO RFQSupplier (MasterId, SupplierId) VALUES (@Quoted, @A), (@Quoted, @B), (@Open, @A); INSERT INTO RFQItem (MasterId, PurchaseItemId, Qty) VALUES (@Quoted, @Item, 30), (@Open, @Item, 4)",
                new { Quoted = quoted, Open = open, A = first.ToString(), B = second.ToString(), Item = item.ToString() });
            // B's quotation cites RQ1, and that quotation is what CheckQuotationPrepared reports
            // below.
            Sql("INSERT INTO SupplierQuotationMaster (QuotationId, EntityId, RFQMasterId, SupplierId, QuoteNo, QuoteDate) VALUES (UUID(), 1, @Rfq, @B, @No, '2021-09-03')", new { Rfq = quoted, B = second.ToString(), No = "Q" + u });

            var rfqs = (await _Api.Post("RFQRegister/GetRFQRegisterData", new { EntityId = 1, SupplierId = first }))["responseModel"];
            // A's list holds both RFQs, RQ2 first, and RQ1's row names all of its suppliers joined
            // by a comma.
            Assert.Equal(new[] { "RQ2" + u, "RQ1" + u }, rfqs.Select(r => (string)r["RFQNo"]));
            Assert.Equal("RFQ supplier A " + u + ", RFQ supplier B " + u, (string)rfqs[1]["SupplierName"]);
            // B is on one RFQ, so the count is 1.
            Assert.Equal(1, (int)(await _Api.Post("RFQRegister/GetRFQGridTotalRecord", new { EntityId = 1, SupplierId = second }))["responseModel"]);
            Assert.Equal(30m, (decimal)(await _Api.Post("RFQRegister/GetRFQItem", new { MasterId = quoted }))["responseModel"].Single()["Qty"]);

            Assert.Equal("Q" + u, (string)(await _Api.Post("RFQRegister/CheckQuotationPrepared", new { MasterId = quoted }))["responseModel"].Single()["QuoteNo"]);
            // Deleting the quoted RQ1 answers 0 and leaves it in place. RQ2 is deleted with 1, so
            // A's list keeps RQ1 alone.
            Assert.Equal(0, (int)(await _Api.Post("RFQRegister/DeleteRFQRegister", new { MasterId = quoted, UserId = 1 }))["responseModel"]);
            Assert.Equal(1, (int)(await _Api.Post("RFQRegister/DeleteRFQRegister", new { MasterId = open, UserId = 1 }))["responseModel"]);
            Assert.Equal("RQ1" + u, (string)(await _Api.Post("RFQRegister/GetRFQRegisterData", new { EntityId = 1, SupplierId = first }))["responseModel"].Single()["RFQNo"]);
        }

        [Fact]
        public async Task QuotationCompareRegisterComparesSupplierRatesAndKeepsACompareAnOrderCites()
        {
            string u = Unique();
            Guid first = CreateSupplier("Compare A " + u), second = CreateSupplier("Compare B " + u);
            Guid item1 = await CreateItem("QC1" + u), item2 = await CreateItem("QC2" + u);
            long rfq = Insert("INSERT INTO RFQMaster (EntityId, RFQNo, RFQDate) VALUES (1, @No, '2021-09-10')", new { No = "QR" + u });
            Guid used = Guid.NewGuid(), free = Guid.NewGuid();
            // Two compares for one RFQ. Used, the later one, picks A for item 1 at 10 over B's 12,
            // and B for item 2 at 7. Free holds A's 8 for item 2, unselected. An order cites Used
            // through QuotationCompareId.
            Sql("INSERT INTO QuotationCompareMaster (QuotationCompareId, EntityId, RFQMasterId, CompareDate) VALUES (@Used, 1, @Rfq, '2021-09-12'), (@Free, 1, @Rfq, '2021-09-11'); " +
                "INSERT INTO QuotationCompareTrans (QuotationCompareId, SupplierId, PurchaseItemId, Rate, IsSelected) VALUES (@Used, @A, @I1, 10, 1), (@Used, @B, @I1, 12, 0), (@Used, @B, @I2, 7, 1), (@Free, @A, @I2, 8, 0); " +
                "INSERT INTO PurchaseOrderMaster (PurchaseOrderId, EntityId, PONo, OrderDate, SupplierId, QuotationCompareId) VALUES (UUID(), 1, @No, '2021-09-13', @A, @Used)",
                new { Used = used.ToString(), Free = free.ToString(), Rfq = rfq, A = first.ToString(), B = second.ToString(), I1 = item1.ToString(), I2 = item2.ToString(), No = "QP" + u });

            Assert.Contains((await _Api.Post("QuotationCompareRegister/GetAllFRQNo", new { EntityId = 1 }))["responseModel"], r => (string)r["RFQNo"] == "QR" + u);
            Assert.Equal(new[] { "Compare A " + u, "Compare B " + u }, (await _Api.Post("QuotationCompareRegister/GetSupplierName", new { EntityId = 1, RFQId = rfq }))["responseModel"].Select(s => (string)s["SupplierName"]));
            var compares = (await _Api.Post("QuotationCompareRegister/GetQuotationCompare", new { EntityId = 1, RFQId = rfq }))["responseModel"];
            // The counts are of distinct suppliers and items per compare: Used has A and B over
            // two items, Free one of each. Used, the later, comes first.
            Assert.Equal(new[] { "2 suppliers 2 items", "1 suppliers 1 items" }, compares.Select(c => $"{c["SupplierCount"]} suppliers {c["ItemCount"]} items"));
            var chosen = (await _Api.Post("QuotationCompareRegister/GetQuotationCompareReport", new { EntityId = 1, RFQId = rfq, PurchaseItemId = item1 }))["responseModel"];
            // For item 1 the report lists each supplier's rate and whether it was chosen.
            Assert.Equal(new[] { "Compare A " + u + " 10 True", "Compare B " + u + " 12 False" }, chosen.Select(r => $"{r["SupplierName"]} {(decimal)r["Rate"]:0} {(bool)r["IsSelected"]}"));

            // An order cites Used, so its delete answers 0. Free is deleted with 1, which leaves
            // Used as the RFQ's only compare.
            Assert.Equal(1, (int)(await _Api.Post("QuotationCompareRegister/IsAnyPOPreparedAgainstQuotationCompare", new { QuotationCompareId = used }))["responseModel"]);
            Assert.Equal(0, (int)(await _Api.Post("QuotationCompareRegister/DeleteQuotationCompare", new { QuotationCompareId = used, UserId = 1 }))["responseModel"]);
            Assert.Equal(1, (int)(await _Api.Post("QuotationCompareRegister/DeleteQuotationCompare", new { QuotationCompareId = free, UserId = 1 }))["responseModel"]);
            Assert.Equal(used.ToString(), (string)(await _Api.Post("QuotationCompareRegister/GetQuotationCompare", new { EntityId = 1, RFQId = rfq }))["responseModel"].Single()["QuotationCompareId"]);
        }

        [Fact]
        public async Task SupplierApprovalRegisterWeighsEachCriterionScoreByItsPercentage()
        {
            string u = Unique();
            var supplier = CreateSupplier("Evaluated " + u);
            // IsSample true is what puts the item in the sample-item lookup checked at the end.
            var item = await CreateItem("EV" + u, new { IsSample = true });
            // The inward holds one unit at rate 1. Only the approved evaluation is tied to it; the
            // rejected one has no GRN.
            long grn = CreateGrn(supplier, "EG" + u, new DateTime(2021, 10, 1), item, 1m, 1m);
            int Criterion(string name, decimal percentage) => (int)Insert("INSERT INTO EvaluationCriteriaMaster (EntityId, CriteriaName, Percentage) VALUES (1, @Name, @Percentage)",
                new { Name = name, Percentage = percentage });
            // Quality weighs 60 percent and Delivery 40 percent.
            int quality = Criterion("Quality " + u, 60m), delivery = Criterion("Delivery " + u, 40m);
            Guid passed = Guid.NewGuid(), failed = Guid.NewGuid();
            // The approved evaluation scores 90 on quality and 70 on delivery. The rejected one
            // scores only 40, on quality.
            Sql("INSERT INTO SupplierEvaluation (EvaluationId, EntityId, GRNId, SupplierId, PurchaseItemId, EvaluationDate, Result) VALUES (@Passed, 1, @Grn, @Supplier, @Item, '2021-10-03', 'Approved'), " +
                "(@Failed, 1, NULL, @Supplier, @Item, '2021-10-02', 'Rejected'); INSERT INTO SupplierEvaluationCriteria (EvaluationId, CriteriaId, Score) VALUES (@Passed, @Quality, 90), (@Passed, @Delivery, 70), (@Failed, @Quality, 40)",
                new { Passed = passed.ToString(), Failed = failed.ToString(), Grn = grn, Supplier = supplier.ToString(), Item = item.ToString(), Quality = quality, Delivery = delivery });

            var evaluations = (await _Api.Post("SupplierApprovalRegister/GetEvaluationDetailsRegister", new { EntityId = 1, SupplierId = supplier }))["responseModel"];
            // Each total weighs the scores: 90×0.6 + 70×0.4 = 54 + 28 = 82. The rejected one has
            // no delivery score, so 40×0.6 = 24.
            Assert.Equal(new[] { "Approved 82", "Rejected 24" }, evaluations.Select(e => $"{e["Result"]} {(decimal)e["TotalScore"]:0}"));
            // Counting by GRN number finds 1, the approved evaluation, the one tied to an inward.
            Assert.Equal(1, (int)(await _Api.Post("SupplierApprovalRegister/GetTotalEvaluationRegister", new { EntityId = 1, GRNNo = "EG" + u }))["responseModel"]);
            var criteria = (await _Api.Post("SupplierApprovalRegister/GetCrieteriaDetails", new { EvaluationId = passed }))["responseModel"];
            // Per criterion the route gives the weighted parts, 54 and 28.
            Assert.Equal(new[] { 54m, 28m }, criteria.Select(c => (decimal)c["WeightedScore"]));
            Assert.Contains((await _Api.Post("SupplierApprovalRegister/GetGRNNo", new { EntityId = 1 }))["responseModel"], g => (string)g["GRNNo"] == "EG" + u);
            Assert.Contains((await _Api.Post("SupplierApprovalRegister/GetOnlySampleItemNameCode", new { EntityId = 1 }))["responseModel"], i => (string)i["ItemCode"] == "EV" + u);
        }

        [Fact]
        public async Task ProcurementPlanningRegisterOrdersWhatTheStockLacksAndDeletesAPlan()
        {
            string u = Unique();
            Guid short1 = await CreateItem("PP1" + u), covered = await CreateItem("PP2" + u);
            Guid kept = Guid.NewGuid(), dropped = Guid.NewGuid();
            var date = new DateTime(2021, 11, 1);
            // Two plans on one date, and only Kept gets lines. PP1 needs 100 with 30 in stock, at
            // rate 2.5. PP2 needs 10 with 25 in stock, at rate 9.
            Sql("INSERT INTO ProcurementPlanningMaster (ProcurementMstID, EntityId, ProcurementDate, Type, Rate) VALUES (@Kept, 1, @Date, 'Planning Wise', 'Max Rate'), (@Dropped, 1, @Date, 'Planning Wise', 'Avg Rate'); " +
                "INSERT INTO ProcurementPlanningTrans (ProcurementMstID, PurchaseItemId, RequiredQty, StockQty, Rate) VALUES (@Kept, @Short, 100, 30, 2.5), (@Kept, @Covered, 10, 25, 9)",
                new { Kept = kept.ToString(), Dropped = dropped.ToString(), Date = date, Short = short1.ToString(), Covered = covered.ToString() });
            var filter = new { EntityId = 1, StartDate = date, EndDate = date };

            // The date filter can also catch other plans of that date, so the list is narrowed to
            // this test's two ids.
            var plans = (await _Api.Post("ProcurementPlanning/GetProcurementRegisterData", filter))["responseModel"].Where(p => new[] { kept.ToString(), dropped.ToString() }.Contains((string)p["ProcurementMstID"]));
            Assert.Equal(2, plans.Count());
            var lines = (await _Api.Post("ProcurementPlanning/GetProcurementDownloadData", new { ProcurementMstID = kept }))["responseModel"];
            // The quantity to order is need less stock, floored at zero. PP1 gives 100 − 30 = 70,
            // at 2.5 = 175.00. PP2 gives 10 − 25, shown as 0 and 0.00.
            Assert.Equal(new[] { "PP1" + u + " 70 175.00", "PP2" + u + " 0 0.00" }, lines.Select(l => $"{l["ItemCode"]} {(decimal)l["ProcurementQty"]:0} {(decimal)l["Amount"]:0.00}"));

            // Deleting Dropped answers 1, and it no longer appears in the register.
            Assert.Equal(1, (int)(await _Api.Post("ProcurementPlanning/DeleteProcurementData", new { ProcurementMstID = dropped }))["responseModel"]);
            Assert.DoesNotContain((await _Api.Post("ProcurementPlanning/GetProcurementRegisterData", filter))["responseModel"], p => (string)p["ProcurementMstID"] == dropped.ToString());
        }

        [Fact]
        public async Task BomRegisterListsComponentsAndRefusesToDeleteABomWhoseItemAnotherUses()
        {
            string u = Unique();
            // BA is an assembly, BP a part and BX a parent product.
            Guid assembly = await CreateItem("BA" + u), part = await CreateItem("BP" + u), parent = await CreateItem("BX" + u);
            Guid partBom = Guid.NewGuid(), parentBom = Guid.NewGuid();
            // Bom A (BC1) makes BA from 4 BP. Bom B (BC2) makes BX from 2 BA and 1 BP, so Bom B
            // uses Bom A's item.
            Sql("INSERT INTO BOQMaster (BOQId, EntityId, BomName, BomCode, PurchaseItemId, PageType) VALUES (@PartBom, 1, @Name1, @Code1, @Assembly, 'BOM'), (@ParentBom, 1, @Name2, @Code2, @Parent, 'BOM'); " +
                "INSERT INTO BOQTrans (BOQId, PurchaseItemId, Qty) VALUES (@PartBom, @Part, 4), (@ParentBom, @Assembly, 2), (@ParentBom, @Part, 1)",
                new { PartBom = partBom.ToString(), ParentBom = parentBom.ToString(), Name1 = "Bom A " + u, Code1 = "BC1" + u, Name2 = "Bom B " + u, Code2 = "BC2" + u, Assembly = assembly.ToString(), Parent = parent.ToString(), Part = part.ToString() });

            // Filtering by code BC2 lists Bom B's components with their quantities.
            var rows = (await _Api.Post("BOMRegister/GetBOQDetails", new { EntityId = 1, PageType = "BOM", BomCode = "BC2" + u, All = true }))["responseModel"];
            Assert.Equal(new[] { "Item BA" + u + " 2", "Item BP" + u + " 1" }, rows.Select(r => $"{r["ItemName"]} {(decimal)r["Qty"]:0}"));
            // BP appears in both boms, so counting by it gives 2.
            Assert.Equal(2, (int)(await _Api.Post("BOMRegister/GetBOQDetailsTotalRecords", new { EntityId = 1, PageType = "BOM", PurchaseItemId = part, All = true }))["responseModel"]);
            // The item grid takes the bom id as a string and shows Bom A's one line of 4.
            Assert.Equal(4m, (decimal)(await _Api.Post("BOMRegister/GetItemGrid", new { BOQId = partBom.ToString() }))["responseModel"].Single()["Qty"]);
            // The bom codes offered for BA include Bom A's code.
            Assert.Contains((await _Api.Post("BOMRegister/GetBomCode", new { EntityId = 1, PageType = "BOM", PurchaseItemId = assembly }))["responseModel"], b => (string)b["BomCode"] == "BC1" + u);

            // The assembly's BOM may not go while the parent BOM uses the assembly; the parent's may.
            Assert.Equal(0, (int)(await _Api.Post("BOMRegister/IsDeleteBOM", new { BOQId = partBom.ToString() }))["responseModel"]);
            Assert.Equal(1, (int)(await _Api.Post("BOMRegister/IsDeleteBOM", new { BOQId = parentBom.ToString() }))["responseModel"]);
            // Deleting Bom B with the delete flag and user answers 1. Afterwards Bom A may be
            // deleted as well.
            Assert.Equal(1, (int)(await _Api.Post("BOMRegister/DeleteBOM", new { BOQId = parentBom.ToString(), IsDeleted = 1, DeletedBy = 1 }))["responseModel"]);
            Assert.Equal(1, (int)(await _Api.Post("BOMRegister/IsDeleteBOM", new { BOQId = partBom.ToString() }))["responseModel"]);
            // Listing by BC2 after the delete still gives one row, with an empty ItemName.
            Assert.Equal("", (string)(await _Api.Post("BOMRegister/GetBOQDetails", new { EntityId = 1, PageType = "BOM", BomCode = "BC2" + u, All = true }))["responseModel"].Single()["ItemName"]);
        }

        [Fact]
        public async Task ServiceItemRegisterListsAndCountsServiceItemsByCodeAndType()
        {
            string u = Unique();
            var type = Guid.NewGuid();
            await _Api.Post("PurchaseItemMaster/InsertPurchaseItemType", new { EntityId = 1, Id = type, Code = "ST" + u, Name = "Service type " + u });
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            // Two service items of the new type, with rates 450 and 80.
            Sql("INSERT INTO ServiceItemMaster (ServiceItemId, EntityId, ServiceCode, ServiceItemName, PurchaseItemTypeId, Rate) VALUES (@First, 1, @Code1, @Name1, @Type, 450), (@Second, 1, @Code2, @Name2, @Type, 80)",
                new { First = first.ToString(), Second = second.ToString(), Code1 = "SV1" + u, Name1 = "Annealing " + u, Code2 = "SV2" + u, Name2 = "Blasting " + u, Type = type.ToString() });

            // Filtering by type lists both items, each with the type's name.
            var items = (await _Api.Post("ServiceItemRegister/GetServiceItemMasterDetails", new { EntityId = 1, PurchaseItemTypeId = type }))["responseModel"];
            Assert.Equal(new[] { "Annealing " + u + " 450", "Blasting " + u + " 80" }, items.Select(i => $"{i["ServiceItemName"]} {(decimal)i["Rate"]:0}"));
            Assert.All(items, i => Assert.Equal("Service type " + u, (string)i["TypeName"]));
            // The type holds 2 service items. Filtering by code SV2 finds only Blasting, and
            // reading by id returns SV1's code.
            Assert.Equal(2, (int)(await _Api.Post("ServiceItemRegister/GetTotalRecords", new { EntityId = 1, PurchaseItemTypeId = type }))["responseModel"]);
            Assert.Equal("Blasting " + u, (string)(await _Api.Post("ServiceItemRegister/GetServiceItemMasterDetails", new { EntityId = 1, ServiceCode = "SV2" + u }))["responseModel"].Single()["ServiceItemName"]);
            Assert.Equal("SV1" + u, (string)(await _Api.Post("ServiceItemRegister/GetServiceItemMasterDetailsById", new { ServiceItemId = first }))["responseModel"].Single()["ServiceCode"]);
            // The type list for service items includes the type made here.
            Assert.Contains((await _Api.Post("ServiceItemRegister/GetItemTypeForServiceItem", new { EntityId = 1 }))["responseModel"], t => (string)t["TypeName"] == "Service type " + u);
        }
    }
}

/*
 * These are integration tests for the stores, inventory, gate, purchase-inward and maintenance
 * routes. Each test writes its own master and transaction rows straight into the database through
 * the fixture's Sql and Insert helpers, then calls the routes through _Api.Post or _Api.Get and
 * checks counts, sums and derived quantities in the JSON answer. Because the database is shared,
 * the seeded names carry the per-test _Id fragment, and most assertions pick rows by that fragment
 * rather than by position. The helpers Item, GatePassWithReturn and Receive build setup that
 * several tests share, and Receive only works for item codes that Item created.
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
    /// Stores, inventory, gate and maintenance. Most registers read rows that no route writes: the tests
    /// insert those as their own data, named with a fresh fragment so that they run again and beside others.
    /// </summary>
    [Collection("api")]
    public class StoresJobTests
    {
        /// <summary>
        /// Shared API client and database access from the collection fixture. It is read-only here
        /// because xUnit passes it in once per test instance.
        /// </summary>
        private readonly ApiFixture _Api;
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so every test gets its own
        /// fragment. A test that seeds rows with it sees only those rows, even when other data or
        /// earlier runs share the tables.
        /// </summary>
        private readonly string _Id = Unique();

        /// <summary>
        /// xUnit injects the fixture through the "api" collection, so every test in that collection
        /// uses the same ApiFixture instance.
        /// </summary>
        public StoresJobTests(ApiFixture api)
        {
            _Api = api;
        }

        /// <summary>A purchase item of entity 1 with its unit; answers its id.</summary>
        private string Item(string name, decimal rate = 0)
        {
            // Each call makes a fresh UOM row as well as the item, so two items never share a unit
            // row. Both keys are new GUID strings rather than database-generated numbers.
            string id = Guid.NewGuid().ToString(), uom = Guid.NewGuid().ToString();
            // The item code is "C" followed by the given name. Receive sends codes in that form,
            // so a test must create the item with Item before receiving it, or the import has no
            // item to match. Entity and plant are both fixed at 1, like every other seeded row in
            // these tests.
            Sql("INSERT INTO UOMMaster (UOMId, UOM) VALUES (@U, 'KG'); INSERT INTO PurchaseItemMaster (PurchaseItemID, EntityId, ItemCode, ItemName, UOMId, Rate, PlantId) VALUES (@Id, 1, @Code, @Name, @U, @Rate, 1)",
                new { U = uom, Id = id, Code = "C" + name, Name = name, Rate = rate });
            // Callers use this GUID string as PurchaseItemId in later inserts and in route
            // filters.
            return id;
        }

        /// <summary>
        /// Register routes wrap their data in responseModel. Single-table routes give an array of
        /// rows. Multi-result routes give an array of objects keyed "Table", "Table1" and so on,
        /// which is why some tests index [0]["Table"] or [1]["Table1"].
        /// </summary>
        private static JToken Rows(JObject answer) => answer["responseModel"];

        [Fact]
        public async Task MaterialRequisitionJobApprovesAndDisapprovesPendingRequisitions()
        {
            // Steps: seed one item, one employee and two requisitions. Check the pending register
            // and the line list, approve the first and disapprove the second, then read the
            // desktop list and the full register.
            string item = Item("mr" + _Id);
            // Insert gives back a number that this test uses as the new row's key, for example as
            // EmployeeId in the requisitions below.
            long employee = Insert("INSERT INTO EmployeeMaster (EmployeeName, EntityId) VALUES (@N, 1)", new { N = "emp" + _Id });
            long first = Insert("INSERT INTO MaterialRequisition (MRCode, MRDate, EmployeeId, EntityId, PlantId) VALUES (@C, CURDATE(), @E, 1, 1)", new { C = "MRa" + _Id, E = employee });
            long second = Insert("INSERT INTO MaterialRequisition (MRCode, MRDate, EmployeeId, EntityId, PlantId) VALUES (@C, CURDATE(), @E, 1, 1)", new { C = "MRb" + _Id, E = employee });
            // The first requisition gets two lines (5 and 7) and the second gets one line (2), all
            // for the same item. The line counts and quantities checked below come from these
            // rows.
            Sql("INSERT INTO MaterialRequisitionItem (MRID, PurchaseItemId, Qty) VALUES (@A, @I, 5), (@A, @I, 7), (@B, @I, 2)", new { A = first, B = second, I = item });

            // MRA = 1 asks for the register while both requisitions are still pending. Nothing has
            // been approved yet at this point.
            var pending = await _Api.Post("MaterialRequisition/GetMaterialRequisitionRegisterList", new { EntityID = 1, EmployeeId = employee, MRA = 1 });
            // Items is the count of lines per requisition, so the two rows give 1 and 2. They are
            // sorted because the register's row order is not what is under test.
            Assert.Equal(new[] { 1L, 2L }, Rows(pending).Select(r => (long)r["Items"]).OrderBy(n => n));
            var lines = await _Api.Post("MaterialRequisition/GetMaterialRequisitionItemList", new { MRID = first });
            // The line list of the first requisition holds its two lines, so the quantities sum to
            // 5 + 7 = 12.
            Assert.Equal(12, Rows(lines).Sum(r => (double)r["qty"]));

            // The body names another user; the signed-in admin (user 1) is recorded.
            Assert.True((bool)(await _Api.Post("MaterialRequisition/ApproveMaterialRequisition", new { MRID = first, UserId = 7 }))["isSuccess"]);
            // Disapproval needs a reason. The register shows it later as the Reason column of the
            // second requisition.
            Assert.True((bool)(await _Api.Post("MaterialRequisition/DisapproveMaterialRequisition", new { MRID = second, UserId = 7, Reason = "not needed" }))["isSuccess"]);
            // Both requisitions are checked, so disapproval writes ApprovedBy as well as approval,
            // and both store user 1.
            Assert.All(Sql("SELECT ApprovedBy FROM MaterialRequisition WHERE MRID IN (@A, @B)", new { A = first, B = second }).Rows.Cast<System.Data.DataRow>(), r => Assert.Equal(1L, Convert.ToInt64(r[0])));
            // Approving the already approved first requisition again is refused: isSuccess comes
            // back false rather than the approval being repeated.
            var again = await _Api.Post("MaterialRequisition/ApproveMaterialRequisition", new { MRID = first, UserId = 1 });
            Assert.False((bool)again["isSuccess"]);

            // The desktop variant is called without the MRA flag, once both requisitions have left
            // the pending state.
            var desktop = await _Api.Post("MaterialRequisition/GetDesktopMaterialRequisitionRegisterList", new { EntityID = 1, EmployeeId = employee });
            // Three rows come back here, while the register gave two. Three is the number of item
            // lines across both requisitions, 2 + 1.
            Assert.Equal(3, Rows(desktop).Count());
            // Without MRA the register lists requisitions in every state, so both the approved and
            // the disapproved one can be found by MRID.
            var all = Rows(await _Api.Post("MaterialRequisition/GetMaterialRequisitionRegisterList", new { EntityID = 1, EmployeeId = employee }));
            // MR_Status is checked only for the approved one. The disapproved one is identified by
            // its stored reason in the next line.
            Assert.Equal("Approved", all.Single(r => (long)r["MRID"] == first)["MR_Status"].ToString());
            Assert.Equal("not needed", all.Single(r => (long)r["MRID"] == second)["Reason"].ToString());
        }

        [Fact]
        public async Task IndentRegisterShowsIssuedQuantityAndShortClosesAnIndent()
        {
            // The second indent test seeds the same requisition shape. It then records one issue
            // against the first indent only, so issued quantity can be compared with an indent
            // that has received nothing.
            string item = Item("ind" + _Id);
            long employee = Insert("INSERT INTO EmployeeMaster (EmployeeName, EntityId) VALUES (@N, 1)", new { N = "emp" + _Id });
            long first = Insert("INSERT INTO MaterialRequisition (MRCode, MRDate, EmployeeId, EntityId, PlantId) VALUES (@C, CURDATE(), @E, 1, 1)", new { C = "INa" + _Id, E = employee });
            long second = Insert("INSERT INTO MaterialRequisition (MRCode, MRDate, EmployeeId, EntityId, PlantId) VALUES (@C, CURDATE(), @E, 1, 1)", new { C = "INb" + _Id, E = employee });
            // The first indent asks for 10 and the second for 4. Only the first one gets an issue
            // below.
            Sql("INSERT INTO MaterialRequisitionItem (MRID, PurchaseItemId, Qty) VALUES (@A, @I, 10), (@B, @I, 4)", new { A = first, B = second, I = item });
            long issue = Insert("INSERT INTO MaterialIssue (IssueNo, IssueDate, MRID, EntityId, PlantId) VALUES (@N, CURDATE(), @A, 1, 1)", new { N = "IS" + _Id, A = first });
            // The issue carries two lines for the same item, 3 and 2.5. The register is expected
            // to add them per indent.
            Sql("INSERT INTO MaterialIssueItem (IssueId, PurchaseItemId, Qty) VALUES (@S, @I, 3), (@S, @I, 2.5)", new { S = issue, I = item });

            // The register filters by the employee in RequiredBy. PlantId is sent as the string
            // "1", as in the other register filters in this file.
            var filter = new { EntityId = 1, PlantId = "1", RequiredBy = employee };
            var rows = Rows(await _Api.Post("MaterialRequisitionRegister/GetIndentData", filter));
            // IssuedQty of the first indent is 3 + 2.5 = 5.5, from the issue linked to it by MRID.
            Assert.Equal(5.5m, (decimal)rows.Single(r => r["IndentCode"].ToString() == "INa" + _Id)["IssuedQty"]);
            // The second indent has no issue against it, and its IssuedQty comes back as 0 rather
            // than null.
            Assert.Equal(0m, (decimal)rows.Single(r => r["IndentCode"].ToString() == "INb" + _Id)["IssuedQty"]);
            // The count route takes the same filter as the list and counts indents, not issue
            // lines: two requisitions give 2.
            Assert.Equal(2, (int)(await _Api.Post("MaterialRequisitionRegister/GetTotalRecords", filter))["responseModel"]);
            // GetRequiredBy lists employees of the entity who can be chosen in the RequiredBy
            // filter, and the seeded employee must be among them.
            Assert.Contains(Rows(await _Api.Post("MaterialRequisitionRegister/GetRequiredBy", new { EntityId = 1 })), r => (long)r["EmployeeId"] == employee);

            // The first short-close changes one row, so responseModel is 1. The second call on the
            // same indent changes nothing and answers 0. That makes a repeated short-close visible
            // to the caller.
            Assert.Equal(1, (int)(await _Api.Post("MaterialRequisitionRegister/ShortCloseIndent", new { MRID = second, UserId = 1 }))["responseModel"]);
            Assert.Equal(0, (int)(await _Api.Post("MaterialRequisitionRegister/ShortCloseIndent", new { MRID = second, UserId = 1 }))["responseModel"]);
            // The download route filters by the status text. Only the short-closed second indent
            // matches "Short Closed"; the first keeps its own state.
            var closed = Rows(await _Api.Post("MaterialRequisitionRegister/GetIndentDataForDownload", new { EntityId = 1, RequiredBy = employee, Status = "Short Closed" }));
            Assert.Equal("INb" + _Id, closed.Single()["IndentCode"].ToString());
        }

        [Fact]
        public async Task BOQConsumptionRegisterShowsVarianceAndListsOnlyLiveProcessesOfTheCallersEntity()
        {
            // live is the one process that should reach the register and the process list. It gets
            // a fixed GUID so the consumption rows can point at it.
            string item = Item("boq" + _Id), live = Guid.NewGuid().ToString();
            // Three processes are seeded: a live one of entity 1, a deleted one of entity 1
            // (IsDeleted = 1) and a live one of entity 2. The lookup list must show only the
            // first.
            Sql("INSERT INTO ProcessMaster (ProcessId, ProcessName, EntityId, IsDeleted) VALUES (@L, @Ln, 1, 0), (UUID(), @Dn, 1, 1), (UUID(), @On, 2, 0)",
                new { L = live, Ln = "live" + _Id, Dn = "deleted" + _Id, On = "other" + _Id });
            // Two batches of the same item and process: BOQ 10 against actual 12.5, and BOQ 8
            // against actual 6.
            Sql("INSERT INTO BOQConsumption (ConsumptionDate, ProcessId, PurchaseItemId, BatchNo, BOQQty, ActualQty, EntityId, PlantId) VALUES (CURDATE(), @P, @I, @B1, 10, 12.5, 1, 1), (CURDATE(), @P, @I, @B2, 8, 6, 1, 1)",
                new { P = live, I = item, B1 = "B1" + _Id, B2 = "B2" + _Id });

            var rows = Rows(await _Api.Post("BOQConsumption/BOQConsumptionData", new { EntityId = 1, PlantId = "1", PurchaseItemId = item }));
            // Variance is actual minus BOQ: 12.5 − 10 = 2.5 and 6 − 8 = −2. A negative value means
            // less was used than the BOQ allowed. The values are sorted because the row order is
            // not asserted.
            Assert.Equal(new[] { -2m, 2.5m }, rows.Select(r => (decimal)r["Variance"]).OrderBy(v => v));
            // Each consumption row carries the name of its process, looked up from ProcessMaster.
            Assert.All(rows, r => Assert.Equal("live" + _Id, r["ProcessName"].ToString()));
            // Filtering by batch narrows the count to the single B2 row.
            Assert.Equal(1, (int)(await _Api.Post("BOQConsumption/GetTotalRecords", new { EntityId = 1, PurchaseItemId = item, BatchNo = "B2" + _Id }))["responseModel"]);

            // This lookup is a GET with no body, so it can't take an EntityId. The entity-2
            // process is left out all the same, which means the route scopes by the signed-in
            // caller's entity.
            var processes = Rows(await _Api.Get("BOQConsumption/GetProcessName")).Select(r => r["ProcessName"].ToString()).ToList();
            Assert.Contains("live" + _Id, processes);
            Assert.DoesNotContain("deleted" + _Id, processes);
            Assert.DoesNotContain("other" + _Id, processes);
        }
        [Fact]
        public async Task InventoryRegisterSumsCoreAndMouldStockAndLeavesOutEmptyCores()
        {
            // One casting, pattern, core and sand type are keyed by fresh GUIDs so that the stock
            // rows below can share them.
            string casting = Guid.NewGuid().ToString(), pattern = Guid.NewGuid().ToString(), core = Guid.NewGuid().ToString(), sand = Guid.NewGuid().ToString();
            Sql("INSERT INTO CastingMaster (CastingId, CastingCode, CastingName, PatternId, EntityId) VALUES (@C, @Code, @Name, @P, 1)", new { C = casting, Code = "CC" + _Id, Name = "inv" + _Id, P = pattern });
            // The same core holds 30 in plant 1 and 12 in plant 2. A second core of the same
            // casting has zero stock and should appear only when zero rows are asked for.
            Sql("INSERT INTO CoreStock (CoreId, CoreName, CastingId, PatternId, Qty, EntityId, PlantId) VALUES (@K, @Kn, @C, @P, 30, 1, 1), (@K, @Kn, @C, @P, 12, 1, 2), (UUID(), @En, @C, @P, 0, 1, 1)",
                new { K = core, Kn = "core" + _Id, En = "empty" + _Id, C = casting, P = pattern });
            // Mould stock for plant 1 is 5 + 3 on the seeded sand type. A third row of 4 sits in
            // plant 2 on a new sand type, so it is excluded by the plant filter and by the sand
            // filter.
            Sql("INSERT INTO MoldStock (PatternId, CastingId, SandTypeId, Qty, EntityId, PlantId) VALUES (@P, @C, @S, 5, 1, 1), (@P, @C, @S, 3, 1, 1), (@P, @C, UUID(), 4, 1, 2)", new { P = pattern, C = casting, S = sand });

            // No plant filter here, so the core's stock is summed over both plants into one row:
            // 30 + 12 = 42. The zero-stock core is not listed.
            var cores = Rows(await _Api.Post("InventoryRegister/GetCoreInventoryData", new { EntityId = 1, CastingId = casting, UsedForProduction = true }));
            Assert.Equal(42m, (decimal)cores.Single()["Stock"]);
            // Filtering by casting name with IncludeZero brings back the empty core as well,
            // giving two rows.
            var withZero = Rows(await _Api.Post("InventoryRegister/GetCoreInventoryData", new { EntityId = 1, CastingName = "inv" + _Id, IncludeZero = true, UsedForProduction = true }));
            Assert.Equal(2, withZero.Count());
            var byPlant = Rows(await _Api.Post("InventoryRegister/GetCoreInventoryByPlantId", new { CoreId = core }));
            // The per-plant breakdown of the core keeps plant 1 (30) before plant 2 (12). This
            // assertion depends on that order.
            Assert.Equal(new[] { 30m, 12m }, byPlant.Select(r => (decimal)r["Stock"]));

            var moulds = Rows(await _Api.Post("InventoryRegister/GetMoldingInventoryData", new { EntityId = 1, PlantId = "1", PatternId = pattern }));
            // Plant "1" keeps only the 5 and 3 rows, giving one row of 8. The 4 in plant 2 stays
            // out.
            Assert.Equal(8m, (decimal)moulds.Single()["Stock"]);
            var bySand = Rows(await _Api.Post("InventoryRegister/GetMoldInventoryByPlantId", new { PatternId = pattern, SandTypeId = sand }));
            // The sand filter drops the row of the other sand type, so the by-plant mould stock is
            // again 5 + 3 = 8 in a single row.
            Assert.Equal(8m, (decimal)bySand.Single()["Stock"]);
        }

        [Fact]
        public async Task StoreReturnRegisterListsReturnsAgainstAnIssue()
        {
            string item = Item("ret" + _Id);
            // This issue is seeded only so that one return can point at it. It has no lines of its
            // own.
            long issue = Insert("INSERT INTO MaterialIssue (IssueNo, IssueDate, EntityId, PlantId) VALUES (@N, CURDATE(), 1, 1)", new { N = "RI" + _Id });
            long first = Insert("INSERT INTO StoreReturn (ReturnNo, ReturnDate, IssueId, EntityId, PlantId) VALUES (@N, CURDATE(), @S, 1, 1)", new { N = "SRa" + _Id, S = issue });
            // The second return has no IssueId. It still counts in item-level totals but can't
            // match an issue-number filter.
            long second = Insert("INSERT INTO StoreReturn (ReturnNo, ReturnDate, EntityId, PlantId) VALUES (@N, CURDATE(), 1, 1)", new { N = "SRb" + _Id });
            Sql("INSERT INTO StoreReturnItem (ReturnId, PurchaseItemId, Qty) VALUES (@A, @I, 4), (@B, @I, 1.5)", new { A = first, B = second, I = item });

            var rows = Rows(await _Api.Post("MaterialReturnRegister/GetStoreReturnDetails", new { EntityId = 1, PurchaseItemId = item }));
            // Returns of the item total 4 + 1.5 = 5.5 across both return notes.
            Assert.Equal(5.5m, rows.Sum(r => (decimal)r["Qty"]));
            // Filtering the download by the issue number keeps only the return linked to that
            // issue.
            var againstIssue = Rows(await _Api.Post("MaterialReturnRegister/GetStoreReturnDataForDownload", new { EntityId = 1, IssueNo = "RI" + _Id }));
            Assert.Equal("SRa" + _Id, againstIssue.Single()["ReturnNo"].ToString());
            // The count covers both returns of the item, including the one with no issue.
            Assert.Equal(2, (int)(await _Api.Post("MaterialReturnRegister/GetTotalRecords", new { EntityId = 1, PlantId = "1", PurchaseItemId = item }))["responseModel"]);
            Assert.Contains(Rows(await _Api.Post("MaterialReturnRegister/GetItemData", new { EntityId = 1 })), r => r["ItemName"].ToString() == "ret" + _Id);
            // The issue-number lookup lists issues of the entity, so the seeded issue with no
            // lines must appear.
            Assert.Contains(Rows(await _Api.Post("MaterialReturnRegister/StoreReturnGetIssueNo", new { EntityId = 1 })), r => r["IssueNo"].ToString() == "RI" + _Id);
        }

        [Fact]
        public async Task MaterialIssueRegisterTotalsIssuesByHeatAndByDepartment()
        {
            string item = Item("iss" + _Id);
            // Two departments are seeded so that the department-wise report and the DepartmentId
            // filter can each single one out.
            long melting = Insert("INSERT INTO DepartmentMaster (DepartmentName, EntityId) VALUES (@N, 1)", new { N = "melt" + _Id });
            long moulding = Insert("INSERT INTO DepartmentMaster (DepartmentName, EntityId) VALUES (@N, 1)", new { N = "mould" + _Id });
            long first = Insert("INSERT INTO MaterialIssue (IssueNo, IssueDate, DepartmentId, EntityId, PlantId) VALUES (@N, CURDATE(), @D, 1, 1)", new { N = "MIa" + _Id, D = melting });
            long second = Insert("INSERT INTO MaterialIssue (IssueNo, IssueDate, DepartmentId, EntityId, PlantId) VALUES (@N, CURDATE(), @D, 1, 1)", new { N = "MIb" + _Id, D = moulding });
            // The first issue (melting) has two lines on heat H1, 10 @ 2 and 5 @ 2. The second
            // issue (moulding) has one line on heat H2, 4 @ 3. All lines are batch B1.
            Sql("INSERT INTO MaterialIssueItem (IssueId, PurchaseItemId, HeatNo, BatchNo, Qty, Rate) VALUES (@A, @I, 'H1', 'B1', 10, 2), (@A, @I, 'H1', 'B1', 5, 2), (@B, @I, 'H2', 'B1', 4, 3)",
                new { A = first, B = second, I = item });
            var filter = new { EntityId = 1, PurchaseItemId = item };

            var rows = Rows(await _Api.Post("MaterialTransferIssueRegister/GetAllRecord", filter));
            // Amount is Qty × Rate per line: 10×2 + 5×2 + 4×3 = 20 + 10 + 12 = 42.
            Assert.Equal(42m, rows.Sum(r => (decimal)r["Amount"]));
            Assert.Equal(3, (int)(await _Api.Post("MaterialTransferIssueRegister/GetTotalRecords", filter))["responseModel"]);
            // With a page size of 2 over three lines, page 1 holds two rows and page 2 holds the
            // remaining one.
            var page1 = Rows(await _Api.Post("MaterialTransferIssueRegister/GetAllRecord", new { EntityId = 1, PurchaseItemId = item, PageNumber = 1, PageSize = 2 }));
            var page2 = Rows(await _Api.Post("MaterialTransferIssueRegister/GetAllRecord", new { EntityId = 1, PurchaseItemId = item, PageNumber = 2, PageSize = 2 }));
            // Joined, the pages give 4, 10, 5. The later issue's line (4) comes before the first
            // issue's lines, so pages don't overlap or drop a row.
            Assert.Equal(new[] { 4m, 10m, 5m }, page1.Concat(page2).Select(r => (decimal)r["Qty"]));
            // Paging fields in the filter don't change the count, which stays at all three lines.
            Assert.Equal(3, (int)(await _Api.Post("MaterialTransferIssueRegister/GetTotalRecords", new { EntityId = 1, PurchaseItemId = item, PageNumber = 2, PageSize = 2 }))["responseModel"]);
            Assert.Equal(3, Rows(await _Api.Post("MaterialTransferIssueRegister/MaterialIssueRegisterReport", filter)).Count());
            var heats = Rows(await _Api.Post("MaterialTransferIssueRegister/GetHeatWiseBatchWIseIssueConsumption", filter));
            // The heat-wise report adds the lines of a heat: H1 is 10 + 5 = 15.
            Assert.Equal(15m, (decimal)heats.Single(r => r["HeatNo"].ToString() == "H1")["Qty"]);
            var departments = Rows(await _Api.Post("MaterialTransferIssueRegister/DepartmentWiseMaterialIssueReport", filter));
            // The department-wise report totals amount per department: moulding has only 4 × 3 =
            // 12.
            Assert.Equal(12m, (decimal)departments.Single(r => r["DepartmentName"].ToString() == "mould" + _Id)["Amount"]);
            // The lookup by IssueId returns just that issue's header row.
            var one = Rows(await _Api.Post("MaterialTransferIssueRegister/GetMaterialIssueById", new { IssueId = second }));
            Assert.Equal("MIb" + _Id, one.Single()["IssueNo"].ToString());
            // Filtering by the melting department keeps the two lines of the first issue.
            var byDepartment = Rows(await _Api.Post("MaterialTransferIssueRegister/GetAllRecord", new { EntityId = 1, PurchaseItemId = item, DepartmentId = melting }));
            Assert.Equal(2, byDepartment.Count());
        }

        [Fact]
        public async Task MaterialForwardingNoteRegisterListsIssueLinesOfAnItem()
        {
            string item = Item("fwd" + _Id);
            long issue = Insert("INSERT INTO MaterialIssue (IssueNo, IssueDate, EntityId, PlantId) VALUES (@N, CURDATE(), 1, 1)", new { N = "FN" + _Id });
            // One issue with two lines of the same item on different batches, 6 and 9.
            Sql("INSERT INTO MaterialIssueItem (IssueId, PurchaseItemId, BatchNo, Qty) VALUES (@S, @I, 'B1', 6), (@S, @I, 'B2', 9)", new { S = issue, I = item });

            var rows = Rows(await _Api.Post("MaterialForwadingNoteRegister/GetAllDataMaterialIssue", new { EntityId = 1, PlantId = "1", PurchaseItemId = item }));
            // Lines come back in the order they were inserted, 6 then 9. Each carries the issue
            // number of its header.
            Assert.Equal(new[] { 6m, 9m }, rows.Select(r => (decimal)r["Qty"]));
            Assert.All(rows, r => Assert.Equal("FN" + _Id, r["IssueNo"].ToString()));
            // The count is of issue lines, so the one issue with two lines gives 2.
            Assert.Equal(2, (int)(await _Api.Post("MaterialForwadingNoteRegister/GetTotalRecords", new { EntityId = 1, PurchaseItemId = item }))["responseModel"]);
            Assert.Contains(Rows(await _Api.Post("MaterialForwadingNoteRegister/GetItemCodeItemNameMaterialIssue", new { EntityId = 1 })), r => r["ItemName"].ToString() == "fwd" + _Id);
        }

        [Fact]
        public async Task WarehouseRegisterTotalsEachLocation()
        {
            string casting = Guid.NewGuid().ToString();
            // The casting only needs code and name here. It is the CastingId that the warehouse
            // entries below point at.
            Sql("INSERT INTO CastingMaster (CastingId, CastingCode, CastingName, EntityId) VALUES (@C, @Code, @Name, 1)", new { C = casting, Code = "WC" + _Id, Name = "wh" + _Id });
            long rack = Insert("INSERT INTO WareHouseLocation (LocationName, EntityId) VALUES (@N, 1)", new { N = "rack" + _Id });
            long yard = Insert("INSERT INTO WareHouseLocation (LocationName, EntityId) VALUES (@N, 1)", new { N = "yard" + _Id });
            // The rack gets two entries (20 and 15) under one invoice. The yard gets one entry of
            // 7 with no invoice number.
            Sql("INSERT INTO WareHouseEntry (EntryDate, InvoiceNo, CastingId, LocationId, Qty, EntityId, PlantId) VALUES (CURDATE(), @Inv, @C, @R, 20, 1, 1), (CURDATE(), @Inv, @C, @R, 15, 1, 1), (CURDATE(), NULL, @C, @Y, 7, 1, 1)",
                new { Inv = "INV" + _Id, C = casting, R = rack, Y = yard });

            var locations = Rows(await _Api.Post("WareHouseRegister/GetLocationDetails", new { EntityId = 1 }));
            // GetLocationDetails totals quantity per location: the rack holds 20 + 15 = 35.
            Assert.Equal(35m, (decimal)locations.Single(r => (long)r["LocationId"] == rack)["Qty"]);
            Assert.Equal(7m, (decimal)locations.Single(r => (long)r["LocationId"] == yard)["Qty"]);
            var rows = Rows(await _Api.Post("WareHouseRegister/GetAllRecord", new { EntityId = 1, CastingId = casting }));
            // Filtering by casting returns every entry of it, one row per entry rather than per
            // location: 3 rows.
            Assert.Equal(3, rows.Count());
            var invoice = new { EntityId = 1, InvoiceNo = "INV" + _Id };
            // The invoice filter counts only the two rack entries. The yard entry with a NULL
            // invoice can't match.
            Assert.Equal(2, (int)(await _Api.Post("WareHouseRegister/GetTotalRecords", invoice))["responseModel"]);
            // Every row of the invoice download belongs to the rack location, since only rack
            // entries carry that invoice.
            Assert.All(Rows(await _Api.Post("WareHouseRegister/GetWareHouseDownload", invoice)), r => Assert.Equal("rack" + _Id, r["LocationName"].ToString()));
            Assert.Contains(Rows(await _Api.Post("WareHouseRegister/GetInvoiceNo", new { EntityId = 1 })), r => r["InvoiceNo"].ToString() == "INV" + _Id);
        }

        [Fact]
        public async Task GateInwardRegisterListsInwardsOfAPartyAndPrintsTheChallan()
        {
            string party = "party" + _Id;
            // The first inward has a challan, a vehicle and, below, two item lines. The second has
            // only a header and no lines.
            long first = Insert("INSERT INTO GateInward (InwardNo, InwardDate, PartyName, ChallanNo, ChallanDate, VehicleNo, EntityId, PlantId) VALUES (@N, CURDATE(), @P, 'CH1', CURDATE(), 'MH12', 1, 1)", new { N = "GIa" + _Id, P = party });
            Insert("INSERT INTO GateInward (InwardNo, InwardDate, PartyName, EntityId, PlantId) VALUES (@N, CURDATE(), @P, 1, 1)", new { N = "GIb" + _Id, P = party });
            Sql("INSERT INTO GateInwardItem (InwardId, ItemName, Qty, UOM) VALUES (@A, 'pig iron', 100, 'KG'), (@A, 'ferro silicon', 25.5, 'KG')", new { A = first });
            var filter = new { EntityId = 1, PlantId = "1", PartyName = party };

            var inwards = Rows(await _Api.Post("GateInOutRegister/GetInAllDetails", filter));
            // Items counts the lines of each inward: 2 for the first and 0 for the second. The
            // inward with no lines is still listed.
            Assert.Equal(new[] { 0L, 2L }, inwards.Select(r => (long)r["Items"]).OrderBy(n => n));
            Assert.Equal(2, (int)(await _Api.Post("GateInOutRegister/GetTotalRecords", filter))["responseModel"]);
            // The download lists line-level rows. The two lines of the first inward plus one row
            // for the inward with no lines give 3.
            Assert.Equal(3, Rows(await _Api.Post("GateInOutRegister/GateInOutDownload", filter)).Count());
            Assert.Contains(Rows(await _Api.Post("GateInOutRegister/GetPartyNames", new { EntityId = 1 })), r => r["PartyName"].ToString() == party);

            // Routes that return several result sets are read by index and table key: the header
            // in [0]["Table"], the lines in [1]["Table1"].
            var details = Rows(await _Api.Post("GateInOutRegister/GetInIDWiseDetails", new { InwardId = first }));
            Assert.Equal("CH1", details[0]["Table"][0]["ChallanNo"].ToString());
            Assert.Equal(2, details[1]["Table1"].Count());
            var challan = Rows(await _Api.Post("GateInOutRegister/GetInRegisterChallanReport", new { InwardId = first }));
            // The challan report adds the line quantities of the inward: 100 + 25.5 = 125.5. Units
            // are not converted; both lines are KG.
            Assert.Equal(125.5m, (decimal)challan[0]["Table"][0]["TotalQty"]);
            var lines = Rows(await _Api.Post("GateInOutRegister/GetInRegisterChallanTrans", new { InwardId = first }));
            // The challan lines keep insertion order, so the second line, ferro silicon, sits at
            // index 1.
            Assert.Equal("ferro silicon", lines[0]["Table"][1]["ItemName"].ToString());
        }
        /// <summary>A gate pass to a new supplier with two lines (10 and 6) and one return of 4 against the first; answers its ids.</summary>
        private (long Pass, string Supplier, string Item) GatePassWithReturn()
        {
            // The supplier is a CustomerMaster row with flag 'S'. Its name ("supplier" plus the
            // fragment) differs from the pass's PartyName ("party" plus the fragment), so the
            // tests can tell which one a register shows.
            string supplier = Guid.NewGuid().ToString(), item = Item("gp" + _Id);
            Sql("INSERT INTO CustomerMaster (CustomerId, EntityId, CustomerFlag, CustomerName) VALUES (@S, 1, 'S', @N)", new { S = supplier, N = "supplier" + _Id });
            long pass = Insert("INSERT INTO GatePass (GatePassNo, GatePassDate, SupplierId, PartyName, Purpose, EntityId, PlantId) VALUES (@N, CURDATE(), @S, @P, 'repair', 1, 1)", new { N = "GP" + _Id, S = supplier, P = "party" + _Id });
            // Only the first line's key is kept, because the return below is recorded against that
            // line.
            long line = Insert("INSERT INTO GatePassItem (GatePassId, PurchaseItemId, Qty) VALUES (@G, @I, 10)", new { G = pass, I = item });
            Insert("INSERT INTO GatePassItem (GatePassId, PurchaseItemId, Qty) VALUES (@G, @I, 6)", new { G = pass, I = item });
            long back = Insert("INSERT INTO GatePassReturn (ReturnNo, ReturnDate, GatePassId, EntityId, PlantId) VALUES (@N, CURDATE(), @G, 1, 1)", new { N = "GR" + _Id, G = pass });
            // The return takes back 4 of the first line's 10 and nothing of the second line's 6.
            Sql("INSERT INTO GatePassReturnItem (GatePassReturnId, GatePassItemId, Qty) VALUES (@R, @L, 4)", new { R = back, L = line });
            return (pass, supplier, item);
        }

        [Fact]
        public async Task GatePassRegisterShowsThePendingQuantityOfEachLine()
        {
            var (pass, supplier, item) = GatePassWithReturn();
            var filter = new { EntityId = 1, PlantId = "1", SupplierId = supplier };

            var lines = Rows(await _Api.Post("GetpassRegister/GetReturnDetails", filter));
            // Pending is sent minus returned per line: 10 − 4 = 6 for the first line and 6 − 0 = 6
            // for the second. That is why both values are 6.
            Assert.Equal(new[] { 6m, 6m }, lines.Select(r => (decimal)r["PendingQty"]));
            Assert.Equal(4m, lines.Sum(r => (decimal)r["ReturnedQty"]));
            // The PartyName column of this register shows the supplier's master name, not the
            // pass's own PartyName field.
            Assert.All(lines, r => Assert.Equal("supplier" + _Id, r["PartyName"].ToString()));
            Assert.Equal(2, (int)(await _Api.Post("GetpassRegister/GetTotalReturnDetails", filter))["responseModel"]);
            // Filtering by item in the download returns both pass lines, as both use the same
            // item.
            Assert.Equal(2, Rows(await _Api.Post("GetpassRegister/GetGatePassDetailsForDownload", new { EntityId = 1, PurchaseItemId = item })).Count());
            Assert.Contains(Rows(await _Api.Post("GetpassRegister/GetAllGatePass", new { EntityId = 1 })), r => (long)r["GatePassId"] == pass);
            Assert.Contains(Rows(await _Api.Post("GetpassRegister/GetSupplierName", new { EntityId = 1 })), r => r["SupplierId"].ToString() == supplier);
            Assert.Contains(Rows(await _Api.Post("GetpassRegister/GetItemNameItemCode", new { EntityId = 1 })), r => r["PurchaseItemId"].ToString() == item);
        }

        [Fact]
        public async Task GatePassReturnRegisterListsWhatCameBackAndPrintsTheOutwardChallan()
        {
            var (pass, supplier, _) = GatePassWithReturn();
            var filter = new { EntityId = 1, PartyName = "party" + _Id };

            // This register filters on the pass's own PartyName. It lists only the line that has a
            // return, so it answers a single row even though the pass has two lines.
            var returned = Rows(await _Api.Post("GatepassInOutRegister/GetInwardDetails", filter)).Single();
            Assert.Equal(10m, (decimal)returned["GatePassQty"]);
            // GatePassQty is what went out on that line (10) and ReturnQty is what came back
            // against it (4).
            Assert.Equal(4m, (decimal)returned["ReturnQty"]);
            Assert.Equal(1, (int)(await _Api.Post("GatepassInOutRegister/GetTotalRecords", filter))["responseModel"]);
            Assert.Equal("GR" + _Id, Rows(await _Api.Post("GatepassInOutRegister/GetInwardDetailsReport", new { EntityId = 1, ReturnNo = "GR" + _Id })).Single()["ReturnNo"].ToString());
            // With a return number and a party that matches nothing, the route still answers one
            // row, whose ReturnNo is blank.
            var otherParty = Rows(await _Api.Post("GatepassInOutRegister/GetInwardDetails", new { EntityId = 1, ReturnNo = "GR" + _Id, PartyName = "nobody" + _Id }));
            Assert.Equal("", otherParty.Single()["ReturnNo"].ToString());
            Assert.Contains(Rows(await _Api.Post("GatepassInOutRegister/GetReturnNo", new { EntityId = 1 })), r => r["ReturnNo"].ToString() == "GR" + _Id);
            Assert.Contains(Rows(await _Api.Post("GatepassInOutRegister/GePartyName", new { EntityId = 1 })), r => r["PartyName"].ToString() == "party" + _Id);
            Assert.Contains(Rows(await _Api.Post("GatepassInOutRegister/GetSupplierName", new { EntityId = 1 })), r => r["SupplierId"].ToString() == supplier);

            // The outward challan has the pass header in Table (with its purpose) and the sent
            // lines in Table1, in insertion order.
            var challan = Rows(await _Api.Post("GatepassInOutRegister/GetOutwardDetailsForChallan", new { GatePassId = pass }));
            Assert.Equal("repair", challan[0]["Table"][0]["Purpose"].ToString());
            Assert.Equal(new[] { 10m, 6m }, challan[1]["Table1"].Select(r => (decimal)r["Qty"]));
        }
        /// <summary>
        /// Receives the items (code, quantity, rate) from a new supplier on one GRN through the purchase order import,
        /// the job that makes GRNs; answers the GRN number and the supplier's id.
        /// </summary>
        private async Task<(string GRNNo, string Supplier)> Receive(params (string Code, double Qty, double Rate)[] lines)
        {
            // The GRN number is derived from the fragment alone. Each test calls this helper at
            // most once, so the number doesn't repeat within a test.
            string supplier = Guid.NewGuid().ToString(), grnNo = "GRN" + _Id;
            // The import looks up its voucher types by name. One series of type 2 is seeded for
            // the order voucher and one of type 3 for the GRN voucher, under the names the orders
            // below use.
            Sql("INSERT INTO CustomerMaster (CustomerId, EntityId, CustomerFlag, CustomerName) VALUES (@S, 1, 'S', @N); " +
                "INSERT INTO InvoiceSeriesMaster (InvoiceSeriesName, SeriesType, EntityId) VALUES (@Po, 2, 1), (@Grn, 3, 1)",
                new { S = supplier, N = "supplier" + _Id, Po = "PO" + _Id, Grn = "GS" + _Id });
            // One import row is built per line. They all share the same order number and GRN
            // number, so the lines land on one order and one GRN. ItemCode must equal a code made
            // by Item ("C" followed by the item's name).
            var orders = lines.Select(l => new
            {
                CompanyName = "synoNor Foundry", SupplierName = "supplier" + _Id, POVoucherType = "PO" + _Id, PONo = "PO" + _Id, PODate = DateTime.Today, ItemCode = l.Code, UOM = "KG",
                l.Rate, GRNVoucherType = "GS" + _Id, GRNNo = grnNo, GRNDate = DateTime.Today, InwardQty = l.Qty
            });
            // The whole list is posted in one call. The GRN rows it produces are what the
            // inspection, rejection and stock tests read afterwards.
            var imported = await _Api.Post("PurchaseOrder/PurchaseOrders", orders);
            // The import's full answer is passed as the assertion message, so a failure shows what
            // the route reported.
            Assert.True((bool)imported["isSuccess"], imported.ToString());
            return (grnNo, supplier);
        }

        [Fact]
        public async Task SampleMaterialInspectionRegisterShowsReceivedSamplesWithTheirResult()
        {
            string tested = Item("sa" + _Id), waiting = Item("sb" + _Id);
            // Only items flagged IsSample are listed by the sample inspection register and its
            // item lookup, so both items are flagged.
            Sql("UPDATE PurchaseItemMaster SET IsSample = 1 WHERE PurchaseItemID IN (@A, @B)", new { A = tested, B = waiting });
            // Five of the first item and three of the second are received on the same GRN. Only
            // the first gets an inspection result.
            var (grnNo, _) = await Receive(("Csa" + _Id, 5, 10), ("Csb" + _Id, 3, 10));
            long image = Insert("INSERT INTO ImagePath (Photo) VALUES (@P)", new { P = "sample" + _Id + ".jpg" });
            // The inspection row is tied to the GRN line by selecting the GRNItemId the import
            // created for the tested item. The photo record is linked through ImagePathId.
            Sql("INSERT INTO SampleMaterialInspection (GRNItemId, InspectionDate, Result, InspectedBy, ImagePathId, EntityId, PlantId) SELECT gi.GRNItemId, CURDATE(), 'Accepted', 'QA', @Img, 1, 1 FROM GRNItem gi WHERE gi.PurchaseItemId = @A",
                new { Img = image, A = tested });

            var rows = Rows(await _Api.Post("SampleMaterialInspectionRegister/GetMaterialSampleInspectionDetail", new { EntityId = 1, GRNNo = grnNo }));
            Assert.Equal("Accepted", rows.Single(r => r["ItemName"].ToString() == "sa" + _Id)["Result"].ToString());
            // The received item with no inspection row is still listed, with the result "Pending".
            // Its Qty is the received 3.
            Assert.Equal("Pending", rows.Single(r => r["ItemName"].ToString() == "sb" + _Id)["Result"].ToString());
            Assert.Equal(3m, (decimal)rows.Single(r => r["ItemName"].ToString() == "sb" + _Id)["Qty"]);
            // SupplierName is taken from the supplier that Receive created, through the GRN.
            Assert.Equal("supplier" + _Id, rows.First()["SupplierName"].ToString());
            // Adding the item filter narrows the GRN to the one pending sample line.
            Assert.Single(Rows(await _Api.Post("SampleMaterialInspectionRegister/GetMaterialSampleInspectionDetail", new { EntityId = 1, GRNNo = grnNo, PurchaseItemId = waiting })));
            Assert.Contains(Rows(await _Api.Post("SampleMaterialInspectionRegister/GetGRNNo", new { EntityId = 1 })), r => r["GRNNo"].ToString() == grnNo);
            Assert.Contains(Rows(await _Api.Post("SampleMaterialInspectionRegister/GetOnlySampleItemNameCode", new { EntityId = 1 })), r => r["ItemName"].ToString() == "sb" + _Id);
            // The ImagePathId in the register row leads back to the stored photo file name through
            // GetImage.
            var photo = Rows(await _Api.Post("SampleMaterialInspectionRegister/GetImage", new { ImagePathId = (long)rows.Single(r => r["ItemName"].ToString() == "sa" + _Id)["ImagePathId"] }));
            Assert.Equal("sample" + _Id + ".jpg", photo.Single()["Photo"].ToString());
        }

        [Fact]
        public async Task RawMaterialRejectionRegisterTotalsRejectionsPerSupplierAndItem()
        {
            string item = Item("rj" + _Id);
            var (grnNo, supplier) = await Receive(("Crj" + _Id, 50, 20));
            // The GRN line made by the import is found through the item, because the rejections
            // below must point at it.
            long grnItem = Convert.ToInt64(Sql("SELECT gi.GRNItemId FROM GRNItem gi WHERE gi.PurchaseItemId = @I", new { I = item }).Rows[0][0]);
            // Two rejections of the same GRN line, 4 (rusty) and 2.5 (wet). The first one also
            // gets two coat observations below.
            long first = Insert("INSERT INTO RawMaterialRejection (RejectionCode, RejectionDate, GRNItemId, PurchaseItemId, SupplierId, Qty, Reason, EntityId, PlantId) VALUES (@C, CURDATE(), @G, @I, @S, 4, 'rusty', 1, 1)",
                new { C = "RJa" + _Id, G = grnItem, I = item, S = supplier });
            Insert("INSERT INTO RawMaterialRejection (RejectionCode, RejectionDate, GRNItemId, PurchaseItemId, SupplierId, Qty, Reason, EntityId, PlantId) VALUES (@C, CURDATE(), @G, @I, @S, 2.5, 'wet', 1, 1)",
                new { C = "RJb" + _Id, G = grnItem, I = item, S = supplier });
            Sql("INSERT INTO RawMaterialRejectionCoat (RejectionId, CoatName, Observation) VALUES (@R, 'outer', 'flaking'), (@R, 'inner', 'sound')", new { R = first });
            var filter = new { EntityId = 1, PlantId = "1", PurchaseItemId = item };

            var rows = Rows(await _Api.Post("RawMaterialRejectionRegister/GetAllRecord", filter));
            // Every rejection row shows the GRN number of the line it was raised against.
            Assert.All(rows, r => Assert.Equal(grnNo, r["GRNNo"].ToString()));
            // The rejected quantities add up to 4 + 2.5 = 6.5.
            Assert.Equal(6.5m, rows.Sum(r => (decimal)r["Qty"]));
            Assert.Equal(2, (int)(await _Api.Post("RawMaterialRejectionRegister/GetTotalRecords", filter))["responseModel"]);
            // The report groups by supplier and item, so the two rejections collapse into one row
            // with Rejections = 2.
            var report = Rows(await _Api.Post("RawMaterialRejectionRegister/GetAllReportRecord", filter)).Single();
            Assert.Equal("supplier" + _Id, report["SupplierName"].ToString());
            Assert.Equal(2L, (long)report["Rejections"]);
            // Filtering by rejection code alone, with no item or plant, still finds the single
            // second rejection.
            Assert.Equal("wet", Rows(await _Api.Post("RawMaterialRejectionRegister/GetAllRecord", new { EntityId = 1, RejectionCode = "RJb" + _Id })).Single()["Reason"].ToString());
            // Coat observations come back in insertion order, outer then inner.
            Assert.Equal(new[] { "flaking", "sound" }, Rows(await _Api.Post("RawMaterialRejectionRegister/GetCoatDetail", new { RejectionId = first })).Select(r => r["Observation"].ToString()));
            Assert.Contains(Rows(await _Api.Post("RawMaterialRejectionRegister/GetAllRejectionCode", new { EntityId = 1 })), r => (long)r["RejectionId"] == first);
            Assert.Contains(Rows(await _Api.Post("RawMaterialRejectionRegister/GetItemName", new { EntityId = 1 })), r => r["ItemName"].ToString() == "rj" + _Id);
        }
        [Fact]
        public async Task StoreStockValueReportsTakeReceiptsReturnsIssuesAndRejectionsIntoTheStock()
        {
            // The item master rate is 10, while the GRN below is received at 12. The closing
            // values checked later use 10.
            string item = Item("stk" + _Id, 10);
            // The receipt of 100 lands today, inside the report window.
            await Receive(("Cstk" + _Id, 100, 12));
            long issue = Insert("INSERT INTO MaterialIssue (IssueNo, IssueDate, EntityId, PlantId) VALUES (@N, CURDATE(), 1, 1)", new { N = "SI" + _Id });
            Sql("INSERT INTO MaterialIssueItem (IssueId, PurchaseItemId, Qty) VALUES (@S, @I, 30)", new { S = issue, I = item });
            // One store return is dated ten days ago, before the window that starts three days
            // back. The other is dated today.
            long old = Insert("INSERT INTO StoreReturn (ReturnNo, ReturnDate, EntityId, PlantId) VALUES (@N, DATE_SUB(CURDATE(), INTERVAL 10 DAY), 1, 1)", new { N = "SOa" + _Id });
            long recent = Insert("INSERT INTO StoreReturn (ReturnNo, ReturnDate, EntityId, PlantId) VALUES (@N, CURDATE(), 1, 1)", new { N = "SOb" + _Id });
            // The old return is 2 and the recent one 5. Today the item also has a rejection of 10
            // and a floor consumption of 8.
            Sql("INSERT INTO StoreReturnItem (ReturnId, PurchaseItemId, Qty) VALUES (@A, @I, 2), (@B, @I, 5); " +
                "INSERT INTO RawMaterialRejection (RejectionCode, RejectionDate, PurchaseItemId, Qty, EntityId, PlantId) VALUES (@C, CURDATE(), @I, 10, 1, 1); " +
                "INSERT INTO MaterialConsumption (ConsumptionDate, PurchaseItemId, Qty, EntityId, PlantId) VALUES (CURDATE(), @I, 8, 1, 1)",
                new { A = old, B = recent, I = item, C = "SJ" + _Id });
            // The window runs from three days ago to today, so the ten-day-old return counts only
            // in opening figures.
            var filter = new { itemId = item, entityId = 1, startDate = DateTime.Today.AddDays(-3), endDate = DateTime.Today, isFloorStockDisplay = true };

            var stock = Rows(await _Api.Post("ReportStores/GetInventoryReportValue", filter)).Single();
            // Store stock: opening 2 (the old return). Inward 100 + 5 = 105 (receipt plus recent
            // return). Outward 30 + 10 = 40 (issue plus rejection). Closing 2 + 105 − 40 = 67,
            // valued at the master rate 67 × 10 = 670. FloorStock 15 matches the floor closing
            // below.
            Assert.Equal(new[] { 2m, 105m, 40m, 67m, 670m, 15m }, new[] { "OpeningStock", "InwardQty", "OutwardQty", "ClosingStock", "ClosingValue", "FloorStock" }.Select(c => (decimal)stock[c]));
            var floor = Rows(await _Api.Post("ReportStores/GetFloorInventoryReportValue", filter)).Single();
            // Floor stock: opening −2, because the old return left the floor before the window.
            // Issued 30, returned 5, consumed 8. Closing −2 + 30 − 5 − 8 = 15, valued 15 × 10 =
            // 150.
            Assert.Equal(new[] { -2m, 30m, 5m, 8m, 15m, 150m }, new[] { "OpeningFloorStock", "IssuedQty", "ReturnedQty", "ConsumedQty", "ClosingFloorStock", "ClosingValue" }.Select(c => (decimal)floor[c]));

            // An item with no movement at all, used to show how the report treats zero stock.
            string idle = Item("idle" + _Id, 10);
            // Without isIncludeZero the report still answers one row, but its ItemName is blank.
            Assert.Equal("", Rows(await _Api.Post("ReportStores/GetInventoryReportValue", new { itemId = idle, entityId = 1, startDate = DateTime.Today, endDate = DateTime.Today })).Single()["ItemName"].ToString());
            // With isIncludeZero the idle item's row is filled in, with a ClosingStock of 0.
            Assert.Equal(0m, (decimal)Rows(await _Api.Post("ReportStores/GetInventoryReportValue", new { itemId = idle, entityId = 1, startDate = DateTime.Today, endDate = DateTime.Today, isIncludeZero = true })).Single()["ClosingStock"]);
        }

        [Fact]
        public async Task FinishedCastingStockReportsShowProductionByHeatAndWhatIsOutOnJobWork()
        {
            // The customer owns the casting and is shown in the heat-wise download. The jobber is
            // the supplier on the job-work challans.
            string casting = Guid.NewGuid().ToString(), customer = Guid.NewGuid().ToString(), jobber = Guid.NewGuid().ToString();
            Sql("INSERT INTO CustomerMaster (CustomerId, EntityId, CustomerFlag, CustomerName) VALUES (@Cu, 1, 'C', @CuN), (@J, 1, 'S', @JN); " +
                "INSERT INTO CastingMaster (CastingId, CastingCode, CastingName, CustomerId, EntityId) VALUES (@C, @Code, @Name, @Cu, 1)",
                new { Cu = customer, CuN = "customer" + _Id, J = jobber, JN = "jobber" + _Id, C = casting, Code = "FC" + _Id, Name = "fg" + _Id });
            // One production is saved per heat: 10 OK on H1 and 6 OK on H2. Each also carries one
            // rejected piece.
            foreach (var (heat, ok) in new[] { ("H1" + _Id, 10), ("H2" + _Id, 6) })
            {
                // Production goes through the save route rather than SQL, so the FG stock comes
                // from what that route writes.
                var saved = await _Api.Post("DieProduction/SaveProduction", new
                {
                    EntityId = 1, PlantId = 1, UserId = 1, HeatNo = heat, ProductionDate = DateTime.Today, NoOfShots = ok, EntryNo = "E" + heat,
                    Items = new[] { new { CastingId = casting, ProductionQty = ok + 1, OKQty = ok, RejectedQty = 1 } }
                });
                // The save route answers 1 in responseModel for each saved production.
                Assert.Equal(1, (int)saved["responseModel"]);
            }
            // The first challan sent 5 and got 2 back, leaving 3 out. The second sent 4 and got
            // all 4 back.
            Sql("INSERT INTO JobOutChallan (ChallanNo, ChallanDate, CastingId, SupplierId, Qty, ReturnedQty, EntityId, PlantId) VALUES (@N, CURDATE(), @C, @J, 5, 2, 1, 1), (@M, CURDATE(), @C, @J, 4, 4, 1, 1)",
                new { N = "JOa" + _Id, M = "JOb" + _Id, C = casting, J = jobber });

            // FG quantity counts OK pieces only: 10 + 6 = 16. ProductionQty (11 + 7) and the
            // rejected pieces don't add to it.
            Assert.Equal(16m, (decimal)Rows(await _Api.Post("ReportStores/GetInventoryDetailsFG", new { entityId = 1, plantId = "1", castingId = casting })).Single()["Qty"]);
            // isHNSWise splits the stock by heat, and flagForCus adds the casting's customer name
            // to each row.
            var byHeat = Rows(await _Api.Post("ReportStores/GetInventoryDetailsFGDownload", new { entityId = 1, castingId = casting, isHNSWise = true, flagForCus = true }));
            Assert.Equal(10m, (decimal)byHeat.Single(r => r["HeatNo"].ToString() == "H1" + _Id)["Qty"]);
            Assert.All(byHeat, r => Assert.Equal("customer" + _Id, r["CustomerName"].ToString()));
            var breakUp = Rows(await _Api.Post("ReportStores/GetStockBreakUp", new { entityId = 1, plantId = "1", castingId = casting }));
            Assert.Equal(16m, (decimal)breakUp.Single(r => r["Stage"].ToString() == "FG")["Qty"]);
            // The Job Work stage is what is still out with the jobber: 5 − 2 from the first
            // challan. The fully returned challan adds nothing.
            Assert.Equal(3m, (decimal)breakUp.Single(r => r["Stage"].ToString() == "Job Work")["Qty"]);
            var inHouse = Rows(await _Api.Post("ReportStores/GetInhouseCastingStock", new { castingId = casting }));
            // In-house stock is listed per heat in save order, H1 (10) then H2 (6).
            Assert.Equal(new[] { 10m, 6m }, inHouse.Select(r => (decimal)r["Qty"]));
            var jobOut = Rows(await _Api.Post("ReportStores/GetJobOutBreakUpByCastingId", new { castingId = casting }));
            // Only the challan with something still out appears, with PendingQty 5 − 2 = 3. Table1
            // lists the same challan by number.
            Assert.Equal(3m, (decimal)jobOut[0]["Table"].Single()["PendingQty"]);
            Assert.Equal("JOa" + _Id, jobOut[1]["Table1"].Single()["ChallanNo"].ToString());
        }
        [Fact]
        public async Task CastingPurchaseInwardRegisterListsInwardsByHeatAndFindsTheInvoice()
        {
            string casting = Guid.NewGuid().ToString(), supplier = Guid.NewGuid().ToString();
            Sql("INSERT INTO CustomerMaster (CustomerId, EntityId, CustomerFlag, CustomerName) VALUES (@S, 1, 'S', @Sn); INSERT INTO CastingMaster (CastingId, CastingCode, CastingName, EntityId) VALUES (@C, @Code, @Name, 1)",
                new { S = supplier, Sn = "supplier" + _Id, C = casting, Code = "PC" + _Id, Name = "bought" + _Id });
            // This series is flagged IsSalesReturn under the casting purchase inward module. Only
            // the first inward uses it.
            long returns = Insert("INSERT INTO Series (SeriesName, Module, IsSalesReturn, EntityId) VALUES (@N, 'Casting Purchase Inward', 1, 1)", new { N = "CR" + _Id });
            // The first inward has the series, an invoice number and IsReturnedToCustomer = 1. The
            // second has none of these and a different challan.
            long first = Insert("INSERT INTO CastingPurchaseInward (InwardNo, InwardDate, SeriesId, SupplierId, ChallanNo, InvoiceNo, IsReturnedToCustomer, EntityId, PlantId) VALUES (@N, CURDATE(), @R, @S, @Ch, @Inv, 1, 1, 1)",
                new { N = "CIa" + _Id, R = returns, S = supplier, Ch = "CH" + _Id, Inv = "INV" + _Id });
            long second = Insert("INSERT INTO CastingPurchaseInward (InwardNo, InwardDate, SupplierId, ChallanNo, EntityId, PlantId) VALUES (@N, CURDATE(), @S, @Ch, 1, 1)", new { N = "CIb" + _Id, S = supplier, Ch = "CX" + _Id });
            // Two heat lines on the first inward (20 and 15) and one on the second (8).
            Sql("INSERT INTO CastingPurchaseInwardItem (InwardId, CastingId, HeatNo, Qty) VALUES (@A, @C, 'H1', 20), (@A, @C, 'H2', 15), (@B, @C, 'H3', 8)", new { A = first, B = second, C = casting });
            var filter = new { EntityId = 1, PlantId = "1", SupplierId = supplier };

            var rows = Rows(await _Api.Post("CastingPurchaseInward/SearchingAllDataforCastingPurchase", filter));
            // The search lists lines of both inwards of the supplier: 20 + 15 + 8 = 43.
            Assert.Equal(43m, rows.Sum(r => (decimal)r["Qty"]));
            Assert.Equal(3, (int)(await _Api.Post("CastingPurchaseInward/GetTotalRecordsforCastingPurchase", filter))["responseModel"]);
            // Downloading by series keeps the two lines of the first inward, the only one in that
            // series.
            Assert.Equal(2, Rows(await _Api.Post("CastingPurchaseInward/DownloadCastingPurchaseInward", new { EntityId = 1, SeriesId = returns })).Count());
            Assert.Equal(new[] { "H1", "H2" }, Rows(await _Api.Post("CastingPurchaseInward/GetCastingInwardHeatDetails", new { InwardId = first })).Select(r => r["HeatNo"].ToString()));
            // The invoice check finds the earlier inward that used the same supplier and invoice
            // number.
            Assert.Equal("CIa" + _Id, Rows(await _Api.Post("CastingPurchaseInward/CheckPurchaseInvoiceForInward", new { EntityId = 1, SupplierId = supplier, InvoiceNo = "INV" + _Id })).Single()["InwardNo"].ToString());
            Assert.Equal(1, (int)(await _Api.Post("CastingPurchaseInward/CheckForSeriesSalesReturorNot", new { SeriesId = returns }))["responseModel"]);
            // The challan check answers 1 for the challan on an inward marked
            // IsReturnedToCustomer, and 0 for the other one.
            Assert.Equal(1, (int)(await _Api.Post("CastingPurchaseInward/CheckForChallanNoDoneReturnToCustomer", new { EntityId = 1, ChallanNo = "CH" + _Id }))["responseModel"]);
            Assert.Equal(0, (int)(await _Api.Post("CastingPurchaseInward/CheckForChallanNoDoneReturnToCustomer", new { EntityId = 1, ChallanNo = "CX" + _Id }))["responseModel"]);
            Assert.Contains(Rows(await _Api.Post("CastingPurchaseInward/GetSeries", new { EntityId = 1 })), r => (long)r["SeriesId"] == returns);
            // FillCombo with Flag "Casting" lists castings under a generic Id column.
            Assert.Contains(Rows(await _Api.Post("CastingPurchaseInward/FillCombo", new { EntityId = 1, Flag = "Casting" })), r => r["Id"].ToString() == casting);
        }

        [Fact]
        public async Task ReclaimRegisterListsReclaimedMaterialOfAnItemAndBatch()
        {
            string item = Item("rc" + _Id);
            // Two reclaim entries of one item on different batches, 120 and 80.
            Sql("INSERT INTO Reclaim (ReclaimDate, PurchaseItemId, BatchNo, Qty, EntityId, PlantId) VALUES (CURDATE(), @I, @B1, 120, 1, 1), (CURDATE(), @I, @B2, 80, 1, 1)",
                new { I = item, B1 = "RB1" + _Id, B2 = "RB2" + _Id });

            var rows = Rows(await _Api.Post("Reclaim/GetReclaimData", new { EntityId = 1, PlantId = "1", PurchaseItemId = item }));
            Assert.Equal(200m, rows.Sum(r => (decimal)r["Qty"]));
            // Adding the batch filter keeps the single 80 row.
            var batch = Rows(await _Api.Post("Reclaim/GetReclaimData", new { EntityId = 1, PurchaseItemId = item, BatchNo = "RB2" + _Id }));
            Assert.Equal(80m, (decimal)batch.Single()["Qty"]);
            Assert.Equal(2, (int)(await _Api.Post("Reclaim/GetTotalRecords", new { EntityId = 1, PurchaseItemId = item }))["responseModel"]);
            // The item and batch lookups are GETs with no body, so the seeded rows must appear
            // without any entity filter sent.
            Assert.Contains(Rows(await _Api.Get("Reclaim/GetItemNameItemCode")), r => r["ItemName"].ToString() == "rc" + _Id);
            Assert.Contains(Rows(await _Api.Get("Reclaim/GetBatchNo")), r => r["BatchNo"].ToString() == "RB1" + _Id);
        }

        [Fact]
        public async Task PowerConsumptionRegisterTakesUnitsFromTheReadings()
        {
            long furnace = Insert("INSERT INTO PowerMeter (MeterName, EntityId, PlantId) VALUES (@N, 1, 1)", new { N = "furnace" + _Id });
            long compressor = Insert("INSERT INTO PowerMeter (MeterName, EntityId, PlantId) VALUES (@N, 1, 1)", new { N = "compressor" + _Id });
            // The furnace has readings for yesterday (900 to 1000) and today (1000 to 1250.5). The
            // compressor has only today (50 to 75).
            Sql("INSERT INTO MeterReading (MeterId, ReadingDate, OpeningReading, ClosingReading, EntityId, PlantId) VALUES (@F, CURDATE(), 1000, 1250.5, 1, 1), (@F, DATE_SUB(CURDATE(), INTERVAL 1 DAY), 900, 1000, 1, 1), (@C, CURDATE(), 50, 75, 1, 1)",
                new { F = furnace, C = compressor });

            var answer = Rows(await _Api.Post("PowerConsumption/GetMeterReading", new { EntityId = 1, PlantId = "1", MeterId = furnace }));
            // UnitsConsumed is closing minus opening per reading: 1000 − 900 = 100 and 1250.5 −
            // 1000 = 250.5. The older reading comes first.
            Assert.Equal(new[] { 100m, 250.5m }, answer[0]["Table"].Select(r => (decimal)r["UnitsConsumed"]));
            // Table1 totals the furnace over its readings: 100 + 250.5 = 350.5.
            Assert.Equal(350.5m, (decimal)answer[1]["Table1"].Single()["UnitsConsumed"]);
            // With no meter filter and a window of today only, Table1 holds one total per meter
            // for today.
            var today = Rows(await _Api.Post("PowerConsumption/GetMeterReading", new { EntityId = 1, FromDate = DateTime.Today, ToDate = DateTime.Today }));
            Assert.Equal(25m, (decimal)today[1]["Table1"].Single(r => r["MeterName"].ToString() == "compressor" + _Id)["UnitsConsumed"]);
            // Yesterday's reading falls outside the window, so the furnace's total for today is
            // only 250.5. The compressor's is 75 − 50 = 25.
            Assert.Equal(250.5m, (decimal)today[1]["Table1"].Single(r => r["MeterName"].ToString() == "furnace" + _Id)["UnitsConsumed"]);
        }

        [Fact]
        public async Task MaintenanceEntryNumbersBreakdownsStoresTheirPhotoAndCountsTheIdleTime()
        {
            string machine = Guid.NewGuid().ToString();
            // The equipment row supplies the code that the idle-time report is matched on below.
            Sql("INSERT INTO Equipment (EquipmentId, EquipmentCode, EquipmentName, EntityId, PlantId) VALUES (@M, @Code, @Name, 1, 1)", new { M = machine, Code = "EQ" + _Id, Name = "press" + _Id });
            // The decoded bytes are sent as the only photo of the first breakdown. The test then
            // checks the stored file name's extension.
            var png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

            // The next entry number is read from the message field of the answer, not from
            // responseModel.
            string entryNo = (string)(await _Api.Post("Maintenance/GetEntryNo", new { EntityId = 1, FinancialMonth = 4 }))["message"];
            Assert.StartsWith("22", entryNo);
            // Breakdowns of 08:00–10:30 (2.5 hours, one photo) and 13:00–14:00 (1 hour, no
            // photos), both today on the same machine.
            foreach (var (from, to, photos) in new[] { ("08:00", "10:30", new[] { png }), ("13:00", "14:00", new byte[0][]) })
            {
                // Both saves send the same EntryNo. The number read afterwards shows how numbering
                // moves on.
                var saved = await _Api.Post("Maintenance/InsertMaintenanceEntry", new
                {
                    EquipmentId = machine, FromDate = DateTime.Today, FromTime = from, ToDate = DateTime.Today, ToTime = to, Details = "bearing", Operator = "op" + _Id,
                    EntityID = 1, EntryNo = entryNo, CreatedBy = 1, CreatedOn = DateTime.Now, ModifiedOn = DateTime.Now, ByteImageList = photos
                });
                Assert.Equal("Data saved successfully", saved["message"].ToString());
            }
            string next = (string)(await _Api.Post("Maintenance/GetEntryNo", new { EntityId = 1, FinancialMonth = 4 }))["message"];
            // After two saves the next number is two higher than the one fetched before them, so
            // each saved entry moves the numbering on by one.
            Assert.Equal(int.Parse(entryNo) + 2, int.Parse(next));
            // Only the first breakdown sent a photo, so the machine has exactly one image row. Its
            // stored name ends in .png.
            var photo = Sql("SELECT i.Photo FROM MaintenanceEntryImage i JOIN MaintenanceEntry m ON m.MaintenanceEntryId = i.MaintenanceEntryId WHERE m.EquipmentId = @M", new { M = machine });
            Assert.EndsWith(".png", photo.Rows.Cast<System.Data.DataRow>().Single()[0].ToString());

            var idle = Rows(await _Api.Post("Machine/GetMachineIdealTimeReport", new { StartDate = DateTime.Today, EndDate = DateTime.Today, EntityID = 1, PlantIdString = "1" }))
                .Single(r => r["EquipmentCode"].ToString() == "EQ" + _Id);
            // The idle-time report counts both breakdowns and adds their durations: 2.5 + 1 = 3.5
            // hours.
            Assert.Equal(2L, (long)idle["Breakdowns"]);
            Assert.Equal(3.5m, (decimal)idle["IdleHours"]);
            // These two routes answer with camel-case keys and are read from responseModel
            // directly.
            Assert.Contains((await _Api.Post("Maintenance/FetchEquipmentName", new { EntityID = 1 }))["responseModel"], r => r["equipmentCode"].ToString() == "EQ" + _Id);
            Assert.Contains((await _Api.Post("Maintenance/FetchEquipmentCode", new { EntityID = 1 }))["responseModel"], r => r["equipmentName"].ToString() == "press" + _Id);
        }

        [Fact]
        public async Task MachineShopReportsCompareTargetsWithWhatTheMachinesDid()
        {
            // The tool is a purchase item that is given the 'Machine Tool' type below, so the tool
            // lookup can list it.
            string casting = Guid.NewGuid().ToString(), machine = Guid.NewGuid().ToString(), process = Guid.NewGuid().ToString(), type = Guid.NewGuid().ToString(), tool = Item("tool" + _Id);
            long operatorId = Insert("INSERT INTO EmployeeMaster (EmployeeName, EntityId) VALUES (@N, 1)", new { N = "op" + _Id });
            // Seeded in one batch: casting, CNC machine with a department code, process, tool
            // type, one break and one maintenance reason, two targets (50 and 30), two
            // machine-shop entries (45 over 08:00–12:00 and 25 over 13:00–14:30) and two tool
            // consumptions (2 and 1).
            Sql("INSERT INTO CastingMaster (CastingId, CastingCode, CastingName, EntityId) VALUES (@C, @Code, @Name, 1); " +
                "INSERT INTO Equipment (EquipmentId, EquipmentCode, EquipmentName, EquipmentType, DepartmentCode, EntityId, PlantId) VALUES (@M, @MCode, @MName, 'CNC', @Dept, 1, 1); " +
                "INSERT INTO ProcessMaster (ProcessId, ProcessName, EntityId) VALUES (@P, @PName, 1); " +
                "INSERT INTO PurchaseItemTypeMaster (PurchaseItemTypeId, EntityId, TypeName) VALUES (@T, 1, 'Machine Tool'); UPDATE PurchaseItemMaster SET PurchaseItemTypeId = @T WHERE PurchaseItemID = @Tool; " +
                "INSERT INTO ReasonMaster (ReasonName, ReasonType, EntityId) VALUES (@Br, 'Break', 1), (@Mr, 'Maintenance', 1); " +
                "INSERT INTO ProductionTarget (TargetDate, CastingId, ProcessId, TargetQty, EntityId, PlantId) VALUES (CURDATE(), @C, @P, 50, 1, 1), (CURDATE(), @C, @P, 30, 1, 1); " +
                "INSERT INTO MachineShopEntry (EntryDate, CastingId, ProcessId, MachineId, OperatorId, ProcessQty, StartTime, EndTime, EntityId, PlantId) VALUES (CURDATE(), @C, @P, @M, @O, 45, '08:00', '12:00', 1, 1), (CURDATE(), @C, @P, @M, @O, 25, '13:00', '14:30', 1, 1); " +
                "INSERT INTO MachineToolConsumption (ConsumptionDate, MachineId, CastingId, PurchaseItemId, Qty, EntityId, PlantId) VALUES (CURDATE(), @M, @C, @Tool, 2, 1, 1), (CURDATE(), @M, @C, @Tool, 1, 1, 1)",
                new { C = casting, Code = "MC" + _Id, Name = "machined" + _Id, M = machine, MCode = "CNC" + _Id, MName = "lathe" + _Id, Dept = "D" + _Id, P = process, PName = "turning" + _Id, T = type, Tool = tool, Br = "lunch" + _Id, Mr = "oiling" + _Id, O = operatorId });
            var period = new { castingId = casting, fromDate = DateTime.Today, toDate = DateTime.Today, plantIdString = "1", entityId = 1 };

            var target = Rows(await _Api.Post("Machine/GetMachiningTargetVSActual", period)).Single();
            // Target is 50 + 30 = 80 and actual is 45 + 25 = 70. Difference is actual minus
            // target: 70 − 80 = −10.
            Assert.Equal(new[] { 80m, 70m, -10m }, new[] { "TargetQty", "ActualQty", "Difference" }.Select(c => (decimal)target[c]));
            Assert.Equal("turning" + _Id, Rows(await _Api.Post("Machine/ProductionTargetVSActual", new { castingId = casting, fromDate = DateTime.Today, toDate = DateTime.Today, entityId = 1, processId = process })).Single()["ProcessName"].ToString());
            // Tool consumption on the machine adds up to 2 + 1 = 3.
            Assert.Equal(3m, (decimal)Rows(await _Api.Post("Machine/GetMachiningConsumableReport", new { machineId = machine, fromDate = DateTime.Today, toDate = DateTime.Today, entityId = 1 })).Single()["Qty"]);

            var report = Rows(await _Api.Post("Machine/GetMachineShopReport", new { startDate = DateTime.Today, endDate = DateTime.Today, machineId = machine, entityId = 1 })).Single();
            // timeDiff is end minus start for each entry, formatted hh:mm: 12:00 − 08:00 = 04:00
            // and 14:30 − 13:00 = 01:30.
            Assert.Equal(new[] { "04:00", "01:30" }, report["machineShopReport"].Select(r => r["timeDiff"].ToString()));
            // The report nests its rows under machineShopReport and a flag table. Without an
            // operator filter, flagForColumn is 1.
            Assert.Equal(1, (int)report["flag"].Single()["flagForColumn"]);
            var oneOperator = Rows(await _Api.Post("Machine/GetMachineShopReport", new { startDate = DateTime.Today, endDate = DateTime.Today, machineId = machine, operatorId, entityId = 1 })).Single();
            // With an operatorId in the filter, flagForColumn comes back 0.
            Assert.Equal(0, (int)oneOperator["flag"].Single()["flagForColumn"]);

            Assert.Contains(Rows(await _Api.Post("Machine/GetMachineShopFilter", new { entityID = 1, parameter = 2 })), r => r["machineId"].ToString() == machine);
            // Looking up machines by department code returns the one CNC machine seeded under that
            // code.
            Assert.Equal("CNC", Rows(await _Api.Post("Machine/GetMachineNameForMachineShop", new { DepartmentCode = "D" + _Id, EntityId = 1 })).Single()["equipmentType"].ToString());
            // Break and maintenance reasons are told apart by ReasonType, so each list holds only
            // its own seeded reason.
            Assert.Contains(Rows(await _Api.Get("Machine/Fetch_BreakReason")), r => r["breakReason"].ToString() == "lunch" + _Id);
            Assert.Contains(Rows(await _Api.Get("Machine/Fetch_MaintenanceReason")), r => r["reason"].ToString() == "oiling" + _Id);
            Assert.Contains(Rows(await _Api.Get("Machine/Fetch_MachineTool")), r => r["itemName"].ToString() == "tool" + _Id);
        }
    }
}

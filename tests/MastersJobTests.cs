/*
 * Exercises master-data and pattern routes: reasons, route-card processes, shifts, employees,
 * furnaces, metals with grades, equations and heat-treatment cycles, castings, route mapping,
 * charges, mold lines, and the pattern GRN, order, inspection, release, return and rework
 * registers. Helpers create API-managed masters through insert routes, then find each new id in a
 * list route by its unique name or code; pattern transactions go straight into tables with GUID
 * keys made in the test. Every name carries a Unique() tag, or shifts a random type, so lookups
 * see only the test's rows. Many assertions compare whole sequences and so depend on each route's
 * ordering.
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
    [Collection("api")]
    public class MastersJobTests
    {
        /// <summary>
        /// Fixture shared through the "api" collection; Post and Get wrap each route's result in
        /// "responseModel".
        /// </summary>
        private readonly ApiFixture _Api;

        public MastersJobTests(ApiFixture api)
        {
            _Api = api;
        }

        /// <summary>
        /// Unwraps "responseModel", which may be an array, a single object or a scalar; callers
        /// cast it to bool or int for check routes.
        /// </summary>
        private async Task<JToken> List(string path, object body) => (await _Api.Post(path, body))["responseModel"];

        /// <summary>
        /// The insert's result isn't checked; if it fails, Single on the process list throws
        /// instead. Each title is "T" plus the name.
        /// </summary>
        private async Task<string> NewProcess(string name, int sequence, bool inspection = false)
        {
            await _Api.Post("RouteCardMaster/InsertRouteMaster", new { ProcessName = name, Title = "T" + name, Sequence = sequence, IsInspection = inspection, EntityId = 1, UserId = 1 });
            return (await List("RouteCardMaster/FetchProcess", new { EntityId = 1 })).Single(p => p["ProcessName"].ToString() == name)["ProcessId"].ToString();
        }

        /// <summary>
        /// Metals get an invoice group built from the name and density 7.2; cycle and grades
        /// default to 0 and null. The id is found in the unfiltered GET list by name.
        /// </summary>
        private async Task<long> NewMetal(string name, string type = null, long htCycle = 0, object grades = null)
        {
            await _Api.Post("MetalMaster/InsertMetalMaster", new { MetalName = name, MetalType = type, InvoiceGroup = "IG " + name, Density = 7.2, HTCycleId = htCycle, GradeProperties = grades, EntityId = 1, UserId = 1 });
            return (long)(await _Api.Get("MetalMaster/FetchDetails"))["responseModel"].Single(m => m["MetalName"].ToString() == name)["MetalId"];
        }

        /// <summary>
        /// Casting names are "Name " plus the code and drawing numbers "DR" plus the code, forms
        /// several assertions use. The id comes from a lookup by code that must return exactly one
        /// casting.
        /// </summary>
        private async Task<string> NewCasting(string code, long metal = 0, double gross = 0, double net = 0)
        {
            await _Api.Post("CastingMaster/InsertCastingMaster", new { CastingCode = code, CastingName = "Name " + code, MetalId = metal, DrawingNo = "DR" + code, GrossWeight = gross, NetWeight = net, EntityId = 1, PlantId = 1, UserId = 1 });
            return (await List("PartProcessMappingRegister/GetCastingNameAllDetailsByCode", new { CastingCode = code, EntityId = 1 })).Single()["CastingId"].ToString();
        }

        /// <summary>
        /// Items are named "Item " plus the code; the id is read from the charging material list,
        /// so a new item must appear there.
        /// </summary>
        private async Task<string> NewItem(string code)
        {
            await _Api.Post("PurchaseItemMaster/InsertPurchaseItemmaster", new { EntityId = 1, UserId = 1, ItemName = "Item " + code, ItemCode = code, IsActive = true });
            return (await List("ChargeMaster/FetchChargingMaterial", new { EntityId = 1 })).Single(i => i["ItemCode"].ToString() == code)["ItemId"].ToString();
        }

        /// <summary>
        /// Patterns are written directly with a fresh GUID; unset arguments pass as null or false.
        /// coreBox marks core boxes, which several routes list apart from patterns.
        /// </summary>
        private static string NewPattern(string code, string casting = null, string dieCode = null, bool coreBox = false, string moldLine = null, string parent = null)
        {
            var id = Guid.NewGuid().ToString();
            Sql("INSERT INTO PatternMaster (PatternId, PatternCode, CastingId, ParentPatternId, DieCode, MoldLineId, IsCoreBox, EntityId, PlantId) VALUES (@Id, @Code, @Casting, @Parent, @Die, @Line, @CoreBox, 1, 1)",
                new { Id = id, Code = code, Casting = casting, Parent = parent, Die = dieCode, Line = moldLine, CoreBox = coreBox });
            return id;
        }

        /// <summary>
        /// Supplier codes are "V" plus the name; the id comes from the supplier list filtered by
        /// flag "S".
        /// </summary>
        private async Task<string> NewSupplier(string name)
        {
            await _Api.Post("CustomerMaster/InsertCustomerMaster", new { EntityId = 1, PlantId = 1, UserId = 1, CustomerFlag = "S", CustomerName = name, CustomerCode = "V" + name });
            return (await List("CustomerMaster/FetchCustomerDetails", new { EntityId = 1, CustomerFlag = "S" })).Single(c => c["CustomerName"].ToString() == name)["CustomerId"].ToString();
        }

        /// <summary>
        /// Inwards are written directly, and supplier, order and reference may be null. Registers
        /// show Amount as Quantity × Rate, e.g. 3 × 12.5 = 37.5.
        /// </summary>
        private static string NewInward(string number, DateTime date, string supplier, string pattern, decimal quantity, decimal rate, string order = null, string reference = null, bool purchaseReturn = false)
        {
            var id = Guid.NewGuid().ToString();
            Sql("INSERT INTO PatternInward (InwardId, InwardNo, InwardDate, SupplierId, PurchaseOrderId, PatternId, Quantity, Rate, AgainstRefNo, IsPurchaseReturn, EntityId, PlantId) VALUES (@Id, @Number, @Date, @Supplier, @Order, @Pattern, @Quantity, @Rate, @Reference, @Return, 1, 1)",
                new { Id = id, Number = number, Date = date, Supplier = supplier, Order = order, Pattern = pattern, Quantity = quantity, Rate = rate, Reference = reference, Return = purchaseReturn });
            return id;
        }

        /// <summary>
        /// One header row plus one detail row of quantity 1 for each pattern passed, so a
        /// register's pattern count equals the number of patterns given.
        /// </summary>
        private static string NewIssue(string code, DateTime date, string issueTo, params string[] patterns)
        {
            var id = Guid.NewGuid().ToString();
            Sql("INSERT INTO PatternIssue (PatternIssueId, PatternIssueCode, IssueDate, IssueTo, EntityId, PlantId) VALUES (@Id, @Code, @Date, @IssueTo, 1, 1)", new { Id = id, Code = code, Date = date, IssueTo = issueTo });
            foreach (var pattern in patterns)
                Sql("INSERT INTO PatternIssueDetail (PatternIssueId, PatternId, Quantity) VALUES (@Id, @Pattern, 1)", new { Id = id, Pattern = pattern });
            return id;
        }

        [Fact]
        public async Task ReasonMasterJobEditsDeletesAndRestoresReasons()
        {
            // The reason type is unique to the run, so listing by type sees only these two
            // reasons.
            string type = "T" + Unique(), first = "Crack " + type, second = "Blow " + type;
            await _Api.Post("ReasonMaster/InsertReasonMaster", new { ReasonName = first, ShortCode = "C" + type, ReasonType = type, EntityId = 1, UserId = 1 });
            await _Api.Post("ReasonMaster/InsertReasonMaster", new { ReasonName = second, ShortCode = "B" + type, ReasonType = type, EntityId = 1, UserId = 1 });
            var reasons = await List("ReasonMaster/FetchReasonMaster", new { ReasonType = type, EntityId = 1 });
            var firstId = reasons.Single(r => r["ReasonName"].ToString() == first)["ReasonId"];
            var secondId = reasons.Single(r => r["ReasonName"].ToString() == second)["ReasonId"];

            // Posting to the insert route with an existing ReasonId updates that reason; the list
            // below shows the new name and no third row.
            await _Api.Post("ReasonMaster/InsertReasonMaster", new { ReasonId = firstId, ReasonName = first + " deep", ShortCode = "C" + type, ReasonType = type, EntityId = 1, UserId = 1 });
            await _Api.Post("ReasonMaster/DeleteReasonMaster", new { ReasonId = secondId, UserId = 1 });

            // Without ShowDeleted the deleted reason is hidden, leaving the renamed one alone.
            Assert.Equal(new[] { first + " deep" }, (await List("ReasonMaster/FetchReasonMaster", new { ReasonType = type, EntityId = 1 })).Select(r => r["ReasonName"].ToString()));
            var all = await List("ReasonMaster/FetchReasonMaster", new { ReasonType = type, ShowDeleted = true, EntityId = 1 });
            // ShowDeleted brings the deleted reason back flagged IsDeleted, so delete only marks
            // the row.
            Assert.True((bool)all.Single(r => r["ReasonName"].ToString() == second)["IsDeleted"]);
            await _Api.Post("ReasonMaster/RestoreReasonMaster", new { ReasonId = secondId, UserId = 1 });
            // Restore clears the flag and both reasons list again.
            Assert.Equal(2, (await List("ReasonMaster/FetchReasonMaster", new { ReasonType = type, EntityId = 1 })).Count());
            // No production entry uses the reason, so the usage check is false.
            Assert.False((bool)await List("ReasonMaster/CheckReasonUsageInProduction", new { ReasonId = secondId }));
        }

        [Fact]
        public async Task ReasonDuplicateChecksFindOtherReasonsButNotTheReasonItself()
        {
            string type = "T" + Unique(), name = "Shrink " + type;
            await _Api.Post("ReasonMaster/InsertReasonMaster", new { ReasonName = name, ShortCode = "S" + type, ReasonType = type, EntityId = 1, UserId = 1 });
            var id = (await List("ReasonMaster/FetchReasonMaster", new { ReasonType = type, EntityId = 1 })).Single()["ReasonId"];

            // Another check without an id finds the saved reason as a duplicate of the same name
            // and type.
            Assert.True((bool)await List("ReasonMaster/CheckReasonNameDuplicate", new { ReasonName = name, ReasonType = type, EntityId = 1 }));
            // Passing the reason's own id excludes it, so saving an unchanged name is not a
            // duplicate.
            Assert.False((bool)await List("ReasonMaster/CheckReasonNameDuplicate", new { ReasonId = id, ReasonName = name, ReasonType = type, EntityId = 1 }));
            // The same name under a different type is not a duplicate: names are checked per
            // reason type.
            Assert.False((bool)await List("ReasonMaster/CheckReasonNameDuplicate", new { ReasonName = name, ReasonType = "X" + type, EntityId = 1 }));
            // The short-code check takes no type, so a short code clashes across types; only the
            // reason's own id is excluded.
            Assert.True((bool)await List("ReasonMaster/CheckReasonShortCodeDuplicate", new { ShortCode = "S" + type, EntityId = 1 }));
            Assert.False((bool)await List("ReasonMaster/CheckReasonShortCodeDuplicate", new { ReasonId = id, ShortCode = "S" + type, EntityId = 1 }));
        }

        [Fact]
        public async Task RouteCardMasterJobEditsProcessesAndRefusesToDeleteOneACastingHolds()
        {
            string tag = Unique();
            var cutting = await NewProcess("Cut " + tag, 3);
            var grinding = await NewProcess("Grind " + tag, 4);
            // The update moves grinding to sequence 7, marks it as inspection and changes its
            // title while keeping the name.
            await _Api.Post("RouteCardMaster/UpdateRouteMaster", new { ProcessId = grinding, ProcessName = "Grind " + tag, Title = "Finish " + tag, Sequence = 7, IsInspection = true, EntityId = 1, UserId = 1 });
            var edited = (await List("RouteCardMaster/FetchProcessUsingId", new { ProcessId = grinding })).Single();
            Assert.Equal(7, (int)edited["Sequence"]);
            Assert.True((bool)edited["IsInspection"]);
            // The new title appears in the entity's title list.
            Assert.Contains("Finish " + tag, (await List("RouteCardMaster/FetchTitle", new { EntityId = 1 })).Select(t => t["Title"].ToString()));
            // The GET list of route processes carries the inspection flag too.
            Assert.True((bool)(await _Api.Get("RouteCardMaster/FetchProcessForRoute"))["responseModel"].Single(p => p["ProcessName"].ToString() == "Grind " + tag)["IsInspection"]);

            var casting = await NewCasting("RC" + tag);
            // Mapping cutting to a casting makes it a process the delete route must refuse.
            await _Api.Post("CastingRouteMapping/InsertRouteCard", new { CastingId = casting, ProcessId = cutting, Sequence = 1, EntityId = 1, PlantId = 1, UserId = 1 });

            // DeleteProcess answers with the castings that hold the process; for cutting that is
            // the new casting, and the process stays, as checked below.
            var holders = await List("RouteCardMaster/DeleteProcess", new { ProcessId = cutting, UserId = 1 });
            Assert.Equal("RC" + tag, holders.Single()["CastingCode"].ToString());
            // For an unmapped process the route returns one row with an empty casting code, and
            // the process is removed.
            Assert.Equal("", (await List("RouteCardMaster/DeleteProcess", new { ProcessId = grinding, UserId = 1 })).Single()["CastingCode"].ToString());
            // Cut is still listed and Grind is gone.
            var names = (await List("RouteCardMaster/FetchProcess", new { EntityId = 1 })).Select(p => p["ProcessName"].ToString()).ToList();
            Assert.Contains("Cut " + tag, names);
            Assert.DoesNotContain("Grind " + tag, names);
        }

        [Fact]
        public async Task RouteCardInspectionOrderCheckWantsAProductionProcessBeforeTheFirstInspection()
        {
            string tag = Unique();
            var pour = await NewProcess("Pour " + tag, 1);
            var check = await NewProcess("Check " + tag, 2, inspection: true);

            // Pour, a production process, at 1 ahead of the inspection at 2 gives 1.
            Assert.Equal(1, (int)await List("RouteCardMaster/CheckInspectionProcessIsInseq", new { RouteCardDetailsList = new[] { new { ProcessId = pour, Sequence = 1 }, new { ProcessId = check, Sequence = 2 } } }));
            // With the inspection first no production process comes before it, and the check gives
            // 0.
            Assert.Equal(0, (int)await List("RouteCardMaster/CheckInspectionProcessIsInseq", new { RouteCardDetailsList = new[] { new { ProcessId = pour, Sequence = 2 }, new { ProcessId = check, Sequence = 1 } } }));
        }

        [Fact]
        public async Task ShiftMasterJobKeepsShiftsWithTheirProcesses()
        {
            // A random shift type keeps FetchShift, which filters by type, to this test's shifts;
            // the value lies from 100000 to 899999.
            int type = new Random().Next(100000, 900000);
            string tag = Unique();
            var melt = await NewProcess("Melt " + tag, 1);
            var mold = await NewProcess("Mold " + tag, 2);
            // The day shift covers two processes.
            await _Api.Post("ShiftMaster/InsertShiftDetails", new { ShiftName = "Day " + tag, StartTime = new DateTime(2026, 1, 1, 6, 0, 0), EndTime = new DateTime(2026, 1, 1, 14, 0, 0), ShortCode = "D", ShiftType = type, Capacity = 40, ProcessIds = new[] { melt, mold }, EntityId = 1, UserId = 1 });
            // The night shift ends on the following day and covers one process.
            await _Api.Post("ShiftMaster/InsertShiftDetails", new { ShiftName = "Night " + tag, StartTime = new DateTime(2026, 1, 1, 22, 0, 0), EndTime = new DateTime(2026, 1, 2, 6, 0, 0), ShortCode = "N", ShiftType = type, Capacity = 20, ProcessIds = new[] { melt }, EntityId = 1, UserId = 1 });
            var shifts = await List("ShiftMaster/FetchShift", new { ShiftType = type, EntityId = 1 });
            // Listed in insert order; the ids are then read from positions 0 and 1, which depends
            // on that order.
            Assert.Equal(new[] { "Day " + tag, "Night " + tag }, shifts.Select(s => s["ShiftName"].ToString()));
            var day = (int)shifts[0]["ShiftId"];
            var night = (int)shifts[1]["ShiftId"];
            Assert.Equal(new[] { "Melt " + tag, "Mold " + tag }, (await List("ShiftMaster/ShiftProcess", new { ShiftId = day })).Select(p => p["ProcessName"].ToString()));
            // The shift-planning process list includes mold.
            Assert.Contains("Mold " + tag, (await _Api.Get("ShiftMaster/ProcessNameForShiftPlanning"))["responseModel"].Select(p => p["ProcessName"].ToString()));

            // The update replaces the day shift's process list with mold alone rather than adding
            // to it, as the check below shows.
            await _Api.Post("ShiftMaster/UpdateShiftDetails", new { ShiftId = day, ShiftName = "Morning " + tag, StartTime = new DateTime(2026, 1, 1, 7, 0, 0), EndTime = new DateTime(2026, 1, 1, 15, 0, 0), ShortCode = "M", ShiftType = type, Capacity = 45, ProcessIds = new[] { mold }, EntityId = 1, UserId = 1 });
            // Deleting night leaves a single shift of this type.
            await _Api.Post("ShiftMaster/DeleteShift", new { ShiftId = night, UserId = 1 });

            var left = (await List("ShiftMaster/FetchShift", new { ShiftType = type, EntityId = 1 })).Single();
            Assert.Equal("Morning " + tag, left["ShiftName"].ToString());
            Assert.Equal(45, (int)left["Capacity"]);
            Assert.Equal(new[] { "Mold " + tag }, (await List("ShiftMaster/ShiftProcess", new { ShiftId = day })).Select(p => p["ProcessName"].ToString()));
            // With another shift of the type holding "M" the check gives 1; passing the day
            // shift's own id gives 0; "N" is free once night is deleted.
            Assert.Equal(1, (int)await List("ShiftMaster/CheckShortCode", new { ShiftType = type, ShortCode = "M", EntityId = 1 }));
            Assert.Equal(0, (int)await List("ShiftMaster/CheckShortCode", new { ShiftId = day, ShiftType = type, ShortCode = "M", EntityId = 1 }));
            Assert.Equal(0, (int)await List("ShiftMaster/CheckShortCode", new { ShiftType = type, ShortCode = "N", EntityId = 1 }));
            // This list route uses camelCase field names; shiftType is compared as text.
            var listed = (await List("Shift/GetShiftList", new { EntityID = 1 })).Where(s => s["shiftType"].ToString() == type.ToString()).ToList();
            Assert.Equal("M", listed.Single()["shortCode"].ToString());
        }

        [Fact]
        public async Task EmployeeShiftJobSavesAShiftAndNamesEachFieldInError()
        {
            int type = new Random().Next(100000, 900000);
            string name = "Gen " + Unique();
            // The create route takes the type as ShiftTypeNew and answers "1" in
            // responseModel.data on success.
            var made = await _Api.Post("EmployeeShift/Create", new { ShiftName = name, ShortCode = "G", StartTime = new DateTime(2026, 1, 1, 9, 0, 0), EndTime = new DateTime(2026, 1, 1, 17, 0, 0), EntityId = 1, ShiftTypeNew = type, Capacity = 12 });
            await _Api.Post("EmployeeShift/Create", new { ShiftName = "Other " + name, ShortCode = "O", StartTime = new DateTime(2026, 1, 1, 17, 0, 0), EndTime = new DateTime(2026, 1, 1, 23, 0, 0), EntityId = 1, ShiftTypeNew = type, Capacity = 8 });
            Assert.Equal("1", made["responseModel"]["data"].ToString());
            var shifts = await List("ShiftMaster/FetchShift", new { ShiftType = type, EntityId = 1 });
            // Both shifts list under the type in insert order with their capacities.
            Assert.Equal(new[] { 12, 8 }, shifts.Select(s => (int)s["Capacity"]));

            // A body with no name, capacity or short code fails with status "Error".
            var empty = await _Api.Post("EmployeeShift/Create", new { EntityId = 1, ShiftTypeNew = type });
            Assert.Equal("Error", empty["status"].ToString());
            // errorDetails names each failing field, in the order ShiftName, Capacity, ShortCode.
            Assert.Equal(new[] { "ShiftName", "Capacity", "ShortCode" }, empty["responseModel"]["errorDetails"].Select(e => e["fieldName"].ToString()));
            // The upper-cased name still clashes with the stored one, so the name check ignores
            // case; short code G clashes too, and both messages come back in that order.
            var twice = await _Api.Post("EmployeeShift/Create", new { ShiftName = name.ToUpper(), ShortCode = "G", EntityId = 1, ShiftTypeNew = type, Capacity = 5 });
            Assert.Equal(new[] { name.ToUpper() + " Is Already Exist.", "Short Code already exist." }, twice["responseModel"]["errorDetails"].Select(e => e["message"].ToString()));
            // The refused creates wrote nothing, so two shifts remain.
            Assert.Equal(2, (await List("ShiftMaster/FetchShift", new { ShiftType = type, EntityId = 1 })).Count());
        }

        [Fact]
        public async Task EmployeeMasterJobFindsEditsAndDeletesEmployeesOfGroupsAndDepartments()
        {
            string tag = Unique();
            // The department is written directly and its id used in the employee rows.
            var department = Insert("INSERT INTO DepartmentMaster (DepartmentName, EntityId) VALUES (@Name, 1)", new { Name = "Dept " + tag });
            await _Api.Post("EmployeeMaster/InsertEmployeeGroup", new { GroupName = "Crew " + tag, EntityId = 1, UserId = 1 });
            var group = (long)(await List("EmployeeMaster/FetchEmployeeGroupList", new { EntityId = 1 })).Single(g => g["GroupName"].ToString() == "Crew " + tag)["GroupId"];
            // Ann has a department and mobile number; Bob has neither.
            await _Api.Post("EmployeeMaster/InsertEmployeeDetails", new { EmployeeName = "Ann " + tag, CardNo = "A" + tag, DepartmentId = department, GroupId = group, MobileNo = "111", IsActive = true, EntityId = 1, PlantId = 1, UserId = 1 });
            await _Api.Post("EmployeeMaster/InsertEmployeeDetails", new { EmployeeName = "Bob " + tag, CardNo = "B" + tag, GroupId = group, IsActive = true, EntityId = 1, PlantId = 1, UserId = 1 });

            // The tag is in both names and both card numbers, so both match, listed Ann then Bob.
            var found = await List("EmployeeMaster/FetchEmployeeDataSearch", new { SearchText = tag, IsActive = true, EntityId = 1 });
            Assert.Equal(new[] { "Ann " + tag, "Bob " + tag }, found.Select(e => e["EmployeeName"].ToString()));
            Assert.Equal("Dept " + tag, found[0]["DepartmentName"].ToString());
            // "B" plus the tag matches Bob's card number only; it is no substring of either name.
            Assert.Equal("Bob " + tag, (await List("EmployeeMaster/FetchEmployeeDataSearch", new { SearchText = "B" + tag, IsActive = true, EntityId = 1 })).Single()["EmployeeName"].ToString());
            // Adding the department filter keeps only Ann, the one with a department.
            Assert.Equal("Ann " + tag, (await List("EmployeeMaster/FetchEmployeeDataSearch", new { SearchText = tag, DepartmentId = department, IsActive = true, EntityId = 1 })).Single()["EmployeeName"].ToString());
            Assert.Contains("Dept " + tag, (await List("EmployeeMaster/FetchDepartment", new { EntityId = 1 })).Select(d => d["DepartmentName"].ToString()));
            // The group's EmployeeCount counts both employees.
            Assert.Equal(2, (int)(await List("EmployeeMaster/FetchEmployeeGroupList", new { EntityId = 1 })).Single(g => (long)g["GroupId"] == group)["EmployeeCount"]);

            // Bob's id is read by position, relying on the Ann-then-Bob order above.
            var bob = (long)found[1]["EmployeeId"];
            // The update renames Bob, changes his mobile number and makes him inactive.
            await _Api.Post("EmployeeMaster/UpdateEmployeeDetails", new { EmployeeId = bob, EmployeeName = "Rob " + tag, CardNo = "B" + tag, GroupId = group, MobileNo = "222", IsActive = false, EntityId = 1, PlantId = 1, UserId = 1 });
            var details = (await List("EmployeeMaster/FetchEmployeeDetails", new { EmployeeId = bob })).Single();
            Assert.Equal("Rob " + tag, details["EmployeeName"].ToString());
            Assert.Equal("222", details["MobileNo"].ToString());
            // The inactive search finds him under his new name.
            Assert.Equal("Rob " + tag, (await List("EmployeeMaster/FetchEmployeeDataSearch", new { SearchText = tag, IsActive = false, EntityId = 1 })).Single()["EmployeeName"].ToString());
            Assert.Equal("Ann " + tag, (await List("EmployeeMaster/FetchFilterCardNo", new { CardNo = "A" + tag, EntityId = 1 })).Single()["EmployeeName"].ToString());
            // His own card number checked with his own id gives a row with an empty name, so the
            // check skips the employee being edited.
            Assert.Equal("", (await List("EmployeeMaster/FetchFilterCardNo", new { CardNo = "B" + tag, EmployeeId = bob, EntityId = 1 })).Single()["EmployeeName"].ToString());

            await _Api.Post("EmployeeMaster/DeleteEmployeeDetails", new { EmployeeId = bob, UserId = 1 });
            // After the delete the search still returns one row, with an empty name.
            Assert.Equal("", (await List("EmployeeMaster/FetchEmployeeDataSearch", new { SearchText = "B" + tag, IsActive = false, EntityId = 1 })).Single()["EmployeeName"].ToString());
        }

        [Fact]
        public async Task EmployeeGroupsAreRenamedCheckedAndDeletedOnlyWhenNoEmployeeIsInThem()
        {
            string tag = Unique();
            await _Api.Post("EmployeeMaster/InsertEmployeeGroup", new { GroupName = "Idle " + tag, EntityId = 1, UserId = 1 });
            await _Api.Post("EmployeeMaster/InsertEmployeeGroup", new { GroupName = "Busy " + tag, EntityId = 1, UserId = 1 });
            var groups = await List("EmployeeMaster/FetchEmployeeGroupList", new { EntityId = 1 });
            // Group ids are taken from the list by name.
            var idle = (long)groups.Single(g => g["GroupName"].ToString() == "Idle " + tag)["GroupId"];
            var busy = (long)groups.Single(g => g["GroupName"].ToString() == "Busy " + tag)["GroupId"];
            // Cy puts one employee in the busy group only.
            await _Api.Post("EmployeeMaster/InsertEmployeeDetails", new { EmployeeName = "Cy " + tag, CardNo = "C" + tag, GroupId = busy, IsActive = true, EntityId = 1, PlantId = 1, UserId = 1 });

            // The rename is sent with just the id and the new name.
            await _Api.Post("EmployeeMaster/UpdateEmployeeGroup", new { GroupId = idle, GroupName = "Spare " + tag });
            Assert.Equal("Spare " + tag, (await List("EmployeeMaster/FetchEmployeeGroupById", new { GroupId = idle })).Single()["GroupName"].ToString());
            // Another group's name counts as existing (1); passing the group's own id excludes it
            // (0).
            Assert.Equal(1, (int)await List("EmployeeMaster/CheckEmployeeGroupExists", new { GroupName = "Busy " + tag, EntityId = 1 }));
            Assert.Equal(0, (int)await List("EmployeeMaster/CheckEmployeeGroupExists", new { GroupId = busy, GroupName = "Busy " + tag, EntityId = 1 }));

            // The empty group is deleted, while the busy one holding Cy stays, as the list checks
            // below show.
            await _Api.Post("EmployeeMaster/DeleteEmployeeGroup", new { GroupId = idle });
            await _Api.Post("EmployeeMaster/DeleteEmployeeGroup", new { GroupId = busy });
            var left = (await List("EmployeeMaster/FetchEmployeeGroupList", new { EntityId = 1 })).Select(g => g["GroupName"].ToString()).ToList();
            Assert.DoesNotContain("Spare " + tag, left);
            Assert.Contains("Busy " + tag, left);
        }

        [Fact]
        public async Task FurnaceMasterJobSavesEditsAndDeletesFurnacesAndFindsDuplicates()
        {
            string tag = Unique();
            // Saving without FurnaceId inserts a furnace.
            await _Api.Post("FuranceMaster/SaveFurnacemaster", new { FurnaceName = "Ind " + tag, ShortCode = "I" + tag, Capacity = 2.5, EntityId = 1, PlantId = 1, UserId = 1 });
            await _Api.Post("FuranceMaster/SaveFurnacemaster", new { FurnaceName = "Arc " + tag, ShortCode = "A" + tag, Capacity = 8, EntityId = 1, PlantId = 1, UserId = 1 });
            var furnaces = await List("FuranceMaster/GetFurnace", new { entityId = 1 });
            var induction = furnaces.Single(f => f["FurnaceName"].ToString() == "Ind " + tag);
            var arc = (long)furnaces.Single(f => f["FurnaceName"].ToString() == "Arc " + tag)["FurnaceId"];
            // Capacity keeps its fraction, 2.5.
            Assert.Equal(2.5m, (decimal)induction["Capacity"]);

            // Saving with FurnaceId updates: new short code and capacity under the same name.
            await _Api.Post("FuranceMaster/SaveFurnacemaster", new { FurnaceId = induction["FurnaceId"], FurnaceName = "Ind " + tag, ShortCode = "J" + tag, Capacity = 3, EntityId = 1, PlantId = 1, UserId = 1 });
            // Delete marks the furnace; it still lists, flagged IsDeleted.
            await _Api.Post("FuranceMaster/DeleteFurnace", new { FurnaceId = arc });

            var edited = (await List("FuranceMaster/GetFurnace", new { entityId = 1 })).Where(f => f["FurnaceName"].ToString().EndsWith(tag)).ToList();
            Assert.Equal("J" + tag, edited.Single(f => f["FurnaceName"].ToString() == "Ind " + tag)["ShortCode"].ToString());
            Assert.Equal(3m, (decimal)edited.Single(f => f["FurnaceName"].ToString() == "Ind " + tag)["Capacity"]);
            Assert.True((bool)edited.Single(f => (long)f["FurnaceId"] == arc)["IsDeleted"]);
            // Another check by name returns the furnace as a duplicate; passing its own id gives
            // an empty name.
            Assert.Equal("Ind " + tag, (await List("FuranceMaster/GetDuplicateFurnace", new { FurnaceName = "Ind " + tag, EntityId = 1 })).Single()["FurnaceName"].ToString());
            Assert.Equal("", (await List("FuranceMaster/GetDuplicateFurnace", new { FurnaceId = induction["FurnaceId"], FurnaceName = "Ind " + tag, EntityId = 1 })).Single()["FurnaceName"].ToString());
            // A deleted furnace's name is not counted as a duplicate.
            Assert.Equal("", (await List("FuranceMaster/GetDuplicateFurnace", new { FurnaceName = "Arc " + tag, EntityId = 1 })).Single()["FurnaceName"].ToString());
            // The short-code check finds the edited code.
            Assert.Equal("J" + tag, (await List("FuranceMaster/GetDuplicateShortCode", new { ShortCode = "J" + tag, EntityId = 1 })).Single()["ShortCode"].ToString());
            // No batch uses the furnace, so BatchNo is empty.
            Assert.Equal("", (await List("FuranceMaster/FurnaceUsed", new { FurnaceId = induction["FurnaceId"] })).Single()["BatchNo"].ToString());
        }

        [Fact]
        public async Task FurnaceLookupsGiveTheShortCodeAndCapacityOfEachFurnaceOfTheCallersEntity()
        {
            string tag = Unique();
            await _Api.Post("FuranceMaster/SaveFurnacemaster", new { FurnaceName = "Cup " + tag, ShortCode = "C" + tag, Capacity = 4.25, EntityId = 1, PlantId = 1, UserId = 1 });
            await _Api.Post("FuranceMaster/SaveFurnacemaster", new { FurnaceName = "Gone " + tag, ShortCode = "G" + tag, Capacity = 1, EntityId = 1, PlantId = 1, UserId = 1 });
            // This furnace belongs to entity 2.
            await _Api.Post("FuranceMaster/SaveFurnacemaster", new { FurnaceName = "Other " + tag, ShortCode = "O" + tag, Capacity = 2, EntityId = 2, PlantId = 1, UserId = 1 });
            var gone = (await List("FuranceMaster/GetFurnace", new { entityId = 1 })).Single(f => f["FurnaceName"].ToString() == "Gone " + tag)["FurnaceId"];
            // The second furnace is deleted before the lookup.
            await _Api.Post("FuranceMaster/DeleteFurnace", new { FurnaceId = gone });

            // The GET names no entity, yet only the live entity 1 furnace with this tag is
            // expected; the deleted one and the entity 2 one are left out. Field names are
            // camelCase.
            var listed = (await _Api.Get("Furnace/GetFurnaceList"))["responseModel"].Where(f => f["furnaceName"].ToString().EndsWith(tag)).ToList();
            var cupola = listed.Single();
            Assert.Equal("Cup " + tag, cupola["furnaceName"].ToString());
            Assert.Equal("C" + tag, cupola["shortCode"].ToString());
            Assert.Equal(4.25m, (decimal)cupola["capacity"]);
        }

        [Fact]
        public async Task MetalGradeMasterJobKeepsElementLimitsAndEquations()
        {
            string tag = Unique();
            // Three elements in sequence 1, 2, 3; Zz gets no limit at first.
            await _Api.Post("MetalMaster/InsertElemetMaster", new { ElementName = "Si" + tag, Seq = 1 });
            await _Api.Post("MetalMaster/InsertElemetMaster", new { ElementName = "Mn" + tag, Seq = 2 });
            await _Api.Post("MetalMaster/InsertElemetMaster", new { ElementName = "Zz" + tag, Seq = 3 });
            var elements = (await _Api.Get("MetalMaster/GetElementDetails"))["responseModel"];
            // Local lookup of an element id by its tagged name in the list read above.
            long Element(string name) => (long)elements.Single(e => e["ElementName"].ToString() == name + tag)["ElementId"];
            // The metal is created with limits for Si and Mn only.
            var metal = await NewMetal("SG " + tag, "Ductile", grades: new[] { new { ElementId = Element("Si"), MinValue = 2.1, MaxValue = 2.6 }, new { ElementId = Element("Mn"), MinValue = 0.1, MaxValue = 0.4 } });
            await NewMetal("GI " + tag, "Grey");

            // The grade list holds every element, not only those with limits; filtered to the tag
            // it comes in Si, Mn, Zz order.
            var limits = (await List("MetalMaster/GetGradeProperty", new { MetalId = metal })).Where(e => e["ElementName"].ToString().EndsWith(tag)).ToList();
            Assert.Equal(new[] { 2.1m, 0.1m }, limits.Take(2).Select(e => (decimal)e["MinValue"]));
            // Zz has no limit yet, so its MaxValue is empty.
            Assert.Equal("", limits[2]["MaxValue"].ToString());
            // Saving with MetalId updates the metal; the grade list sent replaces the old one, so
            // Si and Mn lose their limits and Zz gains 1.0 to 1.5. Density changes to 7.1.
            await _Api.Post("MetalMaster/InsertMetalMaster", new { MetalId = metal, MetalName = "SG " + tag, MetalType = "Ductile", Density = 7.1, GradeProperties = new[] { new { ElementId = Element("Zz"), MinValue = 1.0, MaxValue = 1.5 } }, EntityId = 1, UserId = 1 });
            limits = (await List("MetalMaster/GetGradeProperty", new { MetalId = metal })).Where(e => e["ElementName"].ToString().EndsWith(tag)).ToList();
            Assert.Equal(new[] { "", "", "1.5" }, limits.Select(e => e["MaxValue"].ToString()));
            // Zz is now used by a grade (1) and Si no longer is (0), so Si can be deleted.
            Assert.Equal(1, (int)await List("MetalMaster/CheckElementInUse", new { ElementId = Element("Zz") }));
            Assert.Equal(0, (int)await List("MetalMaster/CheckElementInUse", new { ElementId = Element("Si") }));
            await _Api.Post("MetalMaster/DeleteElemetMaster", new { ElementId = Element("Si") });
            Assert.DoesNotContain("Si" + tag, (await _Api.Get("MetalMaster/GetElementDetails"))["responseModel"].Select(e => e["ElementName"].ToString()));

            // Two equations; equations[0] and [1] below are taken in insert order.
            await _Api.Post("MetalMaster/InsertEquation", new { MetalId = metal, EquationName = "CE", Equation = "C+Si/3" });
            await _Api.Post("MetalMaster/InsertEquation", new { MetalId = metal, EquationName = "MnEq", Equation = "Mn/6" });
            var equations = await List("MetalMaster/FetchEquivalentEquation", new { MetalId = metal });
            // The first is edited and the second deleted, leaving one equation with the new text.
            await _Api.Post("MetalMaster/UpdateEquivalent", new { EquationId = equations[0]["EquationId"], MetalId = metal, EquationName = "CE", Equation = "C+Si/4" });
            await _Api.Post("MetalMaster/DeleteEquation", new { EquationId = equations[1]["EquationId"] });
            Assert.Equal("C+Si/4", (await List("MetalMaster/FetchEquivalentEquation", new { MetalId = metal })).Single()["Equation"].ToString());

            // The name check finds the metal unless its own id is passed.
            Assert.Equal("SG " + tag, (await List("MetalMaster/FetchMetalnameDuplicateCheck", new { MetalName = "SG " + tag, EntityId = 1 })).Single()["MetalName"].ToString());
            Assert.Equal("", (await List("MetalMaster/FetchMetalnameDuplicateCheck", new { MetalId = metal, MetalName = "SG " + tag, EntityId = 1 })).Single()["MetalName"].ToString());
            // Delete marks the metal and unblock clears the flag without touching its other
            // fields: density stays 7.1.
            await _Api.Post("MetalMaster/DeleteFromMetalMaster", new { MetalId = metal, UserId = 1 });
            Assert.True((bool)(await _Api.Get("MetalMaster/FetchDetails"))["responseModel"].Single(m => (long)m["MetalId"] == metal)["IsDeleted"]);
            await _Api.Post("MetalMaster/UnBlockFromMetalMaster", new { MetalId = metal, UserId = 1 });
            var unblocked = (await _Api.Get("MetalMaster/FetchDetails"))["responseModel"].Single(m => (long)m["MetalId"] == metal);
            Assert.False((bool)unblocked["IsDeleted"]);
            Assert.Equal(7.1m, (decimal)unblocked["Density"]);
        }

        [Fact]
        public async Task EquationCheckAsksForEachElementThenWeighsTheValuesByTheirCoefficients()
        {
            // With ElemRowInd 1 and no values, the route prompts for Mn and returns the terms
            // split at +, "C" and "{Mn}/6".
            var prompt = await List("MetalMaster/ManageEquationValidation", new { ValidationString = "C+{Mn}/6", ElemRowInd = 1 });
            Assert.Equal("enter the value of Mn %", prompt[0]["nameTbl"][0]["lblNameText"].ToString());
            Assert.Equal(new[] { "C", "{Mn}/6" }, prompt[1]["elemValTbl"].Select(e => e["elementName"].ToString()));

            // ElemRowInd 3 with a value for each of the three terms.
            var total = await List("MetalMaster/ManageEquationValidation", new { ValidationString = "C+{Mn}/6+2*Cr", ElemRowInd = 3,
                LstElemRowInd = new[] { new { ElementName = "C", ElemVal = 0.2 }, new { ElementName = "{Mn}/6", ElemVal = 1.2 }, new { ElementName = "2*Cr", ElemVal = 0.5 } } });
            Assert.Equal("Final answer is", total[0]["nameTbl"][0]["lblNameText"].ToString());
            // Each value is weighed by its term: 0.2 + 1.2 / 6 + 2 × 0.5 = 0.2 + 0.2 + 1.0 = 1.4,
            // compared to three decimal places after parsing with the invariant culture.
            Assert.Equal(1.4, double.Parse(total[0]["nameTbl"][0]["txtValueText"].ToString(), System.Globalization.CultureInfo.InvariantCulture), 3);
        }

        [Fact]
        public async Task HeatTreatmentCycleMasterJobEditsCyclesAndDeletesOnlyThoseNoMetalUses()
        {
            string tag = Unique();
            // Cycles are saved with temperature and soaking time.
            await _Api.Post("MetalMaster/SaveDetails", new { HTCycleName = "Anneal " + tag, Temperature = 900, SoakingTime = 2.5, EntityId = 1, UserId = 1 });
            await _Api.Post("MetalMaster/SaveDetails", new { HTCycleName = "Temper " + tag, Temperature = 550, SoakingTime = 1, EntityId = 1, UserId = 1 });
            var cycles = await List("MetalMaster/FetchHTCycleDetail", new { EntityId = 1 });
            var anneal = (long)cycles.Single(c => c["HTCycleName"].ToString() == "Anneal " + tag)["HTCycleId"];
            var temper = (long)cycles.Single(c => c["HTCycleName"].ToString() == "Temper " + tag)["HTCycleId"];
            // Anneal is edited to 920 and 3.
            await _Api.Post("MetalMaster/UpdateDetails", new { HTCycleId = anneal, HTCycleName = "Anneal " + tag, Temperature = 920, SoakingTime = 3, EntityId = 1, UserId = 1 });
            // A metal on the anneal cycle, so anneal is mapped and temper is not.
            var metal = await NewMetal("HT " + tag, htCycle: anneal);

            // Fetching by id gives the edited values.
            var edited = (await List("MetalMaster/FetchHTCycleDetail", new { HTCycleId = anneal, EntityId = 1 })).Single();
            Assert.Equal(920m, (decimal)edited["Temperature"]);
            Assert.Equal(3m, (decimal)edited["SoakingTime"]);
            Assert.Equal("Anneal " + tag, (await _Api.Get("MetalMaster/FetchDetails"))["responseModel"].Single(m => (long)m["MetalId"] == metal)["HTCycleName"].ToString());
            // The name check finds temper by name and gives an empty name when temper's own id is
            // passed.
            Assert.Equal("Temper " + tag, (await List("MetalMaster/CheckNameAlreadyExists", new { HTCycleName = "Temper " + tag, EntityId = 1 })).Single()["HTCycleName"].ToString());
            Assert.Equal("", (await List("MetalMaster/CheckNameAlreadyExists", new { HTCycleId = temper, HTCycleName = "Temper " + tag, EntityId = 1 })).Single()["HTCycleName"].ToString());
            // The mapping check returns the metal using anneal and an empty name for temper.
            Assert.Equal("HT " + tag, (await List("MetalMaster/CheckHTIsMappedWtMetalAsync", new { HTCycleId = anneal })).Single()["MetalName"].ToString());
            Assert.Equal("", (await List("MetalMaster/CheckHTIsMappedWtMetalAsync", new { HTCycleId = temper })).Single()["MetalName"].ToString());
            // Temper, used by no metal, is deleted; only anneal remains with this tag.
            Assert.True((bool)await List("MetalMaster/DeleteDetail", new { HTCycleId = temper }));
            Assert.Equal(new[] { "Anneal " + tag }, (await List("MetalMaster/FetchHTCycleDetail", new { EntityId = 1 })).Select(c => c["HTCycleName"].ToString()).Where(n => n.EndsWith(tag)));
        }

        [Fact]
        public async Task MetalLookupsGiveGradesTypesWeightsChargesAndEarlierProcesses()
        {
            string tag = Unique();
            // Two metals share one type.
            var metal = await NewMetal("LM " + tag, "Type " + tag);
            await NewMetal("LN " + tag, "Type " + tag);
            // Gross weight 12.5 and net weight 10.
            var casting = await NewCasting("LC" + tag, metal, 12.5, 10);
            var core = await NewProcess("Core " + tag, 1);
            var pour = await NewProcess("Pour " + tag, 2);
            var fettle = await NewProcess("Fettle " + tag, 3);
            // Route: core 1, pour 2, fettle 3.
            foreach (var (process, seq) in new[] { (core, 1), (pour, 2), (fettle, 3) })
                await _Api.Post("CastingRouteMapping/InsertRouteCard", new { CastingId = casting, ProcessId = process, Sequence = seq, EntityId = 1, PlantId = 1, UserId = 1 });
            // Std is the metal's default charge.
            await _Api.Post("ChargeMaster/InsertChargeing", new { ChargeName = "Std " + tag, MetalId = metal, IsDefault = true, EntityId = 1, PlantId = 1, UserId = 1 });
            await _Api.Post("ChargeMaster/InsertChargeing", new { ChargeName = "Alt " + tag, MetalId = metal, EntityId = 1, PlantId = 1, UserId = 1 });

            // Metal list, filtered to the tag, in LM then LN order.
            Assert.Equal(new[] { "LM " + tag, "LN " + tag }, (await List("Metal/GetAllMetalList", new { EntityID = 1 })).Select(m => m["metalName"].ToString()).Where(n => n.EndsWith(tag)));
            Assert.Contains("Type " + tag, (await List("Metal/GetMetalGroup", new { EntityID = 1 })).Select(m => m["metalType"].ToString()));
            Assert.Contains("LM " + tag, (await List("Metal/GetPlanningMetal", new { entityId = 1 })).Select(m => m["metalName"].ToString()));
            var weight = await List("Metal/GetMetalWiseWeight", new { CastingId = casting, MetalID = metal });
            // castingNameCode joins name and code with " - ".
            Assert.Equal("Name LC" + tag + " - LC" + tag, weight["castingNameCode"].ToString());
            // The weight is the net weight, 10, not the gross 12.5.
            Assert.Equal(10.0, (double)weight["weight"]);
            // The default charge comes first: Std then Alt.
            Assert.Equal(new[] { "Std " + tag, "Alt " + tag }, (await List("Metal/GetMetalWiseCharge", new { MetalId = metal, entityId = 1 })).Select(c => c["chargeName"].ToString()));
            // For fettle, at sequence 3, the earlier processes are core and pour in route order.
            Assert.Equal(new[] { "Core " + tag, "Pour " + tag }, (await List("Metal/GetMetalWisePrevProcess", new { CastingId = casting, MetalID = metal, ProcessId = fettle, EntityID = 1, PlantID = "1" })).Select(p => p["processName"].ToString()));
            // These two routes return a single object: the process just before fettle is pour, and
            // the one before pour is core.
            Assert.Equal("Pour " + tag, (await List("Metal/GetMetalWisePrevProcessOnly", new { CastingId = casting, MetalID = metal, ProcessId = fettle }))["processName"].ToString());
            Assert.Equal("Core " + tag, (await List("Metal/FetchProdPrevMainProcess", new { CastingId = casting, MetalID = metal, ProcessId = pour }))["processName"].ToString());
        }

        [Fact]
        public async Task CastingMasterJobEditsCastingsAndTheirComponents()
        {
            string tag = Unique();
            var metal = await NewMetal("CM " + tag);
            var body = await NewCasting("CB" + tag, metal, 20, 16);
            var valve = await NewCasting("CV" + tag, metal, 3, 2.5);
            var seat = await NewCasting("CS" + tag, metal, 1, 0.8);

            // Full update: new name, net weight 15 and a specification.
            await _Api.Post("CastingMaster/UpdateCastingMaster", new { CastingId = body, CastingCode = "CB" + tag, CastingName = "Body " + tag, MetalId = metal, DrawingNo = "D2", GrossWeight = 20, NetWeight = 15, Specification = "Spec " + tag, EntityId = 1, UserId = 1 });
            // Only the gross weight changes here; the details keep net 15, so this route leaves
            // the other fields alone.
            await _Api.Post("CastingMaster/UpdateGrossWeight", new { CastingId = body, GrossWeight = 21.5, UserId = 1 });
            var details = (await List("CastingMaster/GetCastingDetails", new { CastingId = body, EntityId = 1 })).Single();
            Assert.Equal("Body " + tag, details["CastingName"].ToString());
            Assert.Equal("CM " + tag, details["MetalName"].ToString());
            Assert.Equal(21.5m, (decimal)details["GrossWeight"]);
            Assert.Equal(15m, (decimal)details["NetWeight"]);
            Assert.Equal("Spec " + tag, (await List("CastingMaster/GetSpecification", new { CastingId = body })).Single()["Specification"].ToString());

            await _Api.Post("CastingMaster/InsertComponentDetails", new { CastingId = body, PartId = valve, Quantity = 2, UserId = 1 });
            await _Api.Post("CastingMaster/InsertComponentDetails", new { CastingId = body, PartId = seat, Quantity = 4, UserId = 1 });
            var components = await List("CastingMaster/FetchComponentDetails", new { CastingId = body });
            // Listed by part code, seat (CS) before valve (CV), though the valve was added first.
            Assert.Equal(new[] { "CS" + tag, "CV" + tag }, components.Select(c => c["PartCode"].ToString()));
            // components[1] is the valve, updated to 3; components[0], the seat, is deleted.
            await _Api.Post("CastingMaster/UpdateComponentDetails", new { ComponentId = components[1]["ComponentId"], CastingId = body, PartId = valve, Quantity = 3, UserId = 1 });
            await _Api.Post("CastingMaster/DeleteComponentDetails", new { ComponentId = components[0]["ComponentId"] });
            var left = (await List("CastingMaster/FetchComponentDetails", new { CastingId = body })).Single();
            Assert.Equal("CV" + tag, left["PartCode"].ToString());
            Assert.Equal(3m, (decimal)left["Quantity"]);
            // The component picker offers other castings such as the valve, but not the casting
            // itself.
            var parts = (await List("CastingMaster/FetchComponent", new { CastingId = body, EntityId = 1 })).Select(c => c["CastingCode"].ToString()).ToList();
            Assert.Contains("CV" + tag, parts);
            Assert.DoesNotContain("CB" + tag, parts);
        }

        [Fact]
        public async Task CastingCodeChecksRefuseATakenCodeButNotTheCastingsOwn()
        {
            string tag = Unique();
            var casting = await NewCasting("CC" + tag);
            await NewCasting("CD" + tag);

            // IsValidCastingCode is false for a taken code and true for a free one.
            Assert.False((bool)await List("CastingMaster/IsValidCastingCode", new { CastingCode = "CC" + tag, EntityId = 1 }));
            Assert.True((bool)await List("CastingMaster/IsValidCastingCode", new { CastingCode = "CE" + tag, EntityId = 1 }));
            // For an update the casting's own code is valid and another casting's code is not.
            Assert.True((bool)await List("CastingMaster/IsValidCastingCodeForUpdate", new { CastingId = casting, CastingCode = "CC" + tag, EntityId = 1 }));
            Assert.False((bool)await List("CastingMaster/IsValidCastingCodeForUpdate", new { CastingId = casting, CastingCode = "CD" + tag, EntityId = 1 }));
        }

        [Fact]
        public async Task CastingRouteMappingJobMapsProcessesOnceAndRemovesThem()
        {
            string tag = Unique();
            var casting = await NewCasting("RM" + tag);
            var shake = await NewProcess("Shake " + tag, 1);
            var blast = await NewProcess("Blast " + tag, 2);
            // The route's message "Saved" is checked; blast is mapped first at sequence 2.
            Assert.Equal("Saved", (await _Api.Post("CastingRouteMapping/InsertRouteCard", new { CastingId = casting, ProcessId = blast, Sequence = 2, EntityId = 1, PlantId = 1, UserId = 1 }))["message"].ToString());
            await _Api.Post("CastingRouteMapping/InsertRouteCard", new { CastingId = casting, ProcessId = shake, Sequence = 1, EntityId = 1, PlantId = 1, UserId = 1 });

            // Mapping shake again is refused whatever sequence is sent.
            Assert.Equal("Process already mapped to the casting.", (await _Api.Post("CastingRouteMapping/InsertRouteCard", new { CastingId = casting, ProcessId = shake, Sequence = 5, EntityId = 1, PlantId = 1, UserId = 1 }))["message"].ToString());
            // Listed by sequence, shake then blast, not by insert order.
            Assert.Equal(new[] { "Shake " + tag, "Blast " + tag }, (await List("CastingRouteMapping/FetchCastingProcess", new { CastingId = casting })).Select(p => p["ProcessName"].ToString()));
            // The refused repeat added no row, so the count is 2.
            Assert.Equal(2, (int)(await List("CastingRouteMapping/FetchCastingDetailsForRouteCardMapping", new { EntityId = 1 })).Single(c => c["CastingCode"].ToString() == "RM" + tag)["ProcessCount"]);
            // There is no stock at shake for this casting.
            Assert.Equal(0, (int)await List("CastingRouteMapping/FetchCastingStockWithProcess", new { CastingId = casting, ProcessId = shake, PlantId = 1 }));

            // Deletion is by the casting and process pair.
            Assert.Equal("Deleted", (await _Api.Post("CastingRouteMapping/DeleteRouteCard", new { CastingId = casting, ProcessId = shake }))["message"].ToString());
            Assert.Equal(new[] { "Blast " + tag }, (await List("CastingRouteMapping/FetchCastingProcess", new { CastingId = casting })).Select(p => p["ProcessName"].ToString()));
        }

        [Fact]
        public async Task PartProcessMappingRegisterListsCastingsWithTheirRouteProcesses()
        {
            string tag = Unique();
            var first = await NewCasting("PA" + tag);
            var second = await NewCasting("PB" + tag);
            // The third casting gets no route.
            await NewCasting("PC" + tag);
            var core = await NewProcess("Core " + tag, 1);
            var pour = await NewProcess("Pour " + tag, 2);
            await _Api.Post("CastingRouteMapping/InsertRouteCard", new { CastingId = first, ProcessId = pour, Sequence = 2, EntityId = 1, PlantId = 1, UserId = 1 });
            await _Api.Post("CastingRouteMapping/InsertRouteCard", new { CastingId = first, ProcessId = core, Sequence = 1, EntityId = 1, PlantId = 1, UserId = 1 });
            await _Api.Post("CastingRouteMapping/InsertRouteCard", new { CastingId = second, ProcessId = pour, Sequence = 1, EntityId = 1, PlantId = 1, UserId = 1 });

            // Filtering by the tag in CastingName lists only castings with a route, PA and PB; PC
            // is left out.
            var register = await List("PartProcessMappingRegister/GetCastingProcessMasterDetail", new { CastingName = tag, EntityId = 1, PlantId = "1" });
            Assert.Equal(new[] { "PA" + tag, "PB" + tag }, register.Select(c => c["CastingCode"].ToString()));
            // Process counts are 2 and 1.
            Assert.Equal(new[] { 2, 1 }, register.Select(c => (int)c["ProcessCount"]));
            Assert.Equal(2, (int)await List("PartProcessMappingRegister/GetTotalCastingProcessMappingRecords", new { CastingName = tag, EntityId = 1 }));
            // Page 2 with page size 1 gives the second casting.
            Assert.Equal("PB" + tag, (await List("PartProcessMappingRegister/GetCastingProcessMasterDetail", new { CastingName = tag, EntityId = 1, PageNumber = 2, PageSize = 1 })).Single()["CastingCode"].ToString());
            // Route processes in sequence order, though pour was mapped first.
            Assert.Equal(new[] { "Core " + tag, "Pour " + tag }, (await List("PartProcessMappingRegister/GetCastingProcessTransactionDetail", new { CastingId = first })).Select(p => p["ProcessName"].ToString()));
            // The download has one row per casting process: 2 + 1 = 3.
            Assert.Equal(3, (await List("PartProcessMappingRegister/GetCastingProcessDetailForDownload", new { CastingName = tag, EntityId = 1 })).Count());
            // The casting master list includes all three, route or not.
            Assert.Equal(3, (await List("PartProcessMappingRegister/GetCastingFromCastingMaster", new { EntityId = 1 })).Count(c => c["CastingCode"].ToString().EndsWith(tag)));
        }

        [Fact]
        public async Task ChargeMasterJobKeepsMixRatiosAndOneDefaultChargeAMetal()
        {
            string tag = Unique();
            var metal = await NewMetal("CH " + tag);
            var scrap = await NewItem("SC" + tag);
            var pig = await NewItem("PI" + tag);
            var returns = await NewItem("RR" + tag);
            // Mix is the metal's default, with two plain items at 60 and 40 and one RR item at 25.
            await _Api.Post("ChargeMaster/InsertChargeing", new { ChargeName = "Mix " + tag, MetalId = metal, IsDefault = true, RRType = "Type " + tag, EntityId = 1, PlantId = 1, UserId = 1,
                Items = new[] { new { ItemId = scrap, Ratio = 60, IsRR = false }, new { ItemId = pig, Ratio = 40, IsRR = false }, new { ItemId = returns, Ratio = 25, IsRR = true } } });
            await _Api.Post("ChargeMaster/InsertChargeing", new { ChargeName = "Lean " + tag, MetalId = metal, IsDefault = false, EntityId = 1, PlantId = 1, UserId = 1, Items = new[] { new { ItemId = scrap, Ratio = 100, IsRR = false } } });
            var charges = (await List("ChargeMaster/FetchAllData", new { EntityId = 1 })).Where(c => c["ChargeName"].ToString().EndsWith(tag)).ToList();
            var mix = (long)charges.Single(c => c["ChargeName"].ToString() == "Mix " + tag)["ChargeId"];
            var lean = (long)charges.Single(c => c["ChargeName"].ToString() == "Lean " + tag)["ChargeId"];

            var edit = await List("ChargeMaster/FetchDataForChargeEdit", new { ChargeId = mix });
            // The edit data holds all three items with their ratios in insert order.
            Assert.Equal(new[] { 60m, 40m, 25m }, edit.Select(i => (decimal)i["Ratio"]));
            // Items by charge name exclude the RR item, and the RR route lists only that item.
            Assert.Equal(new[] { "Item SC" + tag, "Item PI" + tag }, (await List("ChargeMaster/FetchAllItemByChargeName", new { ChargeName = "Mix " + tag, EntityId = 1 })).Select(i => i["ItemName"].ToString()));
            Assert.Equal("Item RR" + tag, (await List("ChargeMaster/FetchAllRRItemByChargeName", new { ChargeName = "Mix " + tag, EntityId = 1 })).Single()["ItemName"].ToString());
            // The RRType text saved with the charge appears in the RR type list.
            Assert.Contains("Type " + tag, (await List("ChargeMaster/FetchRRType", new { EntityId = 1 })).Select(r => r["RRType"].ToString()));
            // Mix is the default charge for the metal.
            Assert.Equal("Mix " + tag, (await List("ChargeMaster/FetchIsDefault", new { MetalId = metal, EntityId = 1 })).Single()["ChargeName"].ToString());

            // Lean becomes the default and its items are replaced by two at 70 and 30.
            await _Api.Post("ChargeMaster/UpdateChargeing", new { ChargeId = lean, ChargeName = "Lean " + tag, MetalId = metal, IsDefault = true, EntityId = 1, PlantId = 1, UserId = 1, Items = new[] { new { ItemId = scrap, Ratio = 70, IsRR = false }, new { ItemId = pig, Ratio = 30, IsRR = false } } });
            // Only Lean is default now: setting one default clears the other.
            Assert.Equal("Lean " + tag, (await List("ChargeMaster/FetchIsDefault", new { MetalId = metal, EntityId = 1 })).Single()["ChargeName"].ToString());
            // Passing Lean's own id excludes it, so no other default is found.
            Assert.Equal("", (await List("ChargeMaster/FetchIsDefault", new { MetalId = metal, ChargeId = lean, EntityId = 1 })).Single()["ChargeName"].ToString());
            Assert.Equal(new[] { 70m, 30m }, (await List("ChargeMaster/FetchDataForChargeEdit", new { ChargeId = lean })).Select(i => (decimal)i["Ratio"]));
            // The name check finds Mix by name and gives an empty name with Mix's own id.
            Assert.Equal("Mix " + tag, (await List("ChargeMaster/CheckChargeName", new { ChargeName = "Mix " + tag, EntityId = 1 })).Single()["ChargeName"].ToString());
            Assert.Equal("", (await List("ChargeMaster/CheckChargeName", new { ChargeId = mix, ChargeName = "Mix " + tag, EntityId = 1 })).Single()["ChargeName"].ToString());

            // Delete marks the charge and unblock clears the mark; the row stays in the list
            // throughout.
            await _Api.Post("ChargeMaster/DeleteCharge", new { ChargeId = mix });
            Assert.True((bool)(await List("ChargeMaster/FetchAllData", new { EntityId = 1 })).Single(c => (long)c["ChargeId"] == mix)["IsDeleted"]);
            await _Api.Post("ChargeMaster/UnBlockCharge", new { ChargeId = mix });
            Assert.False((bool)(await List("ChargeMaster/FetchAllData", new { EntityId = 1 })).Single(c => (long)c["ChargeId"] == mix)["IsDeleted"]);
            // Filter lists: grades by GET, charge and item names by entity.
            Assert.Contains("CH " + tag, (await _Api.Get("ChargeMaster/FetchGradeForFilter"))["responseModel"].Select(m => m["MetalName"].ToString()));
            Assert.Contains("Mix " + tag, (await List("ChargeMaster/FetchChargeNameForFilter", new { EntityId = 1 })).Select(c => c["ChargeName"].ToString()));
            Assert.Contains("Item PI" + tag, (await List("ChargeMaster/FetchItemForFilter", new { EntityId = 1 })).Select(i => i["ItemName"].ToString()));
        }

        [Fact]
        public async Task ChargeEntryLookupsGiveTheDefaultOrTheNamedChargeOfAMetal()
        {
            string tag = Unique();
            var metal = await NewMetal("CE " + tag);
            var scrap = await NewItem("SE" + tag);
            var pig = await NewItem("PE" + tag);
            // Base is the default, with items at 55 and 45.
            await _Api.Post("ChargeMaster/InsertChargeing", new { ChargeName = "Base " + tag, MetalId = metal, IsDefault = true, EntityId = 1, PlantId = 1, UserId = 1, Items = new[] { new { ItemId = scrap, Ratio = 55, IsRR = false }, new { ItemId = pig, Ratio = 45, IsRR = false } } });
            // Spare has one item marked RR.
            await _Api.Post("ChargeMaster/InsertChargeing", new { ChargeName = "Spare " + tag, MetalId = metal, EntityId = 1, PlantId = 1, UserId = 1, Items = new[] { new { ItemId = pig, Ratio = 100, IsRR = true } } });

            // initialLoad 1 loads the default charge's items with their ratios and serial numbers
            // counting from 1.
            var initial = await List("Charge/GetChargeEntryDetails", new { initialLoad = 1, MetalId = metal, PlantId = 1 });
            Assert.Equal(new[] { "Item SE" + tag, "Item PE" + tag }, initial.Select(i => i["itemName"].ToString()));
            Assert.Equal(new[] { 55.0, 45.0 }, initial.Select(i => (double)i["ratio"]));
            Assert.Equal(new[] { 1, 2 }, initial.Select(i => (int)i["serialNo"]));
            // Naming a charge loads that charge instead; its RR item has type "R".
            var named = (await List("Charge/GetPlanWiseChargeEntryDetails", new { MetalId = metal, ChargeName = "Spare " + tag, PlantId = 1, EntityId = 1 })).Single();
            Assert.Equal("Item PE" + tag, named["itemName"].ToString());
            Assert.Equal("R", named["type"].ToString());
            // No stock rows exist for the item, so stock is 0.
            Assert.Equal(0.0, (double)named["stock"]);
            // The correction entry also loads the default's two items.
            Assert.Equal(2, (await List("Charge/GetChargeCorrectionEntryDetails", new { initialLoad = 1, MetalId = metal, PlantId = 1, EntityId = 1 })).Count());
        }

        [Fact]
        public async Task MoldLineLookupsListLinesAndTheLineOfAPattern()
        {
            string tag = Unique(), first = Guid.NewGuid().ToString(), second = Guid.NewGuid().ToString();
            // Three lines are inserted and the third is then marked deleted in the same batch.
            Sql("INSERT INTO MoldLineMaster (MoldLineId, MoldLine, EntityId) VALUES (@First, @A, 1), (@Second, @B, 1), (@Gone, @C, 1); UPDATE MoldLineMaster SET IsDeleted = 1 WHERE MoldLineId = @Gone",
                new { First = first, Second = second, Gone = Guid.NewGuid().ToString(), A = "Line A " + tag, B = "Line B " + tag, C = "Line C " + tag });
            var pattern = NewPattern("ML" + tag, moldLine: second);

            // Only the two live lines are listed.
            Assert.Equal(new[] { "Line A " + tag, "Line B " + tag }, (await _Api.Get("MoldLine/GetMoldLine"))["responseModel"].Select(l => l["moldLine"].ToString()).Where(l => l.EndsWith(tag)));
            // The pattern's line resolves to the second line by id and name.
            var line = (await List("MoldLine/GetPatternMoldLine", new { PatternId = pattern })).Single();
            Assert.Equal("Line B " + tag, line["moldLine"].ToString());
            Assert.Equal(second, line["moldLineID"].ToString());
        }

        [Fact]
        public async Task PatternLookupsFilterPatternsByCastingAndKindAndListDieCodes()
        {
            string tag = Unique();
            var casting = await NewCasting("PL" + tag);
            var other = await NewCasting("PM" + tag);
            // P1 on the casting with die D1, P2 on the other casting, and a core box on the first
            // casting.
            var pattern = NewPattern("P1" + tag, casting, "D1" + tag);
            NewPattern("P2" + tag, other, "D2" + tag);
            NewPattern("CB" + tag, casting, coreBox: true);

            // By casting id only P1 comes back; the core box on the same casting is left out.
            Assert.Equal(new[] { "P1" + tag }, (await List("Pattern/GetPatternCode", new { EntityId = 1, PlantId = "1", CastingId = casting })).Select(p => p["patternCode"].ToString()));
            // The lookup also works by casting name instead of id.
            Assert.Equal(new[] { "P2" + tag }, (await List("Pattern/GetPatternCode", new { EntityId = 1, CastingName = "Name PM" + tag })).Select(p => p["patternCode"].ToString()));
            // PageType 1 lists the patterns P1 and P2 with their casting names, and PageType 2
            // lists the core box.
            var listed = (await List("Pattern/GetPatternListWithPlantMapping", new { EntityId = 1, PageType = 1, PlantIdString = "1" })).Where(p => p["PatternCode"].ToString().EndsWith(tag)).ToList();
            Assert.Equal(new[] { "P1" + tag, "P2" + tag }, listed.Select(p => p["PatternCode"].ToString()));
            Assert.Equal("Name PL" + tag, listed[0]["CastingName"].ToString());
            Assert.Equal("CB" + tag, (await List("Pattern/GetPatternListWithPlantMapping", new { EntityId = 1, PageType = 2 })).Single(p => p["PatternCode"].ToString().EndsWith(tag))["PatternCode"].ToString());
            // The GET die code list includes D2.
            Assert.Contains("D2" + tag, (await _Api.Get("Pattern/Get_DieCode"))["responseModel"].Select(d => d["DieCode"].ToString()));
            // The die code of one pattern, D1.
            Assert.Equal("D1" + tag, (await List("Pattern/GetPatternDieCode", new { PatternId = pattern, EntityId = 1 })).Single()["DieCode"].ToString());
        }

        [Fact]
        public async Task PatternGRNRegisterJobListsInwardsWithTheirAmounts()
        {
            string tag = Unique();
            var supplier = await NewSupplier("PS" + tag);
            var first = NewPattern("G1" + tag);
            var second = NewPattern("G2" + tag);
            var order = Guid.NewGuid().ToString();
            // Purchase order for the supplier, referenced by IN1.
            Sql("INSERT INTO PurchaseOrderMaster (PurchaseOrderId, EntityId, PlantId, PONo, OrderDate, SupplierId) VALUES (@Id, 1, '1', @No, '2026-01-10', @Supplier)", new { Id = order, No = "PO" + tag, Supplier = supplier });
            // IN1: 3 at 12.5 on the order with reference REF1.
            var inward = NewInward("IN1" + tag, new DateTime(2026, 2, 3), supplier, first, 3, 12.5m, order, "REF1" + tag);
            // IN2: 2 at 40, a purchase return with no order.
            NewInward("IN2" + tag, new DateTime(2026, 2, 9), supplier, second, 2, 40, reference: "RET" + tag, purchaseReturn: true);

            var register = await List("PatternGRNRegister/GetAllData", new { SupplierId = supplier, EntityId = 1, PlantId = "1" });
            // Newest inward first.
            Assert.Equal(new[] { "IN2" + tag, "IN1" + tag }, register.Select(r => r["InwardNo"].ToString()));
            // Amounts are 2 × 40 = 80 and 3 × 12.5 = 37.5; the return's amount is shown as
            // positive.
            Assert.Equal(new[] { 80m, 37.5m }, register.Select(r => (decimal)r["Amount"]));
            // Only IN1 has an order, so PONo is on the second row.
            Assert.Equal("PO" + tag, register[1]["PONo"].ToString());
            Assert.Equal(2, (int)await List("PatternGRNRegister/GetTotalRecords", new { SupplierId = supplier, EntityId = 1 }));
            // Page 2 of size 1 is IN1.
            Assert.Equal("IN1" + tag, (await List("PatternGRNRegister/GetAllData", new { SupplierId = supplier, EntityId = 1, PageNumber = 2, PageSize = 1 })).Single()["InwardNo"].ToString());
            // The date range holds only IN1.
            Assert.Equal("G1" + tag, (await List("PatternGRNRegister/GetAllData", new { SupplierId = supplier, EntityId = 1, DateFrom = new DateTime(2026, 2, 1), DateTo = new DateTime(2026, 2, 5) })).Single()["PatternCode"].ToString());
            // This report lists the oldest inward first.
            Assert.Equal(new[] { 37.5m, 80m }, (await List("PatternGRNRegister/GetRawMaterialInwardRegisterReport", new { SupplierId = supplier, EntityId = 1 })).Select(r => (decimal)r["Amount"]));

            Assert.Contains("PS" + tag, (await List("PatternGRNRegister/InwardRegisterComboFill", new { EntityId = 1 })).Select(s => s["SupplierName"].ToString()));
            Assert.Equal("PO" + tag, (await List("PatternGRNRegister/GetPONo", new { SupplierId = supplier, EntityId = 1 })).Single()["PONo"].ToString());
            Assert.Contains("IN2" + tag, (await List("PatternGRNRegister/GetInwadNo", new { EntityId = 1, PlantId = "1" })).Select(i => i["InwardNo"].ToString()));
            Assert.Equal("REF1" + tag, (await List("PatternGRNRegister/GetAgainstRefNo", new { InwardId = inward, EntityId = 1 })).Single()["AgainstRefNo"].ToString());
            Assert.Equal(12.5m, (decimal)(await List("PatternGRNRegister/GetAgainstRefRate", new { InwardId = inward, EntityId = 1 })).Single()["Rate"]);
            // IN1 is no purchase return, so its lookup gives one empty row; without an id the list
            // includes the return's reference.
            Assert.Equal("", (await List("PatternGRNRegister/GetAgainstRefNoPurchaseReturn", new { InwardId = inward, EntityId = 1 })).Single()["AgainstRefNo"].ToString());
            Assert.Contains("RET" + tag, (await List("PatternGRNRegister/GetAgainstRefNoPurchaseReturn", new { EntityId = 1 })).Select(r => r["AgainstRefNo"].ToString()));
            Assert.Equal("S", (await List("PatternGRNRegister/GetCustomerFlag", new { SupplierId = supplier })).Single()["CustomerFlag"].ToString());
            // The slip has header and line result sets; the line amount is 37.5.
            var slip = await List("PatternGRNRegister/GetGRNReports", new { InwardId = inward });
            Assert.Equal("PS" + tag, slip[0]["Table"].Single()["SupplierName"].ToString());
            Assert.Equal(37.5m, (decimal)slip[1]["Table1"].Single()["Amount"]);
        }

        [Fact]
        public async Task PatternPORegisterJobListsOrdersByStatusAndExportsThemAsPdf()
        {
            string tag = Unique();
            var supplier = await NewSupplier("PP" + tag);
            var bolt = await NewItem("BO" + tag);
            var nut = await NewItem("NU" + tag);
            string open = Guid.NewGuid().ToString(), cancelled = Guid.NewGuid().ToString();
            // One open order with two lines and one cancelled order with one line and a reason.
            Sql("INSERT INTO PurchaseOrderMaster (PurchaseOrderId, EntityId, PlantId, PONo, OrderDate, SupplierId, SupplierAddress, Reason, IsCancel) VALUES (@Open, 1, '1', @OpenNo, '2026-03-02', @Supplier, 'Dock 4', NULL, 0), (@Cancelled, 1, '1', @CancelledNo, '2026-03-05', @Supplier, NULL, 'Price changed', 1);" +
                "INSERT INTO PurchaseOrderTrans (PurchaseOrderTransId, PurchaseOrderId, PurchaseItemId, Qty, Rate) VALUES (UUID(), @Open, @Bolt, 10, 2.5), (UUID(), @Open, @Nut, 4, 7), (UUID(), @Cancelled, @Nut, 1, 9)",
                new { Open = open, Cancelled = cancelled, OpenNo = "PA" + tag, CancelledNo = "PB" + tag, Supplier = supplier, Bolt = bolt, Nut = nut });

            // OrderStatus true gives open orders only: quantity 10 + 4 = 14 and amount 10 × 2.5 +
            // 4 × 7 = 25 + 28 = 53.
            var pending = (await List("PatternPORegister/GetPurchaseOrderDetails", new { OrderStatus = true, CustomerId = supplier, EntityId = 1, PlantId = "1" })).Single();
            Assert.Equal("PA" + tag, pending["PONo"].ToString());
            Assert.Equal(14m, (decimal)pending["Quantity"]);
            Assert.Equal(53m, (decimal)pending["Amount"]);
            // CancelStatus gives the cancelled order.
            Assert.Equal("PB" + tag, (await List("PatternPORegister/GetPurchaseOrderDetails", new { CancelStatus = true, CustomerId = supplier, EntityId = 1 })).Single()["PONo"].ToString());
            // Without a status both orders count; filtered to the bolt item only the open order
            // matches.
            Assert.Equal(2, (int)await List("PatternPORegister/GetPurchaseOrderDetailsTotalRecords", new { CustomerId = supplier, EntityId = 1 }));
            Assert.Equal(1, (int)await List("PatternPORegister/GetPurchaseOrderDetailsTotalRecords", new { CustomerId = supplier, ItemName = "Item BO" + tag, EntityId = 1 }));
            Assert.Equal("Price changed", (await List("PatternPORegister/GetReason", new { PurchaseOrderId = cancelled })).Single()["Reason"].ToString());
            // Line values 25 and 28, in order.
            Assert.Equal(new[] { 25m, 28m }, (await List("PatternPORegister/GetItemDetails", new { PurchaseOrderId = open })).Select(i => (decimal)i["Quantity"] * (decimal)i["Rate"]));
            // The download has one row per line: the cancelled order's single line first, then the
            // open order's two.
            Assert.Equal(new[] { "Cancel", "Pending", "Pending" }, (await List("PatternPORegister/GetPurchaseOrderDetailsDownload", new { CustomerId = supplier, EntityId = 1 })).Select(r => r["Status"].ToString()));
            Assert.Contains("PB" + tag, (await List("PatternPORegister/GetPONo", new { EntityId = 1, PlantId = "1" })).Select(o => o["PONo"].ToString()));

            // The export answers with file bytes rather than the JSON wrapper, so the test takes a
            // bearer token itself and sends a raw request.
            var token = JObject.Parse(await (await _Api.RequestToken("admin", "admin", "1")).Content.ReadAsStringAsync())["access_token"].ToString();
            // The path is relative to the client's base address.
            var request = new HttpRequestMessage(HttpMethod.Post, "api/v1/PatternPORegister/PurchaseOrderRegisterExport")
            {
                Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(new { OrderStatus = true, CustomerId = supplier, CustomerName = "PP" + tag, EntityId = 1, CreatedBy = "admin" }), System.Text.Encoding.UTF8, "application/json")
            };
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            // The PDF goes through a temp file so PdfText can read its text; the file is deleted
            // before the asserts.
            var file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(file, await (await _Api.Client.SendAsync(request)).Content.ReadAsByteArrayAsync());
            var text = PdfText(file);
            System.IO.File.Delete(file);
            // The export follows OrderStatus: the pending order and customer name appear and the
            // cancelled order does not.
            Assert.Contains("Pending", text);
            Assert.Contains("Customer Name : PP" + tag, text);
            Assert.Contains("PA" + tag, text);
            Assert.DoesNotContain("PB" + tag, text);
        }

        [Fact]
        public async Task PatternInspectionRegisterJobListsInspectionsWithTheirParameters()
        {
            string tag = Unique();
            var pattern = NewPattern("PI" + tag);
            // An inward with no supplier.
            var inward = NewInward("II" + tag, new DateTime(2026, 4, 1), null, pattern, 1, 100);
            string passed = Guid.NewGuid().ToString(), failed = Guid.NewGuid().ToString();
            // Two inspections of the inward; only the passed one gets parameter rows.
            Sql("INSERT INTO PatternInspection (InspectionId, InspectionNo, InspectionDate, InwardId, PatternId, Result, Remarks, EntityId, PlantId) VALUES (@Passed, @PassedNo, '2026-04-02', @Inward, @Pattern, 'OK', 'Fine', 1, 1), (@Failed, @FailedNo, '2026-04-20', @Inward, @Pattern, 'Rejected', 'Warped', 1, 1);" +
                "INSERT INTO PatternInspectionDetail (InspectionId, Parameter, Specified, Observed, Result) VALUES (@Passed, 'Length', '100', '100.2', 'OK'), (@Passed, 'Draft', '2', '2', 'OK')",
                new { Passed = passed, Failed = failed, PassedNo = "IA" + tag, FailedNo = "IB" + tag, Inward = inward, Pattern = pattern });

            var register = await List("PatternInspectionRegister/GetPatternInspectionMasterDetail", new { PatternId = pattern, EntityId = 1, PlantId = "1" });
            // Newest first, with the inward number and result.
            Assert.Equal(new[] { "IB" + tag, "IA" + tag }, register.Select(r => r["InspectionNo"].ToString()));
            Assert.Equal("II" + tag, register[0]["InwardNo"].ToString());
            Assert.Equal("Rejected", register[0]["Result"].ToString());
            Assert.Equal(2, (int)await List("PatternInspectionRegister/GetTotalPatternInspection", new { PatternId = pattern, EntityId = 1 }));
            // DateTo before the second inspection leaves only the first.
            Assert.Equal("IA" + tag, (await List("PatternInspectionRegister/GetPatternInspectionMasterDetail", new { PatternId = pattern, EntityId = 1, DateTo = new DateTime(2026, 4, 10) })).Single()["InspectionNo"].ToString());
            // Parameters come in insert order.
            Assert.Equal(new[] { "Length", "Draft" }, (await List("PatternInspectionRegister/GetPatternInspectionTransactionData", new { InspectionId = passed })).Select(d => d["Parameter"].ToString()));
            // The download by inward has both inspections.
            Assert.Equal(2, (await List("PatternInspectionRegister/GetPatternInspectionMasterDetailDownload", new { InwardId = inward, EntityId = 1 })).Count());
            // The report has a header with remarks and lines with observed values.
            var report = await List("PatternInspectionRegister/GetPatternInspectionReportDetail", new { InspectionId = passed });
            Assert.Equal("Fine", report[0]["Table"].Single()["Remarks"].ToString());
            Assert.Equal("100.2", report[1]["Table1"][0]["Observed"].ToString());
            Assert.Contains("II" + tag, (await List("PatternInspectionRegister/GetInwadNo", new { EntityId = 1 })).Select(i => i["InwardNo"].ToString()));
        }

        [Fact]
        public async Task PatternDimensionalInspectionRegisterJobListsInspectionsWithTheirDimensions()
        {
            string tag = Unique();
            var pattern = NewPattern("PD" + tag);
            // Two inwards of one pattern.
            var first = NewInward("DI1" + tag, new DateTime(2026, 5, 1), null, pattern, 1, 50);
            var second = NewInward("DI2" + tag, new DateTime(2026, 5, 8), null, pattern, 1, 60);
            string early = Guid.NewGuid().ToString(), late = Guid.NewGuid().ToString();
            // The early inspection is on the first inward with one dimension, the late one on the
            // second with two.
            Sql("INSERT INTO PatternDimInspection (DimInspId, DimInspNo, InspectionDate, InwardId, PatternId, Result, EntityId, PlantId) VALUES (@Early, @EarlyNo, '2026-05-02', @First, @Pattern, 'OK', 1, 1), (@Late, @LateNo, '2026-05-09', @Second, @Pattern, 'Rework', 1, 1);" +
                "INSERT INTO PatternDimInspectionDetail (DimInspId, Dimension, Specified, Observed) VALUES (@Early, 'Bore', 40, 40.05), (@Late, 'Bore', 40, 41.2), (@Late, 'Flange', 120, 119.5)",
                new { Early = early, Late = late, EarlyNo = "DA" + tag, LateNo = "DB" + tag, First = first, Second = second, Pattern = pattern });

            var register = await List("PatternDimInspRegister/GetPatternDimnInspMasterDetail", new { PatternId = pattern, EntityId = 1, PlantId = "1" });
            // Newest first; the late one's inward is DI2.
            Assert.Equal(new[] { "DB" + tag, "DA" + tag }, register.Select(r => r["DimInspNo"].ToString()));
            Assert.Equal("DI2" + tag, register[0]["InwardNo"].ToString());
            // Filtering by inward gives the early one.
            Assert.Equal("DA" + tag, (await List("PatternDimInspRegister/GetPatternDimnInspMasterDetail", new { InwardId = first, EntityId = 1 })).Single()["DimInspNo"].ToString());
            Assert.Equal(2, (int)await List("PatternDimInspRegister/GetTotalPatternDimnInspMasterDetail", new { PatternId = pattern, EntityId = 1 }));
            var download = await List("PatternDimInspRegister/GetPatternDimnInspMasterDetailDownload", new { PatternId = pattern, EntityId = 1 });
            // The download has both headers in Table and all three dimension rows in Table1, in
            // insert order.
            Assert.Equal(2, download[0]["Table"].Count());
            Assert.Equal(new[] { 40.05m, 41.2m, 119.5m }, download[1]["Table1"].Select(d => (decimal)d["Observed"]));
            Assert.Contains("PD" + tag, (await List("PatternDimInspRegister/GetALLPatternCode", new { EntityId = 1 })).Select(p => p["PatternCode"].ToString()));
            // Inwards of the pattern, newest first.
            Assert.Equal(new[] { "DI2" + tag, "DI1" + tag }, (await List("PatternDimInspRegister/GetGRNNoForPatternInspection", new { PatternId = pattern, EntityId = 1 })).Select(i => i["InwardNo"].ToString()));
            Assert.Equal("PD" + tag, (await List("PatternDimInspRegister/GetPatternodeFromGRN", new { InwardId = second })).Single()["PatternCode"].ToString());
        }

        [Fact]
        public async Task PatternReleaseRegisterJobListsIssuesWithTheirPatternsAndCoreBoxes()
        {
            string tag = Unique();
            var casting = await NewCasting("RC" + tag);
            var top = NewPattern("RT" + tag, casting);
            var bottom = NewPattern("RB" + tag, casting);
            var coreBox = NewPattern("RX" + tag, casting, coreBox: true);
            // RI1 issues both patterns and the core box; RI2 issues top only.
            var issue = NewIssue("RI1" + tag, new DateTime(2026, 6, 1), "Vendor " + tag, top, bottom, coreBox);
            NewIssue("RI2" + tag, new DateTime(2026, 6, 15), "Shop " + tag, top);

            // Issues containing top, newest first; PatternCount counts every pattern on the issue,
            // the core box included: 1 and 3.
            var register = await List("PatternReleaseRegister/GetPatternReleaseDeails", new { PatternId = top, EntityId = 1, PlantId = "1" });
            Assert.Equal(new[] { "RI2" + tag, "RI1" + tag }, register.Select(r => r["PatternIssueCode"].ToString()));
            Assert.Equal(new[] { 1, 3 }, register.Select(r => (int)r["PatternCount"]));
            // The IssueTo filter keeps the vendor issue.
            Assert.Equal("RI1" + tag, (await List("PatternReleaseRegister/GetPatternReleaseDeails", new { PatternId = top, IssueTo = "Vendor " + tag, EntityId = 1 })).Single()["PatternIssueCode"].ToString());
            Assert.Equal(2, (int)await List("PatternReleaseRegister/GetTotalPatternReleaseDeails", new { PatternId = top, EntityId = 1 }));
            // Issue details list patterns only, by code; the core box comes from its own route.
            Assert.Equal(new[] { "RB" + tag, "RT" + tag }, (await List("PatternReleaseRegister/GetPatternIssueDetails", new { PatternIssueId = issue })).Select(p => p["PatternCode"].ToString()));
            Assert.Equal("RX" + tag, (await List("PatternReleaseRegister/GetCoreBoxIssueDetails", new { PatternIssueId = issue })).Single()["PatternCode"].ToString());
            var slip = await List("PatternReleaseRegister/GetPatternIssueReports", new { PatternIssueId = issue });
            Assert.Equal("Vendor " + tag, slip[0]["Table"].Single()["IssueTo"].ToString());
            // The slip's lines include all three.
            Assert.Equal(3, slip[1]["Table1"].Count());
            // The download gives one row per issue of top, so RT twice.
            Assert.Equal(new[] { "RT" + tag, "RT" + tag }, (await List("PatternReleaseRegister/GetPatternIssueDataForDownload", new { PatternId = top, EntityId = 1 })).Select(r => r["PatternCode"].ToString()));
            Assert.Contains("Shop " + tag, (await _Api.Get("PatternReleaseRegister/GetIssueTo"))["responseModel"].Select(i => i["IssueTo"].ToString()));
            Assert.Contains("RI2" + tag, (await List("PatternReleaseRegister/GetPatternIssueCode", new { EntityId = 1, PlantId = "1" })).Select(i => i["PatternIssueCode"].ToString()));
            Assert.Contains("RX" + tag, (await List("PatternReleaseRegister/GetPatternCodeInRegister", new { EntityId = 1 })).Select(p => p["PatternCode"].ToString()));
        }

        [Fact]
        public async Task PatternReturnRegisterJobListsReturnsAgainstTheirIssues()
        {
            string tag = Unique();
            var left = NewPattern("TL" + tag);
            var right = NewPattern("TR" + tag);
            var issue = NewIssue("TI" + tag, new DateTime(2026, 7, 1), "Vendor " + tag, left, right);
            // Two returns against one issue: left with quantity 1, right with 2.
            Sql("INSERT INTO PatternReturn (PatternReturnId, ReturnCode, ReturnDate, PatternIssueId, PatternId, Quantity, EntityId, PlantId) VALUES (UUID(), @First, '2026-07-10', @Issue, @Left, 1, 1, 1), (UUID(), @Second, '2026-07-20', @Issue, @Right, 2, 1, 1)",
                new { First = "TA" + tag, Second = "TB" + tag, Issue = issue, Left = left, Right = right });

            var register = await List("PatternReturnRegister/GetPatternReturnData", new { PatternIssueId = issue, EntityId = 1, PlantId = "1" });
            // Newest first.
            Assert.Equal(new[] { "TB" + tag, "TA" + tag }, register.Select(r => r["ReturnCode"].ToString()));
            Assert.Equal(new[] { "TR" + tag, "TL" + tag }, register.Select(r => r["PatternCode"].ToString()));
            Assert.Equal(new[] { 2, 1 }, register.Select(r => (int)r["Quantity"]));
            // Filtering by pattern gives the left return.
            Assert.Equal("TA" + tag, (await List("PatternReturnRegister/GetPatternReturnData", new { PatternId = left, EntityId = 1 })).Single()["ReturnCode"].ToString());
            // DateFrom after the first return leaves one.
            Assert.Equal(1, (int)await List("PatternReturnRegister/GetTotalPatternReturnData", new { PatternIssueId = issue, DateFrom = new DateTime(2026, 7, 15), EntityId = 1 }));
            // The download rows carry the issue code.
            Assert.Equal(2, (await List("PatternReturnRegister/GetPatternReturnDataDownload", new { PatternIssueId = issue, EntityId = 1 })).Count(r => r["PatternIssueCode"].ToString() == "TI" + tag));
            Assert.Contains("TB" + tag, (await List("PatternReturnRegister/GetAllReturnCode", new { EntityId = 1, PlantId = "1" })).Select(r => r["ReturnCode"].ToString()));
            Assert.Contains("TR" + tag, (await List("PatternReturnRegister/GetPatternCode", new { EntityId = 1 })).Select(p => p["PatternCode"].ToString()));
            Assert.Contains("TI" + tag, (await List("PatternReturnRegister/GetIssueCode", new { EntityId = 1 })).Select(i => i["PatternIssueCode"].ToString()));
        }

        [Fact]
        public async Task PatternReworkRegisterJobListsReworksWithTheirActivitiesAndCoreBoxes()
        {
            string tag = Unique();
            var pattern = NewPattern("WP" + tag);
            // A core box whose parent is the pattern.
            NewPattern("WC" + tag, parent: pattern, coreBox: true);
            await _Api.Post("EmployeeMaster/InsertEmployeeDetails", new { EmployeeName = "Fixer " + tag, CardNo = "W" + tag, IsActive = true, EntityId = 1, PlantId = 1, UserId = 1 });
            // The employee's id is found by card number.
            var employee = (long)(await List("EmployeeMaster/FetchEmployeeDataSearch", new { SearchText = "W" + tag, IsActive = true, EntityId = 1 })).Single()["EmployeeId"];
            string first = Guid.NewGuid().ToString(), second = Guid.NewGuid().ToString();
            // Two reworks; only the first gets activity rows.
            Sql("INSERT INTO PatternRework (PatternReworkId, ReworkNo, ReworkDate, PatternId, EmployeeId, Remarks, EntityId, PlantId) VALUES (@First, @FirstNo, '2026-08-01', @Pattern, @Employee, 'Cracked', 1, 1), (@Second, @SecondNo, '2026-08-11', @Pattern, @Employee, 'Worn', 1, 1);" +
                "INSERT INTO PatternReworkDetail (PatternReworkId, Activity, Remarks) VALUES (@First, 'Weld', 'Seam'), (@First, 'Grind', 'Flush')",
                new { First = first, Second = second, FirstNo = "WA" + tag, SecondNo = "WB" + tag, Pattern = pattern, Employee = employee });

            var register = await List("PatternReworkRegister/GetPatternReworkMasterDetail", new { PatternId = pattern, EntityId = 1, PlantId = "1" });
            // Newest first, with the employee name.
            Assert.Equal(new[] { "WB" + tag, "WA" + tag }, register.Select(r => r["ReworkNo"].ToString()));
            Assert.Equal("Fixer " + tag, register[0]["EmployeeName"].ToString());
            // DateTo before the second rework leaves one.
            Assert.Equal(1, (int)await List("PatternReworkRegister/GetTotalPatternReworkMasterDetail", new { PatternId = pattern, DateTo = new DateTime(2026, 8, 5), EntityId = 1 }));
            // Activities come in insert order.
            Assert.Equal(new[] { "Weld", "Grind" }, (await List("PatternReworkRegister/GetPatternReworkTransactionData", new { PatternReworkId = first })).Select(a => a["Activity"].ToString()));
            // The download lists the newest first.
            Assert.Equal(new[] { "Worn", "Cracked" }, (await List("PatternReworkRegister/GetPatternReworkMasterDetailDownload", new { PatternId = pattern, EntityId = 1 })).Select(r => r["Remarks"].ToString()));
            var report = await List("PatternReworkRegister/GetPatternReworkReportDetail", new { PatternReworkId = first });
            Assert.Equal("WA" + tag, report[0]["Table"].Single()["ReworkNo"].ToString());
            Assert.Equal(2, report[1]["Table1"].Count());
            // The core box is found through its parent pattern.
            Assert.Equal("WC" + tag, (await List("PatternReworkRegister/GetCoreRecordByPatternId", new { PatternId = pattern })).Single()["CoreBoxCode"].ToString());
            Assert.Contains("Fixer " + tag, (await List("PatternReworkRegister/GetALLInActiveEmployeeDetail", new { EntityId = 1 })).Select(e => e["EmployeeName"].ToString()));
        }
    }
}

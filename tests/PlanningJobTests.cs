/*
 * Tests the planning, molding and core routes of the running program through the shared fixture,
 * checking the JSON each route answers. Each test first seeds its own master rows straight into
 * the database with SQL (NewMasters, Plan, CoreTransfers), then drives the routes with posts
 * (SaveMolding, SaveCores or direct calls) and reads the answers back through Rows and Table. All
 * tests use one database and one hosted program, so they filter answers by the tagged names or by
 * the ids they created, and never count whole tables. The weights and quantities seeded by the
 * helpers are the inputs behind every expected number in the assertions.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace synoNor.Tests
{
    /// <summary>
    /// Planning, molding and cores. No route writes castings, patterns, cores, core boxes, plans or
    /// interplant transfers and inwards: each test inserts its own, with a unique tag.
    /// </summary>
    [Collection("api")]
    public class PlanningJobTests
    {
        /// <summary>
        /// The one fixture shared by the whole "api" collection; it holds the HTTP client and
        /// caches the administrator's token for Call.
        /// </summary>
        private readonly ApiFixture _Api;

        /// <summary>
        /// xUnit builds a new instance of this class for each test but passes in the same
        /// ApiFixture every time, so the program is started once for the whole collection rather
        /// than once per test.
        /// </summary>
        public PlanningJobTests(ApiFixture api)
        {
            _Api = api;
        }

        /// <summary>A casting (gross 12.5, net 10, its metal's density 7.2), its pattern and a core (1.5, two per casting, green sand) with a core box.</summary>
        private sealed class Masters
        {
            /// <summary>
            /// Eight hex characters from a new GUID, added to every seeded name so that rows from
            /// other tests or earlier runs cannot match this test's filters.
            /// </summary>
            public string Tag = ApiFixture.Unique();
            /// <summary>
            /// Ids of the seeded rows are made here rather than by the database, so tests can post
            /// them to routes straight away without reading them back.
            /// </summary>
            public Guid Casting = Guid.NewGuid(), Pattern = Guid.NewGuid(), Core = Guid.NewGuid(), CoreBox = Guid.NewGuid();
            /// <summary>
            /// Builds a name such as "casting &lt;tag&gt;"; tests rebuild the same names to pick
            /// their own rows out of shared lists.
            /// </summary>
            public string Name(string what) => what + " " + Tag;
        }

        /// <summary>
        /// Inserts a metal, a casting, a pattern, a core and a core box that all point at each
        /// other, and returns their ids and tag.
        /// </summary>
        private static Masters NewMasters()
        {
            var m = new Masters();
            // The order of the statements matters: the metal goes in first so that
            // LAST_INSERT_ID() in the casting insert is the metal's auto-increment id. The pattern
            // and the core then refer to the casting, and the core box refers to the core. The
            // pattern has two cavities, and the core weighs 1.5 with two needed per casting. The
            // seeded gross 12.5, net 10 and density 7.2 give the weights the molding tests expect.
            ApiFixture.Sql("INSERT INTO MetalMaster (MetalName, Density, EntityId) VALUES (@Metal, 7.2, 1);" +
                "INSERT INTO CastingMaster (CastingId, CastingCode, CastingName, MetalId, EntityId, GrossWeight, NetWeight, PlantId) VALUES (@Casting, @Tag, @CastingName, LAST_INSERT_ID(), 1, 12.5, 10, 1);" +
                "INSERT INTO PatternMaster (PatternId, PatternCode, CastingId, CavityCount, EntityId, PlantId) VALUES (@Pattern, @PatternCode, @Casting, 2, 1, 1);" +
                "INSERT INTO CoreMaster (CoreId, CoreName, CastingId, PatternId, NoOfCorePerCasting, CoreWeight, SandTypeId, EntityId, PlantId) VALUES (@Core, @CoreName, @Casting, @Pattern, 2, 1.5, 1, 1, 1);" +
                "INSERT INTO CoreBoxMaster (CoreBoxId, CoreBoxName, CoreId, Cavity, ApxWt, EntityId, PlantId) VALUES (@CoreBox, @CoreBoxName, @Core, 2, 1.5, 1, 1)",
                new
                {
                    m.Tag, Metal = m.Name("metal"), Casting = m.Casting.ToString(), CastingName = m.Name("casting"), Pattern = m.Pattern.ToString(),
                    PatternCode = m.Name("pattern"), Core = m.Core.ToString(), CoreName = m.Name("core"), CoreBox = m.CoreBox.ToString(), CoreBoxName = m.Name("core box")
                });
            // All ids are strings in the SQL parameters, while the returned GUIDs are posted as
            // GUIDs in the JSON bodies.
            return m;
        }

        /// <summary>
        /// Every route answers an envelope, and the useful payload sits under "responseModel"; this
        /// cast fails if that payload is not an array.
        /// </summary>
        private static JArray Rows(JObject answer) => (JArray)answer["responseModel"];

        /// <summary>One named table of a data set answer ([{"Table": [...]}, {"Table1": [...]}]).</summary>
        private static JArray Table(JObject answer, string name) => (JArray)Rows(answer).First(t => t[name] != null)[name];

        /// <summary>Saves a molding entry of the pattern (two cavities of the casting, gross 12.5 each) through the molding entry screen's route.</summary>
        private Task<JObject> SaveMolding(Masters m, Guid entryId, bool insert, int moldQty, int rejectedQty, string heatCode, long planId = 0) =>
            _Api.Post("MoldingEntry/InsertOrUpdateMoldingEntry", new
            {
                ISINSERT = insert, MOLDINGENTRYMASTERID = entryId, ENTITYID = 1, PLANTID = 1, USERID = 1, DATE = DateTime.Today, MOLDQTY = moldQty,
                REJECTEDQTY = rejectedQty, SANDTYPEID = 1, HEATCODE = heatCode, PLANMASTERID = planId,
                DTCASTING = new[] { new { PatternId = m.Pattern, CastingId = m.Casting, MultiCastingID = "", Qty = 2, GrossWt = 12.5, MoldingEntryTransID = "", MatchPlateId = "", MoldingFrom = 0, InnerXMLCore = "" } }
            });

        /// <summary>
        /// The filter for the mold production register routes; PlantId is sent as a string here, as
        /// those routes take it.
        /// </summary>
        private object MoldFilter(Masters m) => new { EntityId = 1, PlantId = "1", PatternId = m.Pattern };

        /// <summary>A core production entry of the core box through its create (or update) route; stock lines are what it consumed.</summary>
        private Task<JObject> SaveCores(Masters m, int shots, int okQty, int rejectedQty, object[] stock = null, Guid? masterId = null, string coreName = null) =>
            _Api.Post(masterId == null ? "CoreProduction/CreateCoreProduction" : "CoreProduction/UpdateCoreProduction", new
            {
                CoreProductionMasterId = masterId ?? Guid.Empty, IsInsert = masterId == null, CoreMakerId = 1, CoreBoxId = m.CoreBox, CoreBoxName = m.Name("core box"),
                CastingId = m.Casting, ShotsNumber = shots, SandTypeId = 1, SandTypeName = "Green sand", CoreDate = DateTime.Today,
                StartTime = DateTime.Today.AddHours(8), EndTime = DateTime.Today.AddHours(9), CoreShiftId = 1, EntityId = 1, PlantId = "1", PlantMasterId = 1,
                UserId = 1, CorePlantId = 1,
                CoreDetails = new[]
                {
                    new
                    {
                        // CoreQty is the total made, okQty plus rejectedQty. A rejection reason
                        // document is sent only when something was rejected, so an entry with no
                        // rejections carries a null ReasonXML.
                        CoreName = coreName ?? m.Name("core"), Cavity = 2, CoreQty = okQty + rejectedQty, Weight = 1.5, OkQty = okQty, RejectedQty = rejectedQty,
                        ReasonXML = rejectedQty > 0 ? "<DocumentElement />" : null, CoreMasterId = m.Core, CoreBoxId = m.CoreBox, StockDetails = stock
                    }
                }
            });

        /// <summary>
        /// Lists the core production entries of this test's core, so entries of other tests' cores
        /// never appear in it.
        /// </summary>
        private async Task<JArray> CoreEntries(Masters m) => Rows(await _Api.Post("CoreProduction/GetCoreEntryDetails", new { EntityId = 1, PlantId = "1", CoreId = m.Core }));

        /// <summary>
        /// Reads the first row's AvailableStock for the core; the stock tests compare it with the
        /// sum of the ok quantities still saved.
        /// </summary>
        private async Task<double> CoreStock(Masters m) =>
            (double)Rows(await _Api.Post("CoreProduction/FetchCoreAvailableStock", new { EntityId = 1, PlantId = "1", CoreId = m.Core }))[0]["AvailableStock"];

        /// <summary>
        /// Inserts one mold plan (PlanType 1) for today and two plan lines for the same casting,
        /// pattern and core, and returns the plan's auto-increment id.
        /// </summary>
        private static long Plan(Masters m, string batchNo, int firstQty, int secondQty)
        {
            // The batch number is stored so that FetchProductionBatchno can be checked for it
            // later.
            long planId = ApiFixture.Insert("INSERT INTO PlanningMaster (PlanDate, PlanType, ProductionBatchNo, EntityId, PlantId) VALUES (CURDATE(), 1, @BatchNo, 1, 1)",
                new { BatchNo = batchNo });
            // Each line needs twice its plan quantity in cores (ReqCore), two sleeves and one
            // riser. With quantities 5 and 3 that gives ReqCore 10 and 6, which the report tests
            // read back.
            ApiFixture.Sql("INSERT INTO PlanningTrans (PlanMasterId, PlanDate, CastingId, PatternId, CoreId, PlanQty, ReqCore, SleeveQty, RiserQty) VALUES " +
                "(@Plan, CURDATE(), @Casting, @Pattern, @Core, @First, @First * 2, 2, 1), (@Plan, CURDATE(), @Casting, @Pattern, @Core, @Second, @Second * 2, 2, 1)",
                new { Plan = planId, Casting = m.Casting.ToString(), Pattern = m.Pattern.ToString(), Core = m.Core.ToString(), First = firstQty, Second = secondQty });
            return planId;
        }

        /// <summary>
        /// Covers the whole life of planning reasons: add two, search by tag, check for duplicates,
        /// rename one and delete the other.
        /// </summary>
        [Fact]
        public async Task PlanningReasonsAreAddedSearchedEditedAndDeleted()
        {
            string tag = ApiFixture.Unique();
            // The names are sent with a space on each side, and the search below expects them
            // without those spaces; each insert answers 1.
            foreach (var name in new[] { "Late pattern " + tag, "No sand " + tag })
                Assert.Equal(1, (int)(await _Api.Post("Planning/InsertPlanningReason", new { ENTITYID = 1, REASONNAME = " " + name + " ", USERID = 1 }))["responseModel"]);

            var found = Rows(await _Api.Post("Planning/SearchPlanningReasons", new { ENTITYID = 1, SEARCHTEXT = tag }));
            // The assertion depends on the order the search answers: "Late pattern" before "No
            // sand".
            Assert.Equal(new[] { "Late pattern " + tag, "No sand " + tag }, found.Select(r => r["ReasonName"].ToString()));
            long late = (long)found[0]["PlanningReasonId"], noSand = (long)found[1]["PlanningReasonId"];

            // Checking the name "No sand" while editing the other reason finds the existing row
            // and answers its id, which is a duplicate.
            var duplicate = Rows(await _Api.Post("Planning/CheckDuplicatePlanningReason", new { ENTITYID = 1, PLANNINGREASONID = late, REASONNAME = "No sand " + tag }));
            Assert.Equal(noSand, (long)duplicate.Single()["PlanningReasonId"]);
            // Checking the same name against its own id still answers one row, but with an empty
            // id, so a reason is not a duplicate of itself.
            var itself = Rows(await _Api.Post("Planning/CheckDuplicatePlanningReason", new { ENTITYID = 1, PLANNINGREASONID = noSand, REASONNAME = "No sand " + tag }));
            Assert.Equal("", itself.Single()["PlanningReasonId"].ToString());

            await _Api.Post("Planning/UpdatePlanningReason", new { ENTITYID = 1, PLANNINGREASONID = late, REASONNAME = "Pattern late " + tag, USERID = 1 });
            // The delete answers 1. After the rename and the delete, only the renamed reason is
            // left to match the tag.
            Assert.Equal(1, (int)(await _Api.Post("Planning/DeletePlanningReason", new { PLANNINGREASONID = noSand, USERID = 1 }))["responseModel"]);
            found = Rows(await _Api.Post("Planning/SearchPlanningReasons", new { ENTITYID = 1, SEARCHTEXT = tag }));
            Assert.Equal("Pattern late " + tag, found.Single()["ReasonName"].ToString());
        }

        /// <summary>
        /// Builds a plan of 5 and 3 of one casting and reads it back through every planning report.
        /// </summary>
        [Fact]
        public async Task PlanningReportsAnswerThePlannedQuantitiesWeightsAndNeeds()
        {
            var m = NewMasters();
            string batchNo = "PB-" + m.Tag;
            long planId = Plan(m, batchNo, 5, 3);
            var day = new { ENTITYID = 1, PLANTID = "1", PLANDATE = DateTime.Today };
            var range = new { ENTITYID = 1, PLANTID = "1", FROMDATE = DateTime.Today, TODATE = DateTime.Today, PLAN_TYPE = 1 };

            var sheet = Table(await _Api.Post("Planning/GetMoldSheetDataForDailyMoldPlan", day), "Table").Where(r => r["CastingName"].ToString() == m.Name("casting"));
            // The planned weight is the quantity times the casting's gross weight: 5 × 12.5 = 62.5
            // and 3 × 12.5 = 37.5. They are sorted descending so the order of the route's rows
            // does not matter.
            Assert.Equal(new[] { 62.5, 37.5 }, sheet.Select(r => (double)r["PlannedWeight"]).OrderByDescending(w => w));

            var needs = Rows(await _Api.Post("Planning/GetSleeveAndRiserReqForDailyMoldPlan", day)).Single(r => r["CastingName"].ToString() == m.Name("casting"));
            // The two plan lines are totalled for the casting: a PlanQty of 5 + 3 = 8, sleeves of
            // 8 × 2 = 16 and risers of 8 × 1 = 8.
            Assert.Equal(8, (int)needs["PlanQty"]);
            Assert.Equal(16, (int)needs["SleeveRequired"]);
            Assert.Equal(8, (int)needs["RiserRequired"]);

            var daily = await _Api.Post("Planning/DailyPlanningDetails", range);
            // In the first table the plan appears once with both lines totalled (8); the second
            // table has one row per plan line.
            Assert.Equal(8, (int)Table(daily, "Table").Single(r => (long)r["PlanMasterId"] == planId)["PlanQty"]);
            Assert.Equal(2, Table(daily, "Table1").Count(r => (long)r["PlanMasterId"] == planId));

            var detail = Rows(await _Api.Post("Planning/GetPlanningDetailAsync", new { PLANMASTERID = planId }));
            // ReqCore comes back as inserted (5 × 2 and 3 × 2), in the order the lines were
            // inserted.
            Assert.Equal(new[] { 10, 6 }, detail.Select(r => (int)r["ReqCore"]));
            Assert.Contains(Rows(await _Api.Post("Planning/FetchProductionBatchno", range)), r => r["ProductionBatchNo"].ToString() == batchNo);
        }

        /// <summary>
        /// Checks that a plan counts as used once a molding entry refers to it, and that the
        /// molding shows as the actual quantity against the plan.
        /// </summary>
        [Fact]
        public async Task MoldingAgainstAPlanShowsInTheCoreReportAndMarksThePlanUsed()
        {
            var m = NewMasters();
            long planId = Plan(m, "PB-" + m.Tag, 5, 3);
            // A plan with no molding entry yet answers 0.
            Assert.Equal(0, (int)(await _Api.Post("Planning/CheckPlanningUsed", new { PLANMASTERID = planId }))["responseModel"]);

            // Four molds with one rejected leaves 3 good molds against the plan.
            await SaveMolding(m, Guid.NewGuid(), true, 4, 1, "HC" + m.Tag, planId);

            Assert.Equal(1, (int)(await _Api.Post("Planning/CheckPlanningUsed", new { PLANMASTERID = planId }))["responseModel"]);
            var report = Rows(await _Api.Post("Planning/GetMoldCorePlanningReportDetails", new { ENTITYID = 1, PLANTID = "1", FROMDATE = DateTime.Today, TODATE = DateTime.Today, PLAN_TYPE = 1 }))
                .Where(r => (long)r["PlanMasterId"] == planId).ToList();
            // Both plan lines appear in the report, and both show the same actual quantity of 3,
            // which is 4 molds less 1 rejected.
            Assert.Equal(new[] { 3, 5 }, report.Select(r => (int)r["PlanQty"]).OrderBy(q => q));
            Assert.All(report, r => Assert.Equal(3, (int)r["ActualQty"]));
        }

        /// <summary>
        /// Sends two hand-made rows to the difference check under three plan types and reads which
        /// rows are flagged for quantity and which for date. The first row's quantity is short (5
        /// planned, 4 made); the second row's actual date is a day later than planned.
        /// </summary>
        [Fact]
        public async Task PlanDifferencesFlagQuantitiesAndOnlyCorePlansCompareRequiredCores()
        {
            var rows = new[]
            {
                new { PlanDate = "01-12-2026", ActualDate = "01-12-2026", PlanQty = 5, ActualQty = 4, ReqCore = 4 },
                new { PlanDate = "01-12-2026", ActualDate = "02-12-2026", PlanQty = 5, ActualQty = 5, ReqCore = 5 }
            };
            var molds = Rows(await _Api.Post("Planning/CheckPlanningDifferences", new { PLAN_TYPE = 1, DTPLANNINGDETAILS = rows }));
            var cores = Rows(await _Api.Post("Planning/CheckPlanningDifferences", new { PLAN_TYPE = 2, DTPLANNINGDETAILS = rows }));
            var dated = Rows(await _Api.Post("Planning/CheckPlanningDifferences", new { PLAN_TYPE = 3, DTPLANNINGDETAILS = rows }));

            // Under mold plans (type 1) only the short quantity on the first row is flagged, and
            // the date difference on the second row is not.
            Assert.Equal(new[] { "1", "0" }, molds.Select(r => r["NotMatchedQty"].ToString()));
            Assert.Equal(new[] { "0", "0" }, molds.Select(r => r["NotMatchedDate"].ToString()));
            // Under core plans (type 2) neither row is flagged, because ReqCore is what is
            // compared with ActualQty (4 = 4 and 5 = 5), not PlanQty.
            Assert.Equal(new[] { "0", "0" }, cores.Select(r => r["NotMatchedQty"].ToString()));
            // Under type 3 only the second row is flagged, for its later date.
            Assert.Equal(new[] { "0", "1" }, dated.Select(r => r["NotMatchedDate"].ToString()));
        }

        /// <summary>
        /// Seeds a two-step route card for the casting, then saves a schedule, edits it and reads
        /// it back each time.
        /// </summary>
        [Fact]
        public async Task SchedulePlanningSavesEditsAndReadsTheRouteCardSteps()
        {
            var m = NewMasters();
            Guid fettling = Guid.NewGuid(), grinding = Guid.NewGuid();
            // The route card rows are inserted out of sequence (grinding, sequence 2, before
            // fettling, sequence 1). The first fetch expects fettling first, so the route answers
            // steps by Sequence and not by insertion order.
            ApiFixture.Sql("INSERT INTO ProcessMaster (ProcessId, ProcessName, EntityId) VALUES (@F, @FName, 1), (@G, @GName, 1);" +
                "INSERT INTO CastingRouteCard (CastingId, ProcessId, Sequence, EntityId) VALUES (@Casting, @G, 2, 1), (@Casting, @F, 1, 1)",
                new { F = fettling.ToString(), FName = m.Name("fettling"), G = grinding.ToString(), GName = m.Name("grinding"), Casting = m.Casting.ToString() });
            var ask = new { CastingId = m.Casting, EntityId = 1 };

            var card = Rows(await _Api.Post("SchedulePlan/FetchCastingRouteCardDetails", ask));
            Assert.Equal(new[] { m.Name("fettling"), m.Name("grinding") }, card.Select(s => s["rProcessName"].ToString()));
            // Before any schedule is saved, each step answers a schedule master id of 0.
            Assert.All(card, s => Assert.Equal(0, (long)s["castingSchedulingMstId"]));

            var saved = await _Api.Post("SchedulePlan/InsertCastingSchedulingConfig", new
            {
                CastingId = m.Casting, BatchQty = 40, EntityId = 1, LoggedInUserId = 1,
                DtCastingSchedulings = new[] { new { RProcessId = fettling, BatchQty = 40, SrNo = 1, ProcessTimeDays = 1, ProcessTimeHours = 4 }, new { RProcessId = grinding, BatchQty = 20, SrNo = 2, ProcessTimeDays = 0, ProcessTimeHours = 6 } }
            });
            // Each step keeps its own batch quantity (40 for fettling, 20 for grinding), separate
            // from the schedule's overall 40.
            Assert.Equal("Data saved successfully", saved["message"].ToString());
            var steps = Rows(await _Api.Post("SchedulePlan/FetchCastingRouteCardDetails", ask));
            Assert.Equal(new long[] { 40, 20 }, steps.Select(s => (long)s["batchQty"]));
            // The saved schedule's id is read from the first step; it is passed in the next save
            // so that the save edits this schedule.
            long scheduleId = (long)steps[0]["castingSchedulingMstId"];
            Assert.NotEqual(0, scheduleId);

            // Saving with an existing master id replaces the steps; only the single grinding step
            // is sent, and afterwards it is the only step answered.
            await _Api.Post("SchedulePlan/InsertCastingSchedulingConfig", new
            {
                CastingSchedulingMstId = scheduleId, CastingId = m.Casting, BatchQty = 30, EntityId = 1, LoggedInUserId = 1,
                DtCastingSchedulings = new[] { new { RProcessId = grinding, BatchQty = 30, SrNo = 1, ProcessTimeDays = 2, ProcessTimeHours = 0 } }
            });
            var edited = Rows(await _Api.Post("SchedulePlan/FetchCastingRouteCardDetails", ask)).Single();
            Assert.Equal(m.Name("grinding"), edited["rProcessName"].ToString());
            Assert.Equal(2, (long)edited["processTimeDays"]);

            // A casting with no route card answers an empty list, not an error.
            Assert.Empty(Rows(await _Api.Post("SchedulePlan/FetchCastingRouteCardDetails", new { CastingId = Guid.NewGuid(), EntityId = 1 })));
        }

        /// <summary>
        /// Saves two molding entries, reads them by date and by id, edits one and records its heat
        /// code history.
        /// </summary>
        [Fact]
        public async Task MoldingEntryStoresItsHeatCodeWithItsPatternRows()
        {
            var m = NewMasters();
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            // Each save answers 1. The first entry is 4 molds with 1 rejected; the second is 6
            // molds with none rejected.
            Assert.Equal(1, (int)(await SaveMolding(m, first, true, 4, 1, "HC" + m.Tag + "A"))["responseModel"]);
            Assert.Equal(1, (int)(await SaveMolding(m, second, true, 6, 0, "HC" + m.Tag + "B"))["responseModel"]);

            var day = Rows(await _Api.Post("MoldingEntry/FetchMoldingEntryDetailsByDate", new { ENTITYID = 1, PLANTID = 1, DATE = DateTime.Today }))
                .Where(e => e["PatternCodes"].ToString() == m.Name("pattern")).OrderBy(e => (int)e["MoldQty"]).ToList();
            // The ok quantity is MoldQty less RejectedQty: 4 − 1 = 3 and 6 − 0 = 6.
            Assert.Equal(new[] { 3, 6 }, day.Select(e => (int)e["OkQty"]));

            var details = await _Api.Post("MoldingEntry/FetchMoldingEntryDetails", new { MOLDINGENTRYMASTERID = first });
            // The bunch weight is molds × cavities × gross weight: 4 × 2 × 12.5 = 100, with the
            // rejected mold still counted.
            Assert.Equal(100.0, (double)Table(details, "Table")[0]["BunchWeight"]);
            Assert.Equal("HC" + m.Tag + "A", Table(details, "Table1").Single()["HeatCode"].ToString());

            // An update (insert false) of the first entry with a new heat code answers 1, and the
            // history below then holds only that new code.
            Assert.Equal(1, (int)(await SaveMolding(m, first, false, 5, 1, "HC" + m.Tag + "C"))["responseModel"]);
            var history = Rows(await _Api.Post("MoldingEntry/FetchMoldingHeatCodeHistoryEdit", new { MOLDINGENTRYMASTERID = first })).Single();
            Assert.Equal("HC" + m.Tag + "C", history["HeatCode"].ToString());
            // An update of an id that was never saved answers 0.
            Assert.Equal(0, (int)(await SaveMolding(m, Guid.NewGuid(), false, 5, 1, "HC" + m.Tag + "D"))["responseModel"]);
        }

        /// <summary>
        /// Works the molding entry grid: ADD fills the casting table for the pattern, then UPDATE
        /// changes the quantity in that table for the molding and the assembly screens.
        /// </summary>
        [Fact]
        public async Task MoldingEntryGridAddsThePatternsCastingAndUpdatesItsRow()
        {
            var m = NewMasters();
            // The CASTING table that ADD answers is passed back as DTCASTING in the following
            // calls, and CASTINGGROWFOREDIT 0 picks its first row.
            var added = Table(await _Api.Post("MoldingEntry/AddUpdateMolding", new { ENTITYID = 1, PLANTID = 1, BTNADD = "ADD", PATTERNID = m.Pattern, PATTERNCODE = m.Name("pattern"), CASTINGID = m.Casting, QTY = 2 }), "CASTING");
            Assert.Equal(m.Casting.ToString(), added.Single()["CastingId"].ToString());

            var molding = await _Api.Post("MoldingEntry/AddUpdateMolding", new { ENTITYID = 1, PLANTID = 1, BTNADD = "UPDATE", PATTERNID = m.Pattern, CASTINGID = m.Casting, QTY = 3, CASTINGGROWFOREDIT = 0, DTCASTING = added });
            Assert.Equal(3, (int)Table(molding, "CASTING").Single()["Qty"]);
            var assembly = await _Api.Post("MoldingEntry/AddUpdateAssembly", new { ENTITYID = 1, PLANTID = 1, BTNADD = "UPDATE", ASSEMLEDPATTERNID = m.Pattern, ASSEMBLEDQTY = 5, CASTINGGROWFOREDIT = 0, DTCASTING = added, DTCORE = new object[0] });
            Assert.Equal(5, (int)Table(assembly, "CASTING").Single()["Qty"]);
        }

        /// <summary>
        /// Saves one entry with a heat code, then checks that code against all entries and against
        /// the entry itself.
        /// </summary>
        [Fact]
        public async Task MoldingEntryHeatCodeCheckCountsItOnlyOnOtherEntries()
        {
            var m = NewMasters();
            Guid entry = Guid.NewGuid();
            await SaveMolding(m, entry, true, 2, 0, "HC" + m.Tag);

            var other = Rows(await _Api.Post("MoldingEntry/FetchMaxAndDuplicateHeatCodeAsync", new { ENTITYID = 1, HEATCODE = "HC" + m.Tag })).Single();
            // Passing the entry's own id leaves that entry out of the count, so re-saving an entry
            // does not report its own heat code as a duplicate.
            var own = Rows(await _Api.Post("MoldingEntry/FetchMaxAndDuplicateHeatCodeAsync", new { ENTITYID = 1, HEATCODE = "HC" + m.Tag, MOLDINGENTRYMASTERID = entry })).Single();
            Assert.Equal(1, (int)other["DuplicateCount"]);
            Assert.Equal(0, (int)own["DuplicateCount"]);
        }

        /// <summary>
        /// Reads the weights behind the sand calculation, then runs the calculation for three
        /// molds.
        /// </summary>
        [Fact]
        public async Task MoldingEntrySandWeightComesFromTheCastingsAndTheirCores()
        {
            var m = NewMasters();
            // Only the pattern is given; the casting is left empty, and both the casting and its
            // core are found through the pattern.
            var weights = await _Api.Post("MoldingEntry/FetchWeightDensity", new { DTPATTERNID = new[] { new { PatternId = m.Pattern, CastingId = "", Qty = 2 } } });
            var casting = Table(weights, "Table").Single();
            var core = Table(weights, "Table1").Single();
            Assert.Equal(12.5, (double)casting["GrossWeight"]);
            // The casting's density is its metal's 7.2 from NewMasters.
            Assert.Equal(7.2, (double)casting["Density"]);
            Assert.Equal(1.5, (double)core["GrossWeight"]);
            // The core quantity is cavities × cores per casting: 2 × 2 = 4, at 1.5 each.
            Assert.Equal(4, (int)core["Qty"]);
            Assert.Equal(1.6, (double)core["Density"]);

            var sand = await _Api.Post("MoldingEntry/CalculateSandweight", new
            {
                ENTITYID = 1, PLANTID = 1, MOLDQTY = 3, LBLSANDDENSITY = "1.6", BTNSAVE = "SAVE",
                DTCASTING = new[] { new { PatternId = m.Pattern, CastingId = m.Casting, MultiCastingID = m.Casting, Qty = 2 } },
                DTMOLDCONSUMPTION = new[] { new { Qty = 50, Exclude = false, PerCavity = false, PerMold = false, Mapping = false, NewOrReturn = true, Stock = 1000 } }
            });
            var keys = Table(sand, "KEYVALUE");
            // The total net weight is molds × cavities × net weight: 3 × 2 × 10 = 60, answered as
            // text in a KEY/VALUE table.
            Assert.Equal("60", keys.First(k => k["KEY"].ToString() == "TOTALNETWT")["VALUE"].ToString());
            // The sand weight is answered as text with three decimals.
            Assert.Equal("30.000", keys.First(k => k["KEY"].ToString() == "TXTSANDWEIGHT")["VALUE"].ToString());
        }

        /// <summary>
        /// Makes two entries, edits the second, then reads the register, the mold total, the
        /// inspection report and the edit log.
        /// </summary>
        [Fact]
        public async Task MoldProductionRegisterListsTheEntriesWithTheirQuantitiesReportAndEditLog()
        {
            var m = NewMasters();
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            await SaveMolding(m, first, true, 4, 1, "HC" + m.Tag + "A");
            await SaveMolding(m, second, true, 6, 0, "HC" + m.Tag + "B");
            // The second entry is edited to 7 molds with 2 rejected, so the figures below use 7
            // and not 6.
            await SaveMolding(m, second, false, 7, 2, "HC" + m.Tag + "B");

            var register = Rows(await _Api.Post("MoldProduction/FetchMoldingEntryDetailsForRegister", MoldFilter(m)));
            Assert.Equal(new[] { "HC" + m.Tag + "A", "HC" + m.Tag + "B" }, register.Select(r => r["HeatCode"].ToString()).OrderBy(h => h));
            // Each register row shows the pattern's two cavities.
            Assert.All(register, r => Assert.Equal(2, (int)r["Cavity"]));
            // The total mold quantity is 4 + 7 = 11, counting the edited MoldQty and including the
            // rejected molds.
            Assert.Equal(11, (int)(await _Api.Post("MoldProduction/FetchMoldQty", MoldFilter(m)))["responseModel"]);

            var report = await _Api.Post("MoldProduction/FetchInspectionEntryReport", new { MoldingEntryId = second });
            // The inspection report's ok quantity is the edited 7 − 2 = 5.
            Assert.Equal(5, (int)Table(report, "Table")[0]["OkQty"]);
            Assert.Equal(m.Name("casting"), Table(report, "Table1").Single()["CastingName"].ToString());

            var log = Rows(await _Api.Post("MoldProduction/FetcheditlogMoldingEntry", new { MoldingEntryId = second }));
            // The log keeps one row per action, in order, with the MoldQty at that time: the
            // insert with 6, then the update with 7.
            Assert.Equal(new[] { "Insert:6", "Update:7" }, log.Select(l => l["Action"] + ":" + l["MoldQty"]));
        }

        /// <summary>
        /// Saves two entries, deletes one, and checks the stock, the register and the log.
        /// </summary>
        [Fact]
        public async Task DeletingAMoldingEntryTakesItsMoldsBackOutOfStock()
        {
            var m = NewMasters();
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            await SaveMolding(m, first, true, 4, 1, "HC" + m.Tag + "A");
            await SaveMolding(m, second, true, 6, 0, "HC" + m.Tag + "B");
            var stock = new { ENTITYID = 1, PLANTID = 1, PATTERNID = m.Pattern };
            // The available stock is the ok molds of both entries: (4 − 1) + (6 − 0) = 9.
            Assert.Equal(9.0, (double)Rows(await _Api.Post("MoldingEntry/FetchAvailableStock", stock)).Single()["AvailStock"]);

            Assert.Equal(1, (int)(await _Api.Post("MoldProduction/DeleteMoldingEntryDetails", new { MoldingEntryId = second, UserId = 1 }))["responseModel"]);
            // Deleting the same entry again answers 0, so a second delete changes nothing.
            Assert.Equal(0, (int)(await _Api.Post("MoldProduction/DeleteMoldingEntryDetails", new { MoldingEntryId = second, UserId = 1 }))["responseModel"]);

            // Only the first entry's 3 ok molds are left in stock.
            Assert.Equal(3.0, (double)Rows(await _Api.Post("MoldingEntry/FetchAvailableStock", stock)).Single()["AvailStock"]);
            Assert.Equal(first.ToString(), Rows(await _Api.Post("MoldProduction/FetchMoldingEntryDetailsForRegister", MoldFilter(m))).Single()["MoldingEntryId"].ToString());
            // The deleted entry's log ends with a Delete row.
            Assert.Equal("Delete", Rows(await _Api.Post("MoldProduction/FetcheditlogMoldingEntry", new { MoldingEntryId = second })).Last()["Action"].ToString());
        }

        /// <summary>
        /// Saves one entry, records assembly on two cavities under its heat code, then reads the
        /// totals and deletes one cavity's row.
        /// </summary>
        [Fact]
        public async Task MoldingRejectionRegisterTotalsTheAssemblyOfEachHeatCode()
        {
            var m = NewMasters();
            Guid entry = Guid.NewGuid();
            string heatCode = "HC" + m.Tag;
            await SaveMolding(m, entry, true, 6, 1, heatCode);
            foreach (var cavity in new[] { new { Cavity = 1, AssembledQty = 3, RejectedQty = 1 }, new { Cavity = 2, AssembledQty = 2, RejectedQty = 0 } })
                await _Api.Post("MoldingRejection/InsertAssemblyDetail", new { EntityId = 1, PlantId = "1", MoldingEntryId = entry, HeatCode = heatCode, cavity.Cavity, cavity.AssembledQty, cavity.RejectedQty, UserId = 1 });
            var filter = new { EntityId = 1, PlantId = "1", PatternId = m.Pattern };

            var assembly = Rows(await _Api.Post("MoldingRejection/GetAssemblyDetail", filter)).Single();
            Assert.Equal(heatCode, assembly["HeatCode"].ToString());
            // The assembly totals add up the cavity rows per heat code: 3 + 2 = 5 assembled and 1
            // + 0 = 1 rejected.
            Assert.Equal(5, (int)assembly["AssembledQty"]);
            Assert.Equal(1, (int)assembly["RejectedQty"]);
            var byHeat = Rows(await _Api.Post("MoldingRejection/GetHeatCodeRejectionDetails", new { MoldingEntryId = entry, HeatCode = heatCode })).Single();
            Assert.Equal(1, (int)byHeat["RejectedQty"]);
            Assert.Equal(1, (int)Rows(await _Api.Post("MoldingRejection/GetMoldingRejectionDetails", filter)).Single()["RejectedQty"]);

            var cavities = Rows(await _Api.Post("MoldingRejection/GetCavityDetails", filter));
            // The total count is 2, one per cavity row recorded.
            Assert.Equal(2, (int)(await _Api.Post("MoldingRejection/GetTotalCavityDetails", filter))["responseModel"]);
            await _Api.Post("MoldingRejection/DeleteCavityDetails", new { AssemblyId = (long)cavities.Single(c => (int)c["Cavity"] == 2)["AssemblyId"], UserId = 1 });
            // After cavity 2's row is deleted, only cavity 1's 3 assembled are left.
            Assert.Equal(3, (int)Rows(await _Api.Post("MoldingRejection/GetAssemblyDetail", filter)).Single()["AssembledQty"]);
        }

        /// <summary>
        /// Seeds two mold transfers and their inwards, then reads the transfer and inward
        /// registers, slips and reports.
        /// </summary>
        [Fact]
        public async Task InterplantMoldRegistersShowTransfersWithWhatWasReceived()
        {
            var m = NewMasters();
            var rows = new { Pattern = m.Pattern.ToString(), Casting = m.Casting.ToString(), First = "MT1-" + m.Tag, Second = "MT2-" + m.Tag, Inward = "MI-" + m.Tag };
            // One inward is made for each transfer of the pattern, receiving two fewer than sent
            // (10 → 8, 6 → 4). Its number is the inward prefix joined to the transfer's challan
            // number.
            ApiFixture.Sql("INSERT INTO MoldTransfer (ChallanNo, TransferDate, FromPlantId, ToPlantId, PatternId, CastingId, SandTypeId, Qty, EntityId) VALUES " +
                "(@First, CURDATE(), 1, 1, @Pattern, @Casting, 1, 10, 1), (@Second, CURDATE(), 1, 1, @Pattern, @Casting, 1, 6, 1);" +
                "INSERT INTO MoldInward (InwardNo, InwardDate, TransferId, PlantId, PatternId, CastingId, SandTypeId, Qty, EntityId) " +
                "SELECT CONCAT(@Inward, '-', t.ChallanNo), CURDATE(), t.TransferId, 1, t.PatternId, t.CastingId, 1, t.Qty - 2, 1 FROM MoldTransfer t WHERE t.PatternId = @Pattern", rows);
            var filter = new { EntityID = 1, PlantIdString = "1", PatternId = m.Pattern };

            var transfers = Rows(await _Api.Post("InterplantMoldInwardRegister/GetMoldTransferGrid", filter));
            // Each transfer row shows what was sent and what its inward received, as
            // challan:sent:received.
            Assert.Equal(new[] { "MT1-" + m.Tag + ":10:8", "MT2-" + m.Tag + ":6:4" }, transfers.Select(t => t["ChallanNo"] + ":" + t["Qty"] + ":" + t["ReceivedQty"]).OrderBy(t => t));
            var report = Rows(await _Api.Post("InterplantMoldInwardRegister/GetMoldTransferReport", filter)).Single();
            // The report totals both transfers: 10 + 6 = 16 sent and 8 + 4 = 12 received.
            Assert.Equal(16, (int)report["TransferQty"]);
            Assert.Equal(12, (int)report["ReceivedQty"]);
            var slip = Rows(await _Api.Post("InterplantMoldInwardRegister/GetMoldTransferSlip", new { TransferId = (long)transfers.First()["TransferId"] })).Single();
            Assert.Equal(m.Name("pattern"), slip["PatternCode"].ToString());

            // The inward number of the second transfer picks out just its inward, which received
            // 4.
            var inwards = Rows(await _Api.Post("InterplantMoldInwardRegister/GetMoldInwardGrid", new { EntityID = 1, PlantIdString = "1", PatternId = m.Pattern, InwardNo = "MI-" + m.Tag + "-MT2-" + m.Tag }));
            Assert.Equal(4, (int)inwards.Single()["Qty"]);
            var grn = Rows(await _Api.Post("InterplantMoldInwardRegister/GetMoldInwardGRNSlip", new { InwardId = (long)inwards.Single()["InwardId"] })).Single();
            Assert.Equal("6:4", grn["TransferQty"] + ":" + grn["InwardQty"]);
            Assert.Equal(12, (int)Rows(await _Api.Post("InterplantMoldInwardRegister/GetMoldInwardReport", filter)).Single()["InwardQty"]);
        }

        /// <summary>
        /// Adds a second core box for the core and reads the core register for both boxes.
        /// </summary>
        [Fact]
        public async Task CoreRegisterListsTheCoresWithTheirBoxes()
        {
            var m = NewMasters();
            ApiFixture.Sql("INSERT INTO CoreBoxMaster (CoreBoxId, CoreBoxName, CoreId, Cavity, ApxWt, EntityId, PlantId) VALUES (@Box, @Name, @Core, 4, 0.8, 1, 1)",
                new { Box = Guid.NewGuid().ToString(), Name = m.Name("second box"), Core = m.Core.ToString() });
            var filter = new { EntityId = 1, PlantId = "1", CoreName = m.Name("core") };

            var cores = Rows(await _Api.Post("CoreRegister/GetCoreDetails", filter));
            // One row per core box, with each box's own cavity count; the assertion depends on the
            // order the route answers the rows.
            Assert.Equal(new[] { m.Name("core box") + ":2", m.Name("second box") + ":4" }, cores.Select(c => c["CoreBoxName"] + ":" + c["Cavity"]));
            Assert.All(cores, c => Assert.Equal(m.Name("pattern"), c["PatternCode"].ToString()));
            Assert.Equal(2, (int)(await _Api.Post("CoreRegister/GetTotalCoreDetails", filter))["responseModel"]);
            // Filtering by box name as well leaves one row.
            Assert.Single(Rows(await _Api.Post("CoreRegister/GetCoreDetails", new { EntityId = 1, PlantId = "1", CoreName = m.Name("core"), CoreBoxName = m.Name("second box") })));
            Assert.Equal(2, Rows(await _Api.Post("CoreRegister/GetCoreBoxName", new { EntityId = 1, CoreId = m.Core })).Count);
            Assert.Contains(Rows(await _Api.Post("CoreRegister/GetCoreName", new { EntityId = 1, PlantId = "1" })), c => c["CoreName"].ToString() == m.Name("core"));
        }

        /// <summary>
        /// Makes, edits and refuses core production entries, and follows the available core stock
        /// through each step.
        /// </summary>
        [Fact]
        public async Task CoreProductionRegisterKeepsTheCoresMadeInStock()
        {
            var m = NewMasters();
            // A created entry answers "1" in responseModel.Data. The first entry has 9 ok and 1
            // rejected; the second has 8 ok.
            Assert.Equal("1", (await SaveCores(m, 5, 9, 1))["responseModel"]["Data"].ToString());
            Assert.Equal("1", (await SaveCores(m, 4, 8, 0))["responseModel"]["Data"].ToString());

            var entries = await CoreEntries(m);
            Assert.Equal(new[] { 8, 9 }, entries.Select(e => (int)e["QtyOk"]).OrderBy(q => q));
            Assert.Equal(2, (int)(await _Api.Post("CoreProduction/GetTotalRecords", new { EntityId = 1, PlantId = "1", CoreId = m.Core }))["responseModel"]);
            // The stock is the sum of the ok quantities, 9 + 8 = 17; rejected cores are not
            // counted.
            Assert.Equal(17.0, await CoreStock(m));

            // The 8-core entry's id is read from the list, because the create route answers only a
            // success flag.
            Guid eight = Guid.Parse(entries.Single(e => (int)e["QtyOk"] == 8)["CoreProductionMasterId"].ToString());
            await SaveCores(m, 4, 6, 0, masterId: eight);
            // Editing that entry from 8 to 6 ok changes the stock by the difference: 9 + 6 = 15.
            Assert.Equal(15.0, await CoreStock(m));
            Assert.Equal(6, (int)Rows(await _Api.Post("CoreProduction/FetchCoreEntryDetails", new { CoreProductionMasterId = eight })).Single()["QtyOk"]);
            // A name with an angle bracket is sent as text, not as markup.
            Assert.Equal("1", (await SaveCores(m, 2, 3, 0, coreName: "Core < 2 kg"))["responseModel"]["Data"].ToString());
            // A new entry of 3 ok raises the stock to 15 + 3 = 18.
            Assert.Equal(18.0, await CoreStock(m));

            // Zero shots is refused with a validation message under ErrorDetails, and no entry is
            // added, so three entries remain.
            var refused = await SaveCores(m, 0, 3, 0);
            Assert.Equal("No. of Shots should be greater than zero", refused["responseModel"]["ErrorDetails"].Single()["Message"].ToString());
            Assert.Equal(3, (await CoreEntries(m)).Count);
        }

        /// <summary>
        /// Makes two core entries, deletes the 9-core one twice, and checks the stock and the
        /// entries left.
        /// </summary>
        [Fact]
        public async Task DeletingACoreProductionEntryTakesItsCoresBackOutOfStock()
        {
            var m = NewMasters();
            await SaveCores(m, 5, 9, 1);
            await SaveCores(m, 4, 8, 0);
            Guid nine = Guid.Parse((await CoreEntries(m)).Single(e => (int)e["QtyOk"] == 9)["CoreProductionMasterId"].ToString());

            Assert.Equal(1, (int)(await _Api.Post("CoreProduction/DeleteCoreProductionDetails", new { CoreProductionMasterId = nine, UserId = 1 }))["responseModel"]);
            // The second delete answers 0, as the entry is already gone.
            Assert.Equal(0, (int)(await _Api.Post("CoreProduction/DeleteCoreProductionDetails", new { CoreProductionMasterId = nine, UserId = 1 }))["responseModel"]);

            // Only the other entry's 8 ok cores are left in stock.
            Assert.Equal(8.0, await CoreStock(m));
            Assert.Equal(8, (int)(await CoreEntries(m)).Single()["QtyOk"]);
        }

        /// <summary>
        /// Makes three core entries, two of them with rejections, and reads the rejection register.
        /// </summary>
        [Fact]
        public async Task CoreRejectionRegisterListsTheRejectedCoreLines()
        {
            var m = NewMasters();
            await SaveCores(m, 5, 9, 1);
            await SaveCores(m, 6, 8, 4);
            await SaveCores(m, 4, 8, 0);
            var filter = new { EntityId = 1, PlantId = "1", CoreId = m.Core };

            var rejected = Rows(await _Api.Post("CoreRejection/GetCoreRejectionDetails", filter));
            // Only lines with a rejection are listed (1 and 4); the third entry, with none
            // rejected, is left out.
            Assert.Equal(new[] { 1, 4 }, rejected.Select(r => (int)r["RejectedQuantity"]).OrderBy(q => q));
            Assert.All(rejected, r => Assert.Equal(m.Name("core box"), r["CoreBoxName"].ToString()));
            Assert.Equal(2, (int)(await _Api.Post("CoreRejection/GetTotalRecords", filter))["responseModel"]);
        }

        /// <summary>
        /// Seeds two purchase items, consumes one in each of two core entries, and reads the
        /// consumption register by pattern.
        /// </summary>
        [Fact]
        public async Task CoreMaterialConsumptionRegisterListsWhatTheCoresConsumed()
        {
            var m = NewMasters();
            Guid resin = Guid.NewGuid(), silica = Guid.NewGuid();
            // Both items share the tag as their item code, so each is told apart by its id and
            // name.
            ApiFixture.Sql("INSERT INTO PurchaseItemMaster (PurchaseItemID, EntityId, ItemCode, ItemName) VALUES (@Resin, 1, @Tag, @ResinName), (@Silica, 1, @Tag, @SilicaName)",
                new { Resin = resin.ToString(), Silica = silica.ToString(), m.Tag, ResinName = m.Name("resin"), SilicaName = m.Name("silica") });
            await SaveCores(m, 5, 9, 0, new object[] { new { ItemName = m.Name("resin"), PurchaseItemID = resin, ConsumedQty = 2.5, Consumption = 2.5, NewOrReturn = true } });
            await SaveCores(m, 4, 8, 0, new object[] { new { ItemName = m.Name("silica"), PurchaseItemID = silica, ConsumedQty = 12, Consumption = 12, NewOrReturn = true } });

            var used = Rows(await _Api.Post("CoreMaterialConsumption/GetCoreConsumptionData", new { EntityId = 1, PlantId = "1", PatternId = m.Pattern }));
            // Quantities are formatted with one decimal so that 12 reads as "12.0" whatever the
            // JSON number type; the rows are sorted by name.
            Assert.Equal(new[] { m.Name("resin") + ":2.5", m.Name("silica") + ":12.0" }, used.Select(u => u["ItemName"] + ":" + ((double)u["ConsumedQty"]).ToString("0.0")).OrderBy(u => u));
            Assert.All(used, u => Assert.Equal(m.Name("core"), u["CoreName"].ToString()));
            var silicaOnly = new { EntityId = 1, PlantId = "1", PatternId = m.Pattern, PurchaseItemId = silica };
            // Filtering on the silica item leaves one consumption record.
            Assert.Equal(1, (int)(await _Api.Post("CoreMaterialConsumption/GetTotalRecords", silicaOnly))["responseModel"]);
            Assert.Contains(Rows(await _Api.Post("CoreMaterialConsumption/GethPatternCode", new { EntityId = 1, PlantId = "1" })), p => p["PatternCode"].ToString() == m.Name("pattern"));
        }

        /// <summary>Two transfers of the core from plant 1 (10 and 6), each received at plant 1 less two.</summary>
        private static void CoreTransfers(Masters m) =>
            ApiFixture.Sql("INSERT INTO CoreTransfer (ChallanNo, TransferDate, FromPlantId, ToPlantId, CoreId, Qty, VehicleNo, EntityId) VALUES " +
                "(@First, CURDATE(), 1, 1, @Core, 10, 'GJ-1', 1), (@Second, CURDATE(), 1, 1, @Core, 6, 'GJ-2', 1);" +
                "INSERT INTO CoreInward (InwardNo, InwardDate, TransferId, PlantId, CoreId, Qty, EntityId) " +
                "SELECT CONCAT('CI-', t.ChallanNo), CURDATE(), t.TransferId, 1, t.CoreId, t.Qty - 2, 1 FROM CoreTransfer t WHERE t.CoreId = @Core",
                new { First = "CT1-" + m.Tag, Second = "CT2-" + m.Tag, Core = m.Core.ToString() });

        /// <summary>
        /// Reads the core inward register over the two seeded transfers and their inwards.
        /// </summary>
        [Fact]
        public async Task InterplantCoreInwardRegisterListsTheInwardsAgainstTheirTransfers()
        {
            var m = NewMasters();
            CoreTransfers(m);
            var filter = new { EntityId = 1, PlantId = "1", CoreId = m.Core };

            var inwards = Rows(await _Api.Post("InterplantCoreInwardRegister/GetCoreInwardGrid", filter));
            // Each inward received two fewer than its transfer sent: 10 → 8 and 6 → 4.
            Assert.Equal(new[] { "CT1-" + m.Tag + ":8", "CT2-" + m.Tag + ":4" }, inwards.Select(i => i["ChallanNo"] + ":" + i["Qty"]).OrderBy(i => i));
            // The inward number "CI-" plus the challan number picks out the second transfer's
            // inward alone.
            var one = Rows(await _Api.Post("InterplantCoreInwardRegister/GetCoreInwardGrid", new { EntityId = 1, PlantId = "1", CoreId = m.Core, InwardNo = "CI-CT2-" + m.Tag })).Single();
            var grn = Rows(await _Api.Post("InterplantCoreInwardRegister/GetCoreInwardGRNSlip", new { InwardId = (long)one["InwardId"] })).Single();
            Assert.Equal("6:4", grn["TransferQty"] + ":" + grn["InwardQty"]);
            var report = Rows(await _Api.Post("InterplantCoreInwardRegister/GetCoreInwardReport", filter)).Single();
            // The report counts the two inwards and totals their quantity: 8 + 4 = 12.
            Assert.Equal("2:12", report["Inwards"] + ":" + report["InwardQty"]);
            Assert.Contains(Rows(await _Api.Post("InterplantCoreInwardRegister/GetCoreInwwardInwardNo", new { EntityId = 1, PlantId = "1" })), i => i["InwardNo"].ToString() == "CI-CT1-" + m.Tag);
        }

        /// <summary>
        /// Reads the core transfer register over the same seeded transfers and inwards.
        /// </summary>
        [Fact]
        public async Task InterplantCoreTransferRegisterShowsWhatEachTransferDelivered()
        {
            var m = NewMasters();
            CoreTransfers(m);
            var filter = new { EntityId = 1, PlantId = "1", CoreId = m.Core };

            var transfers = Rows(await _Api.Post("InterplantCoreTransferRegister/GetCoreTransferGrid", filter));
            // Each transfer row shows what was sent and what its inward received, as
            // challan:sent:received.
            Assert.Equal(new[] { "CT1-" + m.Tag + ":10:8", "CT2-" + m.Tag + ":6:4" }, transfers.Select(t => t["ChallanNo"] + ":" + t["Qty"] + ":" + t["ReceivedQty"]).OrderBy(t => t));
            // The 6-core transfer is the second one, carried by vehicle GJ-2.
            var slip = Rows(await _Api.Post("InterplantCoreTransferRegister/GetCoreTransferSlip", new { TransferId = (long)transfers.Single(t => (int)t["Qty"] == 6)["TransferId"] })).Single();
            Assert.Equal(m.Name("core") + ":GJ-2", slip["CoreName"] + ":" + slip["VehicleNo"]);
            var report = Rows(await _Api.Post("InterplantCoreTransferRegister/GetCoreTransferReport", filter)).Single();
            // The report totals 10 + 6 = 16 sent and 8 + 4 = 12 received.
            Assert.Equal("16:12", report["TransferQty"] + ":" + report["ReceivedQty"]);
            // Filtering by the first challan number leaves only that transfer.
            Assert.Single(Rows(await _Api.Post("InterplantCoreTransferRegister/GetCoreTransferGrid", new { EntityId = 1, PlantId = "1", CoreId = m.Core, ChallanNo = "CT1-" + m.Tag })));
        }
    }
}

/*
 * Integration tests that drive the production-side HTTP routes through the shared ApiFixture and
 * check the JSON each route answers. Each test builds its own metal, castings, reasons and
 * batches, some through direct SQL inserts and some through routes. It then posts to the route
 * under test and checks quantities that follow by arithmetic from those inputs. Every code and
 * name carries the suffix from Unique(), and the routes are filtered on that casting, code or
 * batch, so rows left in the same database by other tests do not enter the counts and sums. Most
 * flows start with NewCasting and SaveDieProduction, which put stock on a heat number. Rejection,
 * de-assembly and report tests read that stock back or take from it.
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
    /// Castings, production, rejection, QC, die and de-assembly: one test a job, then the rules they rest on.
    /// </summary>
    [Collection("api")]
    public class ProductionJobTests
    {
        /// <summary>
        /// Machine id sent with every die production. The equipment lookup test expects this id
        /// among the listed machines, so these tests depend on that equipment row being present.
        /// </summary>
        private const string Machine = "6f1c2a3e-0000-4000-8000-000000000001";
        /// <summary>
        /// Fixture shared across the "api" collection; all Post, Get, Upload and Call requests go
        /// through it.
        /// </summary>
        private readonly ApiFixture _Api;

        /// <summary>
        /// xUnit passes in the collection fixture. Classes in the same collection do not run in
        /// parallel, which matters where a test changes ApplicationConfiguration.
        /// </summary>
        public ProductionJobTests(ApiFixture api)
        {
            _Api = api;
        }

        /// <summary>
        /// Inserts a metal of type 'CI' for entity 1 and answers the new id from Insert. Tests pass
        /// a unique name so each test gets its own metal.
        /// </summary>
        private static long NewMetal(string name) => Insert("INSERT INTO MetalMaster (MetalName, MetalType, EntityId) VALUES (@Name, 'CI', 1)", new { Name = name });

        /// <summary>
        /// Reasons are inserted with type 'Rejection'. Production items and rejection entries refer
        /// to them by the returned id.
        /// </summary>
        private static long NewReason(string name) => Insert("INSERT INTO ReasonMaster (ReasonName, ReasonType, EntityId) VALUES (@Name, 'Rejection', 1)", new { Name = name });

        /// <summary>
        /// The heat number is used as both BatchNo and HeatNo. The production date matches the one
        /// SaveDieProduction sends, so a batch and its production entry line up on date and heat.
        /// </summary>
        private static long NewBatch(string heatNo, long metalId) =>
            Insert("INSERT INTO ProductionBatch (BatchNo, HeatNo, EntityId, PlantId, MetalId, ProductionDate) VALUES (@Heat, @Heat, 1, 1, @Metal, '2026-03-02')", new { Heat = heatNo, Metal = metalId });

        /// <summary>Creates a casting through the casting master and answers its id.</summary>
        private async Task<string> NewCasting(string code, long metalId, decimal netWeight, string drawingNo = null)
        {
            // Gross weight is always net plus one, so a casting made with net 12.5 reads back a
            // gross of 13.5.
            var saved = await _Api.Post("CastingMaster/InsertCastingMaster", new { CastingCode = code, CastingName = code + " name", MetalId = metalId, DrawingNo = drawingNo, GrossWeight = netWeight + 1, NetWeight = netWeight, EntityId = 1, PlantId = 1, UserId = 1 });
            // The route answers only 1 on success, not the new id, so the id is read back from the
            // table by code in the next step.
            Assert.Equal(1, (int)saved["responseModel"]);
            // Rows[0] is correct only while the code is unique, which the Unique() suffix
            // provides.
            return Sql("SELECT CastingId FROM CastingMaster WHERE CastingCode = @Code", new { Code = code }).Rows[0][0].ToString();
        }

        /// <summary>
        /// Items are anonymous rows, one per casting, carrying production, OK and rejected
        /// quantities. EntryNo is "E" plus the heat number, and NoOfShots belongs to the whole
        /// entry, not to each item.
        /// </summary>
        private Task<JObject> SaveDieProduction(long batchId, string heatNo, long metalId, int shots, params object[] items) =>
            _Api.Post("DieProduction/SaveProduction", new { batchid = batchId, HeatNo = heatNo, ProductionDate = new DateTime(2026, 3, 2), EntryNo = "E" + heatNo, NoOfShots = shots, MetalId = metalId, MachineId = Machine, EntityId = 1, PlantId = 1, UserId = 1, Items = items });

        /// <summary>
        /// Answers the casting's stock on one heat as an int. It is checked after every production,
        /// rejection or delete in these tests.
        /// </summary>
        private async Task<int> Stock(string castingId, string heatNo) =>
            (int)(await _Api.Post("DieProduction/CheckStockByCastingId", new { CastingId = castingId, HeatNo = heatNo, EntityId = 1, PlantId = 1 }))["responseModel"];

        /// <summary>
        /// Stage is fixed at "FG". Status defaults to "Rejected", and the on-hold test passes
        /// "OnHold" instead. HeatNo may be null for rejections that are not tied to produced stock.
        /// </summary>
        private Task<JObject> Reject(string castingId, string heatNo, long reasonId, decimal quantity, string status = "Rejected") =>
            _Api.Post("RejectionEntry/InsertRejectionAsync", new { EntityId = 1, PlantId = 1, CastingId = castingId, ReasonId = reasonId, Quantity = quantity, RejectionDate = new DateTime(2026, 3, 3), HeatNo = heatNo, Stage = "FG", Status = status, UserId = 1 });

        /// <summary>
        /// Picks the newest rejection of that casting with that exact quantity. Tests therefore
        /// give each rejection a distinct quantity so that one row can be singled out.
        /// </summary>
        private static long RejectionId(string castingId, decimal quantity) =>
            Convert.ToInt64(Sql("SELECT MAX(RejectionId) FROM RejectionEntry WHERE CastingId = @Casting AND Quantity = @Quantity", new { Casting = castingId, Quantity = quantity }).Rows[0][0]);

        [Fact]
        public async Task CastingLookupsAnswerNameCodeMetalWeightAndDrawing()
        {
            string u = Unique();
            string metal = "M9metal" + u;
            long metalId = NewMetal(metal);
            string first = await NewCasting("LA" + u, metalId, 12.5m, "DRW-A" + u);
            string second = await NewCasting("LB" + u, metalId, 4m, "DRW-B" + u);

            var names = await _Api.Post("Casting/GetCastingName", new { EntityID = 1, plantId = "1" });
            // The name-code lookup joins the name and code with " - ". A casting coded LAx and
            // named "LAx name" is listed as "LAx name - LAx".
            Assert.Contains(names["responseModel"], c => c["castingNameCode"].ToString() == "LA" + u + " name - LA" + u);
            Assert.Contains(names["responseModel"], c => c["castingId"].ToString() == second);
            var code = await _Api.Post("Casting/GetCastingCode", new { EntityID = 1, plantId = "1", CastingName = "LB" + u + " name" });
            Assert.Equal("LB" + u, code["responseModel"].Single()["castingCode"].ToString());
            var metals = await _Api.Post("Casting/GetCastingWiseMetal", new { EntityID = 1, CastingId = first });
            Assert.Equal(metal, metals["responseModel"].Single()["metalName"].ToString());
            var weight = await _Api.Post("Casting/GetCastingWiseWeightDetail", new { CastingId = first, MetalID = metalId });
            // Net 12.5 comes back as given. The gross weight on the next line is 12.5 + 1 from
            // NewCasting.
            Assert.Equal(12.5m, (decimal)weight["responseModel"].Single()["castingNetWeight"]);
            Assert.Equal(13.5m, (decimal)weight["responseModel"].Single()["grossWeight"]);
            var drawings = await _Api.Post("Casting/GetDrawingNumber", new { EntityID = 1, plantId = "1" });
            Assert.Contains(drawings["responseModel"], d => d["DrawingNo"].ToString() == "DRW-B" + u);
            var details = await _Api.Get("Casting/GetCastingMetalDetails/" + first);
            Assert.Equal("LA" + u + " name", details["responseModel"]["castingName"].ToString());

            // Every file of one upload is recorded against the casting.
            Assert.True((bool)(await _Api.Upload("api/v1/Casting/UploadImages/" + first, ("a.pdf", new byte[] { 1 }), ("b.pdf", new byte[] { 2 })))["isSuccess"]);
            // The details route is read again after the upload to see the image rows recorded
            // against the casting.
            var images = (await _Api.Get("Casting/GetCastingMetalDetails/" + first))["responseModel"]["castingImages"];
            // Each "a.pdf" or "b.pdf" is 5 characters long, so the last five characters of each
            // stored path must be the uploaded file name, whatever folder precedes it.
            Assert.Equal(new[] { "a.pdf", "b.pdf" }, images.Select(i => i["filePath"].ToString()).Select(p => p.Substring(p.Length - 5)).OrderBy(n => n));
        }

        [Fact]
        public async Task CastingRegisterSearchesCountsBlocksAndUnblocks()
        {
            string u = Unique();
            long metalId = NewMetal("M9metal" + u);
            string first = await NewCasting("RA" + u, metalId, 3m);
            await NewCasting("RB" + u, metalId, 5m);
            // The suffix alone is passed as CastingCode, so the search must match codes that
            // contain it. Both RA and RB codes are found by it.
            var filter = new { CastingCode = u, EntityId = 1, PlantId = "1" };

            var found = await _Api.Post("CastingRegister/SearchingCastingRegister_ALL", filter);
            Assert.Equal(new[] { "RA" + u, "RB" + u }, found["responseModel"].Select(c => c["CastingCode"].ToString()).OrderBy(c => c));
            // The two net weights sum to 3 + 5 = 8.
            Assert.Equal(8m, found["responseModel"].Sum(c => (decimal)c["NetWeight"]));
            Assert.Equal(2, (int)(await _Api.Post("CastingRegister/GetTotalCastingRecords_ALL", filter))["responseModel"]);

            // The delete route answers 1, yet the casting is still listed afterwards with IsActive
            // false. A delete here blocks the row rather than removing it, and unblock turns
            // IsActive back on.
            Assert.Equal(1, (int)(await _Api.Post("CastingRegister/DeleteCastingMaster", new { CastingId = first, UserId = 1 }))["responseModel"]);
            var blocked = await _Api.Post("CastingRegister/SearchingCastingRegister_ALL", filter);
            Assert.False((bool)blocked["responseModel"].Single(c => c["CastingId"].ToString() == first)["IsActive"]);
            await _Api.Post("CastingRegister/UnBlockCastingMaster", new { CastingId = first, UserId = 1 });
            var unblocked = await _Api.Post("CastingRegister/SearchingCastingRegister_ALL", filter);
            Assert.True((bool)unblocked["responseModel"].Single(c => c["CastingId"].ToString() == first)["IsActive"]);
        }

        [Fact]
        public async Task DieProductionBatchGridAddsABatchAndKeepsTheEditedCastingsWithCastCodesOn()
        {
            string u = Unique();
            long metalId = NewMetal("M9metal" + u);
            string casting = await NewCasting("BG" + u, metalId, 3m);
            // Posts one ProductionAddUpdate call for either "Add" or "Update". The batch and
            // casting-detail grids are passed in, and one item row with the given OK and
            // production quantity is always sent. The lambda answers the list of result tables.
            Func<string, object[], object[], int, Task<JToken>> grid = async (button, batches, castings, qty) => (await _Api.Post("DieProduction/ProductionAddUpdate", new
            {
                FORMNAME = "PRODUCTION", ButtonAdd = button, ButtonSave = "Save", RowId = 0, batchno = "B" + u, Productiondate = new DateTime(2026, 3, 2), MetalId = metalId, MachineId = Machine,
                EntityId = 1, PlantId = 1, rRs = new object[0], Diedt_batch = batches, Diedt_casting_detail = castings,
                Diedgvitementry = new[] { new { CastingId = casting, NoOfCavity = 1, CastingnetWeight = 3, OKQty = qty, RejectedQty = 0, ProductionQty = qty, GrossWeight = 3 } }
            }))["responseModel"];

            // With empty grids, "Add" gives back a Batch table and a CASTINGDETAIL table built
            // from the item row.
            var added = await grid("Add", new object[0], new object[0], 4);
            // The UniqueId of the added batch ties the update's batch row and casting-detail row
            // to it.
            var batch = added.First(t => t["Batch"] != null)["Batch"].Single();
            // OK weight is OK quantity times weight, 4 * 3 = 12, formatted with three decimals.
            Assert.Equal("12.000", added.First(t => t["CASTINGDETAIL"] != null)["CASTINGDETAIL"].Single()["OKQtyWeight"].ToString());

            // Editing the batch with cast codes on gives back its casting with the edited quantity.
            Sql("UPDATE ApplicationConfiguration SET CCE = 1");
            try
            {
                var updated = await grid("Update", new[] { new { SrNo = 1, BatchNo = "B" + u, ProductionDate = new DateTime(2026, 3, 2), UniqueId = batch["UniqueId"].ToString() } },
                    new[] { new { Casting_ID = casting, Batch_No = "B" + u, SerialNo = 1, OK_Qty = 4, ProductionQty = 4, GrossWeight = 3, UniqueId = batch["UniqueId"].ToString() } }, 5);
                // The grids still carry OK_Qty 4, but the item row sends 5, and the returned
                // casting detail shows 5.
                Assert.Equal("5", updated.First(t => t["CASTINGDETAIL"] != null)["CASTINGDETAIL"].Single()["OK_Qty"].ToString());
            }
            finally
            {
                Sql("UPDATE ApplicationConfiguration SET CCE = 0");
            }
        }

        [Fact]
        public async Task DieProductionSavesStockAndRejectionsAndItsEditScreenLoadsAndUpdates()
        {
            string u = Unique();
            long metalId = NewMetal("M9metal" + u);
            string first = await NewCasting("DA" + u, metalId, 10m);
            string second = await NewCasting("DB" + u, metalId, 5m);
            long reasonId = NewReason("Blow hole " + u);
            long batchId = NewBatch("H" + u, metalId);

            // The first casting produces 42 with 40 OK and 2 rejected under the new reason. The
            // second produces 40 with none rejected.
            var saved = await SaveDieProduction(batchId, "H" + u, metalId, 40,
                new { CastingId = first, ProductionQty = 42, OKQty = 40, RejectedQty = 2, CastingnetWeight = 10, Reason = reasonId.ToString() },
                new { CastingId = second, ProductionQty = 40, OKQty = 40, RejectedQty = 0, CastingnetWeight = 5 });
            // The save answers 2 for these two item rows.
            Assert.Equal(2, (int)saved["responseModel"]);
            // Stock counts only OK pieces: 40, not the 42 produced. The 2 rejected appear as a
            // rejection entry instead.
            Assert.Equal(40, await Stock(first, "H" + u));
            var rejections = await _Api.Post("RejectionEntry/FetchRejection", new { EntityId = 1, PlantId = 1, CastingId = first });
            Assert.Equal(2m, (decimal)rejections["responseModel"].Single()["Quantity"]);

            var edit = await _Api.Post("DieProduction/EditProduction", new { batchid = batchId, EntityId = 1, PlantId = 1 });
            Assert.True((bool)edit["isSuccess"]);
            // The edit screen answers several tables, and the casting rows are the ones carrying
            // CastingDetails.
            var castings = edit["responseModel"].Single(t => t["CastingDetails"] != null)["CastingDetails"];
            var row = castings.Single(c => c["Casting_ID"].ToString() == first);
            Assert.Equal(42, (int)row["ProductionQty"]);
            Assert.Equal(metalId, (long)row["MetalID"]);
            Assert.Equal(Machine, row["machineid"].ToString());
            // This entry's UniqueId is sent on the batch row and on both casting rows of the
            // update, so they update this entry.
            string entryId = row["UniqueId"].ToString();

            // The update keeps production at 42 but moves the first casting to 30 OK and 12
            // rejected. The second casting keeps 40 OK with an empty reason, as it has no
            // rejection.
            var updated = await _Api.Post("DieProduction/UpdateProductionEntry", new
            {
                BatchId = batchId, EntityId = 1, PlantId = 1,
                Diedt_batch = new[] { new { SrNo = 1, BatchNo = "H" + u, ProductionDate = new DateTime(2026, 3, 2), OurEntryNo = "E" + u, NoOfShots = 40, MetalId = metalId, MachineId = Machine, UniqueId = entryId } },
                Diedt_casting_detail = new[]
                {
                    new { Casting_ID = first, ProductionQty = 42, OK_Qty = 30, Rejected_qty = 12, Weight = 10, ReasonID = reasonId.ToString(), SerialNo = 1, UniqueId = entryId },
                    new { Casting_ID = second, ProductionQty = 40, OK_Qty = 40, Rejected_qty = 0, Weight = 5, ReasonID = "", SerialNo = 1, UniqueId = entryId }
                }
            });
            Assert.Equal(2, (int)updated["responseModel"]);
            // Stock follows the new OK quantity, 30. The second casting keeps 40 because its row
            // was resent unchanged.
            Assert.Equal(30, await Stock(first, "H" + u));
            Assert.Equal(40, await Stock(second, "H" + u));
            var rejectedNow = await _Api.Post("RejectionEntry/FetchRejection", new { EntityId = 1, PlantId = 1, CastingId = first });
            // A single rejection of 12 is listed, not 2 and 12, so the update replaced the earlier
            // rejection rather than adding to it.
            Assert.Equal(12m, (decimal)rejectedNow["responseModel"].Single()["Quantity"]);
        }

        [Fact]
        public async Task RejectionEntryTakesStockAndADeleteGivesItBack()
        {
            string u = Unique();
            long metalId = NewMetal("M9metal" + u);
            string casting = await NewCasting("JA" + u, metalId, 2m);
            long reasonId = NewReason("Crack " + u);
            // Production puts 20 OK pieces on heat H, which is the stock the rejections below draw
            // from.
            await SaveDieProduction(NewBatch("H" + u, metalId), "H" + u, metalId, 20, new { CastingId = casting, ProductionQty = 20, OKQty = 20, RejectedQty = 0, CastingnetWeight = 2 });

            await Reject(casting, "H" + u, reasonId, 3);
            await Reject(casting, "H" + u, reasonId, 4);
            // Two rejections on the same heat take 20 - 3 - 4 = 13.
            Assert.Equal(13, await Stock(casting, "H" + u));
            var listed = await _Api.Post("RejectionEntry/FetchRejection", new { EntityId = 1, PlantId = 1, CastingId = casting });
            Assert.Equal(new[] { 3m, 4m }, listed["responseModel"].Select(r => (decimal)r["Quantity"]).OrderBy(q => q));
            Assert.All(listed["responseModel"], r => Assert.Equal("Crack " + u, r["ReasonName"].ToString()));

            // The quantities 3 and 4 differ, so RejectionId finds the rejection of 4 alone.
            await _Api.Post("RejectionEntry/DeleteRejectionAsync", new { RejectionId = RejectionId(casting, 4), UserId = 1 });
            // Deleting that rejection puts its 4 pieces back: 13 + 4 = 17. Only the rejection of 3
            // remains listed.
            Assert.Equal(17, await Stock(casting, "H" + u));
            var left = await _Api.Post("RejectionEntry/FetchRejection", new { EntityId = 1, PlantId = 1, CastingId = casting });
            Assert.Equal(3m, (decimal)left["responseModel"].Single()["Quantity"]);
        }

        [Fact]
        public async Task RejectionStageCheckRefusesMoreThanTheStock()
        {
            string u = Unique();
            long metalId = NewMetal("M9metal" + u);
            string casting = await NewCasting("JS" + u, metalId, 2m);
            // Six OK pieces on the heat set the limit the stage check is tested against.
            await SaveDieProduction(NewBatch("H" + u, metalId), "H" + u, metalId, 6, new { CastingId = casting, ProductionQty = 6, OKQty = 6, RejectedQty = 0, CastingnetWeight = 2 });

            var enough = await _Api.Post("RejectionEntry/CheckStageAsync", new { EntityId = 1, CastingId = casting, HeatNo = "H" + u, Stage = "FG", Quantity = 6 });
            var tooMany = await _Api.Post("RejectionEntry/CheckStageAsync", new { EntityId = 1, CastingId = casting, HeatNo = "H" + u, Stage = "FG", Quantity = 7 });

            // A quantity equal to the stock, 6, passes with 1. One more, 7, is refused with 0.
            Assert.Equal(1, (int)enough["responseModel"]);
            Assert.Equal(0, (int)tooMany["responseModel"]);
        }

        [Fact]
        public async Task RejectionReportsCountOnlyLiveRejectionsOfTheChosenPlant()
        {
            string u = Unique();
            long metalId = NewMetal("M9metal" + u);
            string casting = await NewCasting("RR" + u, metalId, 2m);
            string crack = "Crack " + u, sand = "Sand drop " + u;
            long crackId = NewReason(crack), sandId = NewReason(sand);
            // No heat and no production are involved. These rejections exist only to feed the
            // reports, which group them by reason and plant.
            await Reject(casting, null, crackId, 4);
            await Reject(casting, null, crackId, 7);
            await Reject(casting, null, sandId, 2);
            // Deleting the rejection of 7 leaves crack at 4 and sand at 2. Every report below
            // totals 6, so deleted rejections are left out.
            await _Api.Post("RejectionEntry/DeleteRejectionAsync", new { RejectionId = RejectionId(casting, 7), UserId = 1 });
            var filter = new { CastingId = casting, EntityId = 1, PlantidString = "1", ShowData = 1 };

            var reasonWise = await _Api.Post("RejectionReports/GetReasonWiseRejectionReport", filter);
            Assert.Equal(4m, (decimal)reasonWise["responseModel"].Single(r => r["Reason"].ToString() == crack)["TotalRejectQty"]);
            // The sand weight is quantity times the casting's net weight, 2 * 2 = 4.
            Assert.Equal(4m, (decimal)reasonWise["responseModel"].Single(r => r["Reason"].ToString() == sand)["TotalRejectedQtyWeight"]);
            var pareto = await _Api.Post("RejectionReports/GetRejectionParetoChart", filter);
            // The pareto lists reasons by rejected quantity from highest down, crack at 4 before
            // sand at 2. There is no OrderBy here, so the route's own order is what is checked.
            Assert.Equal(new[] { crack, sand }, pareto["responseModel"].Select(r => r["Name"].ToString()));
            Assert.Equal(new[] { 4m, 2m }, pareto["responseModel"].Select(r => (decimal)r["RejectedQty"]));
            var dashboard = await _Api.Post("Dashboard/GetRejectionByReason", new { CastingID = casting, EntityId = 1, PlantIdString = "1" });
            Assert.Equal(6m, dashboard["responseModel"].Sum(r => (decimal)r["RejectedQty"]));
            var otherPlant = await _Api.Post("RejectionReports/GetReasonWiseRejectionReport", new { CastingId = casting, EntityId = 1, PlantidString = "99" });
            // For a plant with no rejections the report still answers one row, with an empty
            // reason.
            Assert.Equal("", otherPlant["responseModel"].Single()["Reason"].ToString());
            var castingWise = await _Api.Post("Reports/CastingwiseRejection", new { CastingId = casting, EntityId = 1 });
            Assert.Equal(6m, (decimal)castingWise["responseModel"].Single()["RejectedQty"]);
            var mainScreen = await _Api.Post("Reports/CastingWiseRejectionMainScreen", new { CastingId = casting, EntityId = 1 });
            Assert.Equal(6m, (decimal)mainScreen["responseModel"].Single()["RejectedQty"]);
            var clickScreen = await _Api.Post("Reports/CastingWiseRejectionClickScreen", new { CastingId = casting, EntityId = 1 });
            Assert.Equal(6m, clickScreen["responseModel"].Sum(r => (decimal)r["rejectedQty"]));
        }

        [Fact]
        public async Task QcDimensionInspectionSavesEveryReportAndListsItsReadings()
        {
            string u = Unique();
            long metalId = NewMetal("M9metal" + u);
            string casting = await NewCasting("QA" + u, metalId, 2m, "DRW-Q" + u);

            // Two reports are saved for the same casting and entry number, with one reading each:
            // 10.5 for R1 and 11.25 for R2.
            foreach (var report in new[] { "R1", "R2" })
            {
                var saved = await _Api.Post("Qc/InsertCastingDimInspEntry", new
                {
                    ReportNo = report + u, InspectionDate = "2026-03-04", CastingId = casting, EntryNo = "Q" + u, EntityId = "1", InspectionQty = "5", SampleQty = "2", DrawingNo = "DRW-Q" + u, UserID = "1",
                    InspectionDetail = new[] { new { SrNo = 1, ParameterId = 1, ColumnSrNo = 1, ObserDim = report == "R1" ? 10.5 : 11.25, Remarks = "ok" } }
                });
                Assert.Equal("OK", saved["status"].ToString());
                Assert.Equal("Data saved successfully", saved["message"].ToString());
            }

            var listed = await _Api.Post("Qc/GetCastingDimRejDetail", new { entityId = 1, castingId = casting });
            // The list route answers two result sets: report headers under Table at index 0 and
            // readings under Table1 at index 1.
            Assert.Equal(new[] { "R1" + u, "R2" + u }, listed["responseModel"][0]["Table"].Select(r => r["ReportNo"].ToString()).OrderBy(r => r));
            // The two readings sum to 10.5 + 11.25 = 21.75, compared as doubles to three decimal
            // places.
            Assert.Equal(21.75, listed["responseModel"][1]["Table1"].Sum(r => (double)r["ObserDim"]), 3);
        }

        [Fact]
        public async Task CastingOnHoldRegisterListsCountsAndTakesAFile()
        {
            string u = Unique();
            long metalId = NewMetal("M9metal" + u);
            string casting = await NewCasting("OH" + u, metalId, 2m);
            long reasonId = NewReason("Doubtful " + u);
            // Two rejections are put on hold and one plain rejection of 1 is added, which the
            // on-hold register has to leave out.
            await Reject(casting, "H" + u, reasonId, 2, "OnHold");
            await Reject(casting, "H" + u, reasonId, 5, "OnHold");
            await Reject(casting, "H" + u, reasonId, 1);
            var filter = new { CastingId = casting, EntityId = 1, PlantIdString = "1" };

            var held = await _Api.Post("CastingOnHold/GetRejectionData", filter);
            // Only the held rejections count: 2 + 5 = 7 across two records.
            Assert.Equal(7m, held["responseModel"].Sum(r => (decimal)r["Quantity"]));
            Assert.Equal(2, (int)(await _Api.Post("CastingOnHold/GetTotalRecords", filter))["responseModel"]);

            // The held rejection of 5 is picked by its unique quantity. The file name set on it is
            // read back on that row alone.
            long rejectionId = RejectionId(casting, 5);
            var uploaded = await _Api.Post("CastingOnHold/UpdateCastingRejFileUpload", new { RejectionId = rejectionId, FileName = "report" + u + ".pdf" });
            Assert.Equal(1, (int)uploaded["responseModel"]);
            var withFile = await _Api.Post("CastingOnHold/GetRejectionData", filter);
            Assert.Equal("report" + u + ".pdf", withFile["responseModel"].Single(r => (long)r["RejectionId"] == rejectionId)["FileName"].ToString());
        }

        [Fact]
        public async Task DeAssemblyPutsItemsInStockLogsEditsAndTakesThemBackOnDelete()
        {
            string u = Unique();
            long metalId = NewMetal("M9metal" + u);
            string casting = await NewCasting("DS" + u, metalId, 2m);
            // A scrap rejection of 5 is the source that de-assembly draws from.
            await Reject(casting, null, NewReason("Scrap " + u), 5);
            long rejectionId = RejectionId(casting, 5);
            string item = Guid.NewGuid().ToString();
            // A purchase item at rate 7 gives a known value to each item put back into stock.
            Sql("INSERT INTO PurchaseItemMaster (PurchaseItemID, EntityId, ItemName, Rate) VALUES (@Id, 1, @Name, 7)", new { Id = item, Name = "Bolt " + u });
            var filter = new { CastingId = casting, EntityId = 1, PlantId = 1 };

            // Each insert answers its new de-assembly id as responseModel, which the update, edit
            // log and delete use later.
            var firstId = await _Api.Post("DeAssemble/InsertDeAssemble", new { RejectionId = rejectionId, CastingId = casting, Qty = 2, EntityId = 1, PlantId = 1, UserId = 1, Items = new[] { new { PurchaseItemId = item, Qty = 4, Rate = 7 } } });
            var secondId = await _Api.Post("DeAssemble/InsertDeAssemble", new { RejectionId = rejectionId, CastingId = casting, Qty = 1, EntityId = 1, PlantId = 1, UserId = 1, Items = new[] { new { PurchaseItemId = item, Qty = 2, Rate = 7 } } });
            var register = await _Api.Post("DeAssemble/GetDeAssembleRegisterData", filter);
            // Item value is item quantity times rate: 4 * 7 + 2 * 7 = 42 over the two
            // de-assemblies.
            Assert.Equal(42m, register["responseModel"].Sum(r => (decimal)r["ItemValue"]));
            Assert.Equal(2, (int)(await _Api.Post("DeAssemble/GetDeAssembleRegisterTotalRecords", filter))["responseModel"]);
            var pending = await _Api.Post("DeAssemble/GetRejectionDataForDeAssemble", filter);
            // Pending quantity is what the rejection still holds: 5 - 2 - 1 = 2.
            Assert.Equal(2m, (decimal)pending["responseModel"].Single()["PendingQty"]);

            // The first de-assembly's items change from 4 to 5, so item stock becomes 5 + 2 = 7.
            await _Api.Post("DeAssemble/UpdateDeAssemble", new { DeAssembleId = (long)firstId["responseModel"], RejectionId = rejectionId, CastingId = casting, Qty = 2, EntityId = 1, PlantId = 1, UserId = 1, Items = new[] { new { PurchaseItemId = item, Qty = 5, Rate = 7 } } });
            var stock = await _Api.Post("DeAssemble/GetItemStockForBatchwiseOff", new { PurchaseItemId = item, EntityId = 1, PlantId = 1 });
            Assert.Equal(7m, stock["responseModel"].Sum(s => (decimal)s["BatchStock"]));
            var log = await _Api.Post("DeAssemble/EditLogDeAssemble", new { DeAssembleId = (long)firstId["responseModel"] });
            // The edit log of the first de-assembly holds one insert row and one update row.
            Assert.Equal(new[] { "Insert", "Update" }, log["responseModel"].Select(l => l["Action"].ToString()).OrderBy(a => a));

            // Deleting the second de-assembly answers 1 and takes its 2 items out of stock,
            // leaving 7 - 2 = 5.
            Assert.Equal(1, (int)(await _Api.Post("DeAssemble/DeleteDeAssemble", new { DeAssembleId = (long)secondId["responseModel"], UserId = 1 }))["responseModel"]);
            var afterDelete = await _Api.Post("DeAssemble/GetItemStockForBatchwiseOff", new { PurchaseItemId = item, EntityId = 1, PlantId = 1 });
            Assert.Equal(5m, afterDelete["responseModel"].Sum(s => (decimal)s["BatchStock"]));
            // A second delete of the same id answers 0.
            Assert.Equal(0, (int)(await _Api.Post("DeAssemble/DeleteDeAssemble", new { DeAssembleId = (long)secondId["responseModel"], UserId = 1 }))["responseModel"]);
        }

        [Fact]
        public async Task InhouseProcessPerformLooksUpStockHeatsMachinesAndShifts()
        {
            string u = Unique();
            long metalId = NewMetal("M9metal" + u);
            string casting = await NewCasting("IP" + u, metalId, 3m, "DRW-I" + u);
            // Two heats of the same casting, with 8 and 5 OK pieces.
            await SaveDieProduction(NewBatch("HA" + u, metalId), "HA" + u, metalId, 8, new { CastingId = casting, ProductionQty = 8, OKQty = 8, RejectedQty = 0, CastingnetWeight = 3 });
            await SaveDieProduction(NewBatch("HB" + u, metalId), "HB" + u, metalId, 5, new { CastingId = casting, ProductionQty = 5, OKQty = 5, RejectedQty = 0, CastingnetWeight = 3 });
            long shiftId = Insert("INSERT INTO ShiftMaster (ShiftName, StartTime, EndTime, EntityId) VALUES (@Name, '2026-03-02 06:00:00', '2026-03-02 14:00:00', 1)", new { Name = "Shift " + u });
            var request = new { CastingID = casting, MetalID = metalId, EntityId = 1, PlantId = 1 };

            // Casting stock is the sum over both heats, 8 + 5 = 13.
            Assert.Equal(13, (int)(await _Api.Post("InhouseProcessPerform/GetCastingStock", request))["responseModel"]["stock"]);
            var heats = await _Api.Post("InhouseProcessPerform/GetBatchDetails", request);
            // Heat HA's batch weight is 8 pieces times net weight 3 = 24. Heat HB shows its 5
            // pieces as stock.
            Assert.Equal(24m, (decimal)heats["responseModel"].Single(h => h["HeatNo"].ToString() == "HA" + u)["BatchWeight"]);
            Assert.Equal(5, (int)heats["responseModel"].Single(h => h["HeatNo"].ToString() == "HB" + u)["BatchStock"]);
            var machines = await _Api.Post("InhouseProcessPerform/GetEquipmentNameCode", request);
            Assert.Contains(machines["responseModel"], m => m["EquipmentId"].ToString() == Machine);
            var shifts = await _Api.Post("InhouseProcessPerform/GetShift", request);
            Assert.Contains(shifts["responseModel"], s => s["ShiftName"].ToString() == "Shift " + u);
            var shift = await _Api.Post("InhouseProcessPerform/GetShiftStartEndTime", new { ShiftId = shiftId });
            Assert.Equal("Shift " + u, shift["responseModel"].Single()["ShiftName"].ToString());
            // The process weight answered is the casting's net weight, 3.
            Assert.Equal(3.0, (double)(await _Api.Post("InhouseProcessPerform/GetCastingProcessWeight", request))["responseModel"]["weight"]);
            // No route writes standard times: the test's own row, with every processing and loading time 0.
            var process = Guid.NewGuid();
            // Only the key columns are given, so the duration routes find a row whose time columns
            // are left at their defaults.
            Sql("INSERT INTO CastingProcessTime (CastingId, MetalId, ProcessId) VALUES (@Casting, @Metal, @Process)", new { Casting = casting, Metal = metalId, Process = process });
            // An hour of process time on 5 pieces with a time row that has no times set is
            // answered with a production quantity value of "0".
            var duration = await _Api.Post("InhouseProcessPerform/SetProcessTimeDuration", new { CastingID = casting, ProcessId = process, MetalID = metalId, Qty = 5, ProcessStartDate = new DateTime(2026, 3, 2), StartTime = new DateTime(2026, 3, 2, 8, 0, 0), ProcessEndDate = new DateTime(2026, 3, 2), EndTime = new DateTime(2026, 3, 2, 9, 0, 0) });
            Assert.Equal("OK", duration["status"].ToString());
            Assert.Equal("0", duration["responseModel"].Single()["ProdQtyValue"].ToString());
            // The ideal process time is the scaled processing plus loading minutes: 10.5 * 4 / 2 + 2 * 4 = 29.
            var timed = Guid.NewGuid();
            // Duration 10 with DurationSec 30 gives the 10.5 minutes of the formula above.
            // NoofPartProduce 2 is the divisor and LoadingUnloadingTime 2 the per-piece loading.
            Sql("INSERT INTO CastingProcessTime (CastingId, MetalId, ProcessId, Duration, DurationSec, LoadingUnloadingTime, NoofPartProduce) VALUES (@Casting, @Metal, @Process, 10, 30, 2, 2)", new { Casting = casting, Metal = metalId, Process = timed });
            var ideal = await _Api.Post("InhouseProcessPerform/SetProcessTimeDuration", new { CastingID = casting, ProcessId = timed, MetalID = metalId, Qty = 4, ProcessStartDate = new DateTime(2026, 3, 2), StartTime = new DateTime(2026, 3, 2, 8, 0, 0), ProcessEndDate = new DateTime(2026, 3, 2), EndTime = new DateTime(2026, 3, 2, 9, 0, 0) });
            // The 29 minutes come back formatted as hours and minutes, "00:29".
            Assert.Equal("00:29", ideal["responseModel"].Single()["ProcessIdealTime"].ToString());
        }

        /// <summary>No route writes transfers between plants: the test inserts two as its own data.</summary>
        private async Task<long[]> InsertTransfers(string u)
        {
            // The transfers use their own metal and casting. Later tests filter by that casting's
            // code and by the checker name built from the suffix.
            long metalId = NewMetal("M9metal" + u);
            string casting = await NewCasting("IT" + u, metalId, 2m);
            // One dispatch from plant 1 to plant 2 for each quantity, 4 and 6. The ids come back
            // in that order, so ids[0] is the 4-piece transfer and ids[1] the 6-piece one.
            return new[] { 4, 6 }.Select(qty =>
            {
                long id = Insert("INSERT INTO DispatchMaster (DispatchSlipNo, DispatchDate, EntityId, PlantId, ToPlantId, InwardNo, InwardDate, CheckedBy) VALUES (@Slip, '2026-03-05', 1, 1, 2, @Inward, '2026-03-06', @Checker)",
                    new { Slip = "S" + qty + u, Inward = "IN" + qty + u, Checker = "qa" + u });
                // Each dispatch carries one line on heat "H" plus its quantity and the suffix,
                // with weight twice the quantity: 8 and 12.
                Sql("INSERT INTO DispatchTrans (DispatchID, CastingId, HeatNo, Qty, Weight) VALUES (@Id, @Casting, @Heat, @Qty, @Weight)", new { Id = id, Casting = casting, Heat = "H" + qty + u, Qty = qty, Weight = qty * 2 });
                return id;
            }).ToArray();
        }

        [Fact]
        public async Task InterplantCastingInwardRegisterListsInwardsWithTheirHeats()
        {
            string u = Unique();
            long[] ids = await InsertTransfers(u);
            // Plant 2 is the receiving plant of both transfers, and CheckedBy narrows the register
            // to this test's rows.
            var filter = new { EntityID = 1, PlantIdString = "2", CheckedBy = "qa" + u };

            var register = await _Api.Post("InterplantCastingInwardRegister/RegisterInwardData", filter);
            Assert.Equal(new[] { "IN4" + u, "IN6" + u }, register["responseModel"][0]["Table"].Select(r => r["InwardNo"].ToString()).OrderBy(n => n));
            // The two line weights sum to 8 + 12 = 20. The record count comes in the second result
            // set.
            Assert.Equal(20m, register["responseModel"][0]["Table"].Sum(r => (decimal)r["Weight"]));
            Assert.Equal(2, (int)register["responseModel"][1]["Table1"].Single()["TotalRecords"]);
            var heats = await _Api.Post("InterplantCastingInwardRegister/InterPlant_HeatNo_HeatCode", filter);
            // No OrderBy is applied, so the heats must come back as H4 before H6.
            Assert.Equal(new[] { "H4" + u, "H6" + u }, heats["responseModel"].Select(h => h["HeatNo"].ToString()));
            var detail = await _Api.Post("InterplantCastingInwardRegister/GetCastingInwardDetailById", new { InwardNoId = ids[1] });
            Assert.Equal(6m, (decimal)detail["responseModel"][1]["Table1"].Single()["Qty"]);
            // The sending plant, 1, sees no inwards: the register matches on the receiving plant.
            var otherPlant = await _Api.Post("InterplantCastingInwardRegister/RegisterInwardData", new { EntityID = 1, PlantIdString = "1", CheckedBy = "qa" + u });
            Assert.Equal(0, (int)otherPlant["responseModel"][1]["Table1"].Single()["TotalRecords"]);
        }

        [Fact]
        public async Task InterplantCastingTransferRegisterListsTransfersWithTheirItems()
        {
            string u = Unique();
            long[] ids = await InsertTransfers(u);
            // CastingName is given the casting code, and ToPlant 2 is the plant both dispatches go
            // to.
            var filter = new { EntityId = 1, PageName = "Transfer", CastingName = "IT" + u, ToPlant = 2 };

            var transfers = await _Api.Post("InterplantCastingInwardRegister/GetDispatchRecords", filter);
            // Each transfer's total quantity is its single line, 4 and 6.
            Assert.Equal(new[] { 4m, 6m }, transfers["responseModel"].Select(t => (decimal)t["TotalQty"]).OrderBy(q => q));
            Assert.Equal(2, (int)(await _Api.Post("InterplantCastingInwardRegister/GetTotalRecordsCount", filter))["responseModel"]);
            var items = await _Api.Post("InterplantCastingInwardRegister/GetDispatchItemDetails", new { DispatchId = ids[0], EntityId = 1 });
            // The items of the first transfer are its one line on heat H4.
            Assert.Equal("H4" + u, items["responseModel"].Single()["HeatNo"].ToString());
        }

        [Fact]
        public async Task MaterialProductionRegisterAnswersProducedAndConsumedQuantities()
        {
            string u = Unique();
            long metalId = NewMetal("M9metal" + u);
            string first = await NewCasting("MA" + u, metalId, 10m);
            string second = await NewCasting("MB" + u, metalId, 5m);
            long batchId = NewBatch("H" + u, metalId);
            // Twelve shots give 11 OK pieces of the first casting and 12 of the second, all on one
            // batch.
            await SaveDieProduction(batchId, "H" + u, metalId, 12,
                new { CastingId = first, ProductionQty = 12, OKQty = 11, RejectedQty = 1, CastingnetWeight = 10 },
                new { CastingId = second, ProductionQty = 12, OKQty = 12, RejectedQty = 0, CastingnetWeight = 5 });
            string item = Guid.NewGuid().ToString();
            // A charge line of 250 with 20 returned is written directly against the batch for a
            // new purchase item.
            Sql("INSERT INTO PurchaseItemMaster (PurchaseItemID, EntityId, ItemName) VALUES (@Id, 1, @Name); INSERT INTO BatchChargeConsumption (BatchId, PurchaseItemId, Type, ChargingQty, ReturnQty) VALUES (@Batch, @Id, 'C', 250, 20)",
                new { Id = item, Name = "Pig iron " + u, Batch = batchId });

            var register = await _Api.Post("MaterialProduction/GetMaterialProductionConsumptionReport", new { MetalId = metalId, EntityId = 1, PlantId = "1" });
            var rows = register["responseModel"];
            Assert.Equal(new[] { "MA" + u, "MB" + u }, rows.Select(r => r["CastingCode"].ToString()).OrderBy(c => c));
            // Produced quantity is the OK count, 11, and produced weight is 11 * 10 = 110.
            Assert.Equal(11m, (decimal)rows.Single(r => r["CastingCode"].ToString() == "MA" + u)["ProducedQty"]);
            Assert.Equal(110m, (decimal)rows.Single(r => r["CastingCode"].ToString() == "MA" + u)["ProducedWeight"]);
            // Consumption is charged minus returned, 250 - 20 = 230. Every casting row of the
            // batch shows the batch total and the item name with that amount.
            Assert.All(rows, r => Assert.Equal(230m, (decimal)r["ConsumedQty"]));
            Assert.All(rows, r => Assert.StartsWith("Pig iron " + u + ": 230", r["MaterialConsumed"].ToString()));
        }

        [Fact]
        public async Task ProductionRegisterCountsAnEntrysShotsOnceAndADeleteTakesItsStockBack()
        {
            string u = Unique();
            long metalId = NewMetal("M9metal" + u);
            string first = await NewCasting("PA" + u, metalId, 10m);
            string second = await NewCasting("PB" + u, metalId, 5m);
            long batchId = NewBatch("H" + u, metalId);
            // One entry of 40 shots covers two castings: 38 OK out of 40 for the first and 40 of
            // 40 for the second.
            await SaveDieProduction(batchId, "H" + u, metalId, 40,
                new { CastingId = first, ProductionQty = 40, OKQty = 38, RejectedQty = 2, CastingnetWeight = 10 },
                new { CastingId = second, ProductionQty = 40, OKQty = 40, RejectedQty = 0, CastingnetWeight = 5 });
            var filter = new { BatchId = batchId, EntityId = 1, PlantId = "1", PageNumber = 1, PageSize = 10 };

            // The register answers a single row for the whole entry, not one row for each casting.
            var entry = (await _Api.Post("ProductionRegister/GetProductionDetails", filter))["responseModel"].Single();
            // Shots are taken once per entry, 40, and not 40 for each of the two castings.
            Assert.Equal(40, (int)entry["noOfShots"]);
            Assert.Equal(80m, (decimal)entry["productionQty"]);
            Assert.Equal(78m, (decimal)entry["okQty"]);
            // Weight is OK pieces times net weight: 38 * 10 + 40 * 5 = 580. Production is 40 + 40
            // = 80 and OK is 38 + 40 = 78.
            Assert.Equal(580m, (decimal)entry["weight"]);
            Assert.Equal(1, (int)(await _Api.Post("ProductionRegister/GetTotalProductionRecordsAsync", filter))["responseModel"]);

            // Deleting by the entry id from the register removes the entry and its stock on the
            // heat for both castings, and the register count drops to 0.
            await _Api.Post("ProductionRegister/DeleteProduction", new { EntryId = entry["entryId"].ToString(), UserId = 1 });
            Assert.Equal(0, await Stock(first, "H" + u));
            Assert.Equal(0, await Stock(second, "H" + u));
            Assert.Equal(0, (int)(await _Api.Post("ProductionRegister/GetTotalProductionRecordsAsync", filter))["responseModel"]);
        }

        [Fact]
        public async Task ItemWiseProductionAnswersEachCastingsPouredAndRejectedQuantities()
        {
            string u = Unique();
            long metalId = NewMetal("M9metal" + u);
            string first = await NewCasting("WA" + u, metalId, 10m);
            string second = await NewCasting("WB" + u, metalId, 5m);
            long batchId = NewBatch("H" + u, metalId);
            // Production rows are written directly: the first casting poured 6 with 5 OK, the
            // second 4 with 4 OK. No heat stock is involved.
            Sql("INSERT INTO ProductionCasting (BatchId, CastingId, ProdQnty, OkQnty) VALUES (@Batch, @First, 6, 5), (@Batch, @Second, 4, 4)", new { Batch = batchId, First = first, Second = second });

            // The from and to dates bracket the production date set in NewBatch.
            var answer = await _Api.Call(HttpMethod.Get, "api/v1/Production", new { EntityId = 1, MetalId = metalId, PlantId = "1", ProductionFromDate = new DateTime(2026, 3, 1), ProductionToDate = new DateTime(2026, 3, 3) });

            Assert.True((bool)answer["isSuccess"]);
            var rows = answer["responseModel"];
            // The rows come back in casting code order, WA before WB, without any OrderBy here.
            Assert.Equal(new[] { "WA" + u, "WB" + u }, rows.Select(r => r["castingCode"].ToString()));
            // Total weight uses poured pieces, 6 * 10 = 60, not the 5 OK pieces. Rejected quantity
            // is poured minus OK, 6 - 5 = 1.
            Assert.Equal(60m, (decimal)rows[0]["totalWeight"]);
            Assert.Equal(1, (int)rows[0]["rejQty"]);
            Assert.Equal(4, (int)rows[1]["totalQty"]);
        }
    }
}

/*
 * Exercises the API routes behind foundry return items, the job-out and job-return registers, the
 * job-work loss and SRN reports, machine-shop scrap, and the process-perform, rework and rejection
 * registers. Each test takes a fresh suffix from Unique() and builds every name, code and number
 * from it, so its filters match only its own rows in a shared database. Masters that the API
 * creates (castings, suppliers, foundry return items) go through Post and are read back by SQL or
 * a list route for their ids; the other rows are written straight into tables through Insert and
 * Sql. The tests then compare the counts, sums and filtered subsets that register, total, download
 * and report routes return with quantities worked out from the seeded rows.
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
    /// Machine shop, job work and foundry returns: one test a job, then the rules they rest on. No route writes
    /// job-out challans, job returns, machine-shop scrap or process-perform entries: the tests insert those rows as their own data.
    /// </summary>
    [Collection("api")]
    public class MachineShopJobTests
    {
        /// <summary>
        /// Fixture shared by the test classes of the "api" collection; Post and Get hand back the
        /// parsed response, whose "responseModel" member carries each route's result.
        /// </summary>
        private readonly ApiFixture _Api;

        /// <summary>
        /// xUnit passes in the collection's fixture; the class keeps no other state, so each test's
        /// data lives only in the database under its own suffix.
        /// </summary>
        public MachineShopJobTests(ApiFixture api)
        {
            _Api = api;
        }

        /// <summary>
        /// Writes the metal row directly with type 'CI' under entity 1; the long that Insert
        /// returns is what callers pass on as MetalId.
        /// </summary>
        private static long NewMetal(string name) => Insert("INSERT INTO MetalMaster (MetalName, MetalType, EntityId) VALUES (@Name, 'CI', 1)", new { Name = name });

        /// <summary>
        /// Reason rows are typed 'Rejection'; the returned id is what the rejection test passes to
        /// Perform as ReasonId and to the register as a filter.
        /// </summary>
        private static long NewReason(string name) => Insert("INSERT INTO ReasonMaster (ReasonName, ReasonType, EntityId) VALUES (@Name, 'Rejection', 1)", new { Name = name });

        /// <summary>
        /// Process rows are keyed by a GUID string made here, so the caller has the id without
        /// reading it back; every process these tests make is written with IsMachineShop 1.
        /// </summary>
        private static string NewProcess(string name)
        {
            string id = Guid.NewGuid().ToString();
            Sql("INSERT INTO ProcessMaster (ProcessId, ProcessName, EntityId, IsMachineShop) VALUES (@Id, @Name, 1, 1)", new { Id = id, Name = name });
            return id;
        }

        /// <summary>
        /// Creates the casting through the casting master route, with gross weight 3, net weight 2
        /// and the given metal.
        /// </summary>
        private async Task<string> NewCasting(string code, long metalId)
        {
            // The insert must report 1, so a refused insert fails the test here rather than at the
            // lookup below.
            Assert.Equal(1, (int)(await _Api.Post("CastingMaster/InsertCastingMaster", new { CastingCode = code, CastingName = code + " name", MetalId = metalId, GrossWeight = 3, NetWeight = 2, EntityId = 1, PlantId = 1, UserId = 1 }))["responseModel"]);
            // The code carries the caller's suffix, so the row found by code is the one just
            // inserted.
            return Sql("SELECT CastingId FROM CastingMaster WHERE CastingCode = @Code", new { Code = code }).Rows[0][0].ToString();
        }

        private async Task<string> NewSupplier(string name)
        {
            // Suppliers are customers flagged "S"; code and GST are built from the name so they
            // differ between runs, and the SRN test later expects this flag back.
            Assert.Equal(1, (int)(await _Api.Post("CustomerMaster/InsertCustomerMaster", new { EntityId = 1, PlantId = 1, UserId = 1, CustomerFlag = "S", CustomerName = name, CustomerCode = "S" + name, GST = "27" + name, PaymentTermsInDays = 10 }))["responseModel"]);
            // Looked up by name, which is unique because callers add the test's suffix.
            return Sql("SELECT CustomerId FROM CustomerMaster WHERE CustomerName = @Name", new { Name = name }).Rows[0][0].ToString();
        }

        /// <summary>
        /// A null process id writes a finished row (stage 'FG', no process); a process id writes a
        /// 'Process' stage row for it. Every row gets heat code HC1, the same default Perform uses,
        /// and the returned id is what StockAt reads.
        /// </summary>
        private static long Stock(string castingId, string processId, decimal qty) =>
            Insert("INSERT INTO CastingStock (CastingId, HeatNo, HeatCode, Stage, Qty, EntityId, PlantId, ProductionDate, ProcessId) VALUES (@Casting, 'H1', 'HC1', IF(@Process IS NULL, 'FG', 'Process'), @Qty, 1, 1, '2026-03-02', @Process)",
                new { Casting = castingId, Process = processId, Qty = qty });

        /// <summary>
        /// Reads one stock row's quantity by its id; Rows[0] needs the row to exist, so after a
        /// delete the tests expect the row to stay with a changed quantity, as the zero checked
        /// later shows.
        /// </summary>
        private static decimal StockAt(long stockId) => Convert.ToDecimal(Sql("SELECT Qty FROM CastingStock WHERE CastingStockId = @Id", new { Id = stockId }).Rows[0][0]);

        /// <summary>An in-house process entry as the process perform books it (heat code HC1, from the finished stock).</summary>
        private static string Perform(string castingId, string processId, int qty, int rejected = 0, long? reasonId = null, bool rework = false, string heatCode = "HC1")
        {
            // One GUID serves as both key and entry number; the caller gets it back to address the
            // entry in the edit, log and delete routes.
            string id = Guid.NewGuid().ToString();
            // Every entry gets the same process date, entity 1, plant 1 and creator 1; the reason
            // stays null unless one is passed.
            Sql("INSERT INTO MSProcessPerform (MSProcessPerformID, EntryNo, ProcessDate, CastingId, ProcessId, HeatCode, Qty, RejectedQty, ReasonId, IsRework, EntityId, PlantId, CreatedBy) VALUES (@Id, @Id, '2026-03-04', @Casting, @Process, @Heat, @Qty, @Rejected, @Reason, @Rework, 1, 1, 1)",
                new { Id = id, Casting = castingId, Process = processId, Heat = heatCode, Qty = qty, Rejected = rejected, Reason = reasonId, Rework = rework });
            return id;
        }

        /// <summary>
        /// Walks one foundry return item through insert, duplicate refusal, listing, edit and
        /// delete, checking each route's status code.
        /// </summary>
        [Fact]
        public async Task FoundryReturnMasterStoresListsEditsAndDeletesItems()
        {
            // The suffix goes into every code and name so the metal filter and name lookups see
            // only this test's items.
            string u = Unique();
            long metalId = NewMetal("M11metal" + u);
            // The runner object is kept so the very same item can be posted again unchanged two
            // lines down.
            var runner = new { ItemCode = "RN" + u, ItemName = "Runner " + u, MetalId = metalId, RRType = 1, ColorCode = "#FF0000", EntityId = 1, UserId = 1 };
            Assert.Equal(1, (int)(await _Api.Post("FoundryReturns/InsertFoundryReturns", runner))["responseModel"]);
            Assert.Equal(1, (int)(await _Api.Post("FoundryReturns/InsertFoundryReturns", new { ItemCode = "RS" + u, ItemName = "Riser " + u, MetalId = metalId, RRType = 2, ColorCode = "#008000", EntityId = 1, UserId = 1 }))["responseModel"]);
            // Posting the identical runner a second time returns -1 and adds no row; the final
            // total of 1 depends on that.
            Assert.Equal(-1, (int)(await _Api.Post("FoundryReturns/InsertFoundryReturns", runner))["responseModel"]);

            var ofMetal = await _Api.Post("FoundryReturns/GetRRMetalPurchaseItem", new { MetalId = metalId, EntityId = 1 });
            // Compared as a sequence, so the route's order matters: riser before runner, which is
            // the name order of the two items.
            Assert.Equal(new[] { "Riser " + u, "Runner " + u }, ofMetal["responseModel"].Select(i => i["ItemName"].ToString()));
            var filter = new { MetalId = metalId, EntityId = 1, PageNumber = 1, PageSize = 10 };
            // The register is filtered by the test's own metal, so only the two items made above
            // can appear.
            var register = await _Api.Post("FoundryReturnMasterRegister/GetFoundryReturnMasterDetails", filter);
            var listed = register["responseModel"].Single(i => i["ItemName"].ToString() == "Runner " + u);
            // The item saved with RRType 1 is reported under the type name "Runner Riser".
            Assert.Equal("Runner Riser", listed["RRTypeName"].ToString());
            Assert.Equal("M11metal" + u, listed["MetalName"].ToString());
            Assert.Equal("#FF0000", listed["ColorCode"].ToString());
            // The insert route returns only a status, so both ids are taken from the register
            // rows.
            string runnerId = listed["PurchaseItemID"].ToString(), riserId = register["responseModel"].Single(i => i["ItemName"].ToString() == "Riser " + u)["PurchaseItemID"].ToString();

            // The edit keeps code and metal but changes name, type and colour; the read-back
            // checks name and type.
            var edit = new { PurchaseItemID = runnerId, ItemCode = "RN" + u, ItemName = "Gate " + u, MetalId = metalId, RRType = 2, ColorCode = "#0000FF", EntityId = 1, UserId = 1 };
            Assert.Equal(1, (int)(await _Api.Post("FoundryReturns/UpdateFoundryReturns", edit))["responseModel"]);
            var edited = (await _Api.Post("FoundryReturnMasterRegister/GetPurchaseMetalDetailsByPurchaseItemID", new { PurchaseItemID = runnerId }))["responseModel"].Single();
            Assert.Equal("Gate " + u, edited["ItemName"].ToString());
            Assert.Equal(2, (int)edited["RRType"]);
            // Renaming the runner to a name the riser already holds is refused with -1, even
            // though the ids differ.
            Assert.Equal(-1, (int)(await _Api.Post("FoundryReturns/UpdateFoundryReturns", new { edit.PurchaseItemID, ItemName = "Riser " + u, MetalId = metalId, RRType = 2, EntityId = 1, UserId = 1 }))["responseModel"]);

            // Deleting the riser returns 1; a second delete of the same id returns 0, as there is
            // no longer a row to remove.
            Assert.Equal(1, (int)(await _Api.Post("FoundryReturnMasterRegister/DeleteFoundryReturn", new { PurchaseItemID = riserId, EntityId = 1 }))["responseModel"]);
            Assert.Equal(0, (int)(await _Api.Post("FoundryReturnMasterRegister/DeleteFoundryReturn", new { PurchaseItemID = riserId, EntityId = 1 }))["responseModel"]);
            // With the riser gone the metal's count is 1, the renamed runner.
            Assert.Equal(1, (int)(await _Api.Post("FoundryReturnMasterRegister/GetTotalRecordsFoundryReturn", filter))["responseModel"]);
        }

        /// <summary>A casting sent out on challan "JO" (two lines, 10 at 15 with 18% GST of which 4 came back, 5 at 20 with 12% all back)
        /// and returned on "JR" (3 ok and 1 rejected, then 2 ok and 1 lost); a second supplier's challan of the same casting.</summary>
        private async Task<(string Casting, string Supplier, long JobOut, long JobReturn)> InsertJobWork(string u)
        {
            // One fresh metal and casting carry the whole job-work set.
            string casting = await NewCasting("JW" + u, NewMetal("M11metal" + u));
            // The second supplier owns only the JX challan, so routes filtered by the job supplier
            // must leave it out.
            string supplier = await NewSupplier("Jobber " + u), other = await NewSupplier("Other " + u);
            // The challan number is also written as the e-way bill number, and every line has heat
            // code HC1.
            const string jobOut = "INSERT INTO JobOutChallan (ChallanNo, ChallanDate, CastingId, SupplierId, Qty, ReturnedQty, EntityId, PlantId, HeatCode, Rate, GSTPercent, VehicleNo, EwayBillNo, CreatedBy) VALUES (@No, '2026-03-06', @Casting, @Supplier, @Qty, @Back, 1, 1, 'HC1', @Rate, @Gst, 'MH01', @No, 1)";
            // joId is the id of the first JO line only; every job return below points at this row.
            long joId = Insert(jobOut, new { No = "JO" + u, Casting = casting, Supplier = supplier, Qty = 10, Back = 4, Rate = 15, Gst = 18 });
            Insert(jobOut, new { No = "JO" + u, Casting = casting, Supplier = supplier, Qty = 5, Back = 5, Rate = 20, Gst = 12 });
            // Challan JX sends 7 at 9 to the other supplier with nothing returned.
            Insert(jobOut, new { No = "JX" + u, Casting = casting, Supplier = other, Qty = 7, Back = 0, Rate = 9, Gst = 18 });
            const string jobReturn = "INSERT INTO JobReturn (JRNo, JRDate, JobOutChallanId, CastingId, SupplierId, HeatCode, OkQty, RejectedQty, LossQty, InwardWeight, PartyChallanNo, PartyChallanDate, PageName, EntityId, PlantId, CreatedBy) VALUES (@No, '2026-03-08', @JobOut, @Casting, @Supplier, 'HC1', @Ok, @Rejected, @Lost, @Weight, @No, '2026-03-07', 'JobReturn', 1, 1, 1)";
            // jrId is the first JR line's id; the report and edit-log routes are addressed by it.
            long jrId = Insert(jobReturn, new { No = "JR" + u, JobOut = joId, Casting = casting, Supplier = supplier, Ok = 3, Rejected = 1, Lost = 0, Weight = 8 });
            Insert(jobReturn, new { No = "JR" + u, JobOut = joId, Casting = casting, Supplier = supplier, Ok = 2, Rejected = 0, Lost = 1, Weight = 4 });
            // JZ is a separate return number against the same job-out, 6 ok with no rejection or
            // loss; routes keyed by the JR number or listing losses are expected to leave it out.
            Insert(jobReturn, new { No = "JZ" + u, JobOut = joId, Casting = casting, Supplier = supplier, Ok = 6, Rejected = 0, Lost = 0, Weight = 12 });
            return (casting, supplier, joId, jrId);
        }

        [Fact]
        public async Task JobOutRegisterFiltersSupplierAndPendingAndGivesAmountsGstEwayDataAndEditLog()
        {
            string u = Unique();
            var (casting, supplier, joId, _) = await InsertJobWork(u);
            // The casting filter names no supplier, so both suppliers' challans count.
            var all = new { entityId = 1, plantId = "1", castingId = casting, pageNumber = 1, pageSize = 10 };

            // Three job-out rows exist for the casting: the two JO lines and the JX line.
            Assert.Equal(3, (int)(await _Api.Post("JobOutDetails/GetJobOutDetailsTotalRecords", all))["responseModel"]);
            var ofSupplier = await _Api.Post("JobOutDetails/GetJobOutDetails", new { all.entityId, all.plantId, all.castingId, all.pageNumber, all.pageSize, SupplierID = supplier });
            Assert.All(ofSupplier["responseModel"], l => Assert.Equal("Jobber " + u, l["SupplierName"].ToString()));
            // Amount is quantity times rate before GST: 10 × 15 + 5 × 20 = 250; the JX line's 7 ×
            // 9 = 63 is kept out by the supplier filter.
            Assert.Equal(250m, ofSupplier["responseModel"].Sum(l => (decimal)l["Amount"]));
            var pending = await _Api.Post("JobOutDetails/GetJobOutDetailsDownload", new { all.entityId, all.plantId, all.castingId, SupplierID = supplier, jobOutStatus = 1 });
            // jobOutStatus 1 keeps only lines with quantity still out: the first line has 10 − 4 =
            // 6 pending, the second 5 − 5 = 0 and drops out.
            Assert.Equal(6m, (decimal)pending["responseModel"].Single()["PendingQty"]);

            // Although joId names only the first line, both lines of challan JO come back: 100 at
            // 12% gives 12 and 150 at 18% gives 27, expected in that order.
            var gst = await _Api.Post("JobOutDetails/GetJobOutGSTDetailsReportChallan", new { joId });
            Assert.Equal(new[] { 12m, 27m }, gst["responseModel"].Select(g => (decimal)g["GSTAmount"]));
            // The e-way route returns an array of result sets: element 0 holds "Table" with the
            // header, element 1 holds "Table1" with the lines.
            var eway = (JArray)(await _Api.Post("JobOutDetails/EwayData", new { joId, entityId = 1 }))["responseModel"];
            // The header carries the consignor name the route reports for entity 1.
            Assert.Equal("synoNor Foundry", eway[0]["Table"].Single()["ConsignorName"].ToString());
            // Taxable values again total 250, the challan's amount before GST, and every line
            // names the job supplier as consignee.
            Assert.Equal(250m, eway[1]["Table1"].Sum(l => (decimal)l["TaxableValue"]));
            Assert.All(eway[1]["Table1"], l => Assert.Equal("Jobber " + u, l["ConsigneeName"].ToString()));
            // The rows were written with CreatedBy 1, which the log route is expected to show as
            // the user name "admin".
            Assert.Equal("admin", (await _Api.Post("JobOutDetails/GetEditlogJobOut", new { joId }))["responseModel"].Single()["CreatedBy"].ToString());
        }

        [Fact]
        public async Task JobReturnRegisterListsReturnLinesAgainstTheirJobOut()
        {
            string u = Unique();
            var (casting, _, joId, jrId) = await InsertJobWork(u);
            // The same filter feeds the list, total and download calls, so their counts can be
            // compared.
            var filter = new { entityId = 1, plantId = "1", castingId = casting, pageNumber = 1, pageSize = 10, withOutHeat = 1 };

            var lines = await _Api.Post("JobReturnDetails/GetJobReturnDetails", filter);
            // All three return rows (both JR lines and JZ) point at joId, and each reports challan
            // JO as its JONO.
            Assert.Equal(3, lines["responseModel"].Count());
            Assert.All(lines["responseModel"], l => Assert.Equal("JO" + u, l["JONO"].ToString()));
            Assert.Equal(3, (int)(await _Api.Post("JobReturnDetails/GetJobReturnDetailsTotalRecords", filter))["responseModel"]);
            // The download sums lines per JR number: OK 3 + 2 = 5, and inward as ok plus rejected
            // plus lost, (3 + 1 + 0) + (2 + 0 + 1) = 7.
            var summed = (await _Api.Post("JobReturnDetails/GetJobReturnDetailsDownload", filter))["responseModel"].Single(r => r["JRNO"].ToString() == "JR" + u);
            Assert.Equal(5m, (decimal)summed["OkQty"]);
            Assert.Equal(7m, (decimal)summed["InwardQty"]);
            // By jrId the route returns both lines of return JR, 8 + 4 = 12; with JZ's 12 included
            // the sum would be 24.
            var ofReturn = await _Api.Post("JobReturnDetails/GetCastingDetailsOfJobReturn", new { jrId });
            Assert.Equal(12m, ofReturn["responseModel"].Sum(l => (decimal)l["InwardWeight"]));
            // Start and end are the same day, the date every inserted return carries.
            var numbers = await _Api.Post("JobReturnDetails/GetJRNO_JobReturn_Register", new { entityId = 1, plantId = "1", startDate = new DateTime(2026, 3, 8), endDate = new DateTime(2026, 3, 8) });
            // The JR number resolves to jrId, the id of its first line.
            Assert.Equal(jrId, (long)numbers["responseModel"].Single(n => n["JRNO"].ToString() == "JR" + u)["JRID"]);
            Assert.Equal("admin", (await _Api.Post("JobReturnDetails/GeteditlogJobReturn", new { jrId }))["responseModel"].Single()["CreatedBy"].ToString());
        }

        [Fact]
        public async Task JobWorkLossRegisterListsOnlyReturnsWithRejectionsOrLoss()
        {
            string u = Unique();
            var (casting, supplier, _, _) = await InsertJobWork(u);

            // Filtered to the casting and the job supplier, so JX rows cannot appear.
            var loss = await _Api.Post("JobWorkInwardRegister/GetJobWorkLossData", new { entityId = 1, plantId = "1", castingId = casting, supplierId = supplier });

            // Only the two JR lines qualify, one with a rejection and one with a loss, giving loss
            // values 0 and 1; JZ has neither and is left out. Sorting first makes the check
            // independent of route order.
            Assert.Equal(new[] { 0m, 1m }, loss["responseModel"].Select(l => (decimal)l["LossQty"]).OrderBy(q => q));
            Assert.Equal(1m, loss["responseModel"].Sum(l => (decimal)l["RejectedQty"]));
            // OutwardQty on each row is 10, the quantity of the job-out line every return points
            // at.
            Assert.All(loss["responseModel"], l => Assert.Equal(10m, (decimal)l["OutwardQty"]));
        }

        [Fact]
        public async Task JobReturnForOtherProcessSrnReportGivesTheReceiptAndItsLines()
        {
            string u = Unique();
            var (_, _, _, jrId) = await InsertJobWork(u);

            // The return's id is passed as inwardId; the response holds two result sets, header
            // and lines.
            var report = (JArray)(await _Api.Post("JobReturnForOtherProcess/GetSRNReports", new { inwardId = jrId, EntityID = 1 }))["responseModel"];

            var header = report[0]["Table"].Single();
            Assert.Equal("Jobber " + u, header["SupplierName"].ToString());
            // The header's challan number is the JR number.
            Assert.Equal("JR" + u, header["ChallanNo"].ToString());
            // The receipt's OK quantities are the two JR lines, 2 and 3; JZ's 6 belongs to another
            // return number.
            Assert.Equal(new[] { 2m, 3m }, report[1]["Table1"].Select(l => (decimal)l["OkQty"]).OrderBy(q => q));
            // The flag is the "S" the supplier was created with.
            Assert.Equal("S", (await _Api.Post("JobReturnForOtherProcess/GetCustomerFlag", new { inwardId = jrId }))["responseModel"].Single()["CustomerFlag"].ToString());
        }

        [Fact]
        public async Task MachineShopScrapRegisterListsTheItemsScrapInTheDateRange()
        {
            string u = Unique();
            long metalId = NewMetal("M11metal" + u);
            // The scrap item is saved as an RR type 1 foundry return; its status isn't checked
            // because the lookup below throws if it is absent.
            await _Api.Post("FoundryReturns/InsertFoundryReturns", new { ItemCode = "SC" + u, ItemName = "Turnings " + u, MetalId = metalId, RRType = 1, EntityId = 1, UserId = 1 });
            // The item's id is found in the charging RR item list by its tagged name.
            string item = (await _Api.Post("MSscrap/GetChargingRRItem", new { entityId = 1 }))["responseModel"].Single(i => i["ItemName"].ToString() == "Turnings " + u)["PurchaseItemID"].ToString();
            string casting = await NewCasting("SC" + u, metalId);
            // Three scrap rows for one item and casting: two fall inside the month queried below,
            // one in the next month.
            foreach (var (date, qty) in new[] { ("2026-03-09", 4.5m), ("2026-03-20", 2m), ("2026-04-02", 9m) })
                Sql("INSERT INTO MachineShopScrap (ScrapDate, PurchaseItemId, CastingId, Qty, EntityId, PlantId) VALUES (@Date, @Item, @Casting, @Qty, 1, 1)", new { Date = date, Item = item, Casting = casting, Qty = qty });

            var register = await _Api.Post("MSscrap/GetMachineScrapForRegister", new { entityId = 1, plantID = "1", itemID = item, fromDate = new DateTime(2026, 3, 1), toDate = new DateTime(2026, 3, 31) });

            // Only the rows inside the range count: 4.5 + 2 = 6.5; the 9 outside it is excluded.
            Assert.Equal(6.5m, register["responseModel"].Sum(s => (decimal)s["Qty"]));
            // CastingName is the code plus " name", as NewCasting sets it.
            Assert.All(register["responseModel"], s => Assert.Equal("SC" + u + " name", s["CastingName"].ToString()));
        }

        [Fact]
        public async Task MachineShopRegisterListsEntriesWithHeatCodesEditDataAndLogAndDeletesOne()
        {
            string u = Unique();
            string casting = await NewCasting("MS" + u, NewMetal("M11metal" + u)), process = NewProcess("Turning " + u);
            // Finished stock of 13 and 7 at the process; the delete below moves quantity between
            // these two rows.
            long finished = Stock(casting, null, 13), atProcess = Stock(casting, process, 7);
            string first = Perform(casting, process, 7);
            // A second heat code, HC2, and one rejection out of 4.
            Perform(casting, process, 4, rejected: 1, heatCode: "HC2");
            // A rework entry, which this register leaves out.
            Perform(casting, process, 5, rework: true);
            var filter = new { EntityID = 1, PlantId = "1", castingID = casting, PageNumber = 1, PageSize = 10 };

            var entries = await _Api.Post("MachineShop/GetProcessPerformDetail", filter);
            // OkQty is quantity minus rejected: 7 − 0 = 7 and 4 − 1 = 3; the rework entry of 5 is
            // not listed.
            Assert.Equal(new[] { 3, 7 }, entries["responseModel"].Select(e => (int)e["OkQty"]).OrderBy(q => q));
            Assert.All(entries["responseModel"], e => Assert.Equal("Turning " + u, e["ProcessName"].ToString()));
            // The total agrees with the listing at 2, so rework entries are left out of the count
            // as well.
            Assert.Equal(2, (int)(await _Api.Post("MachineShop/GetTotalrecords", filter))["responseModel"]);
            // Heat codes come from the entries, HC1 and HC2, compared after sorting.
            Assert.Equal(new[] { "HC1", "HC2" }, (await _Api.Post("MachineShop/GetHeatCode_MachineShop_Register", filter))["responseModel"].Select(h => h["HeatCode"].ToString()).OrderBy(h => h));
            Assert.Equal(process, (await _Api.Post("MachineShop/GetProcessPerformProcessDropDown", filter))["responseModel"].Single()["ProcessId"].ToString());
            var edit = await _Api.Post("MachineShop/GetMachineShopEditData", new { MSProcessPerformID = first });
            // The edit data holds several result sets; the one carrying CastingDetails shows the
            // entry's quantity of 7.
            Assert.Equal(7, (int)edit["responseModel"].Single(t => t["CastingDetails"] != null)["CastingDetails"].Single()["Qty"]);
            Assert.Equal("admin", (await _Api.Post("MachineShop/GeteditlogMachineShop", new { MSProcessPerformID = first }))["responseModel"].Single()["CreatedBy"].ToString());

            // Deleting the first entry, 7 pieces with 7 still in process stock, returns 1.
            Assert.Equal(1, (int)(await _Api.Post("MachineShop/CheckStockForDeleteAndDeleteProcessPerformAsync", new { MSProcessPerformID = first, UserId = 1 }))["responseModel"]);
            // One non-rework entry is left, the HC2 one.
            Assert.Equal(1, (int)(await _Api.Post("MachineShop/GetTotalrecords", filter))["responseModel"]);
            // The entry's 7 leave the process stock row (7 → 0) and return to finished stock (13 +
            // 7 = 20); both rows remain.
            Assert.Equal(0m, StockAt(atProcess));
            Assert.Equal(20m, StockAt(finished));
        }

        [Fact]
        public async Task MachineShopReworkRegisterListsReworkEntriesAndTheStockToTransfer()
        {
            string u = Unique();
            string casting = await NewCasting("RW" + u, NewMetal("M11metal" + u)), process = NewProcess("Rework " + u);
            // 6 pieces sit at the rework process and 4 are finished.
            Stock(casting, process, 6);
            Stock(casting, null, 4);
            Perform(casting, process, 6, rework: true);
            Perform(casting, process, 2, rework: true, heatCode: "HC2");
            // A non-rework entry of 9, which the rework register must not list.
            Perform(casting, process, 9);
            var filter = new { EntityID = 1, PlantId = "1", CastingID = casting, PageNumber = 1, PageSize = 10 };

            var entries = await _Api.Post("MSRework/GetDataMsRework", filter);
            // Only rework entries appear, quantities 2 and 6, compared after sorting.
            Assert.Equal(new[] { 2, 6 }, entries["responseModel"].Select(e => (int)e["Qty"]).OrderBy(q => q));
            Assert.All(entries["responseModel"], e => Assert.True((bool)e["IsRework"]));
            Assert.Equal(2, (int)(await _Api.Post("MSRework/GetTotalrecords", filter))["responseModel"]);
            // Two result sets come back: the process in "Table" and its stock in "Table1".
            var stock = (JArray)(await _Api.Post("MSRework/ProcessPerformTransferStock", new { CastingID = casting, ProcessID = process, EntityID = 1, PlantId = "1" }))["responseModel"];
            Assert.Equal("Rework " + u, stock[0]["Table"].Single()["ProcessName"].ToString());
            // TotalStock is the 6 at this process; the 4 finished pieces are not counted.
            Assert.Equal(6m, (decimal)stock[1]["Table1"].Single()["TotalStock"]);
        }

        [Fact]
        public async Task MachineShopRejectionRegisterListsRejectedEntriesByReason()
        {
            string u = Unique();
            string casting = await NewCasting("RJ" + u, NewMetal("M11metal" + u)), process = NewProcess("Boring " + u);
            long chip = NewReason("Chip " + u), crack = NewReason("Crack " + u);
            // Rejections: chip 2 on HC1, chip 3 on HC2, crack 1 on HC1, and one entry of 5 with
            // none.
            Perform(casting, process, 10, rejected: 2, reasonId: chip);
            Perform(casting, process, 8, rejected: 3, reasonId: chip, heatCode: "HC2");
            Perform(casting, process, 6, rejected: 1, reasonId: crack);
            Perform(casting, process, 5);
            var filter = new { EntityID = 1, PlantId = "1", CastingId = casting, PageNumber = 1, PageSize = 10 };

            // The entry without rejections is not listed, leaving 3 rows.
            Assert.Equal(3, (await _Api.Post("MachineShopRejection/GetRejectionDetails", filter))["responseModel"].Count());
            var chipped = await _Api.Post("MachineShopRejection/GetRejectionDetails", new { filter.EntityID, filter.PlantId, filter.CastingId, filter.PageNumber, filter.PageSize, ReasonId = chip });
            // Filtered to the chip reason: 2 + 3 = 5.
            Assert.Equal(5m, chipped["responseModel"].Sum(r => (decimal)r["RejectedQty"]));
            Assert.Equal(3, (int)(await _Api.Post("MachineShopRejection/GetTotalrecords", filter))["responseModel"]);
            var byHeat = await _Api.Post("MachineShopRejection/GetProcessPerformHeatRejDetail", new { EntityID = 1, PlantId = "1", castingID = casting });
            // The heat-wise view keeps chip on HC1 (2) apart from chip on HC2 (3).
            Assert.Equal(2m, (decimal)byHeat["responseModel"].Single(r => r["ReasonName"].ToString() == "Chip " + u && r["HeatCode"].ToString() == "HC1")["RejectedQty"]);
            Assert.Equal(1m, (decimal)byHeat["responseModel"].Single(r => r["ReasonName"].ToString() == "Crack " + u)["RejectedQty"]);
            // The same filter resolves the casting code.
            Assert.Equal("RJ" + u, (await _Api.Post("MachineShopRejection/GetCastingCode", filter))["responseModel"].Single()["CastingCode"].ToString());
        }

        [Fact]
        public async Task ProcessEntryDeleteRefusesWhenItsCastingsMovedOnOrTheEntryIsUnknown()
        {
            string u = Unique();
            string casting = await NewCasting("DL" + u, NewMetal("M11metal" + u)), process = NewProcess("Drilling " + u);
            // Only 2 remain at the process while the entry below records 5.
            long atProcess = Stock(casting, process, 2);
            string entry = Perform(casting, process, 5);

            // With 2 in process stock against the entry's 5 the delete returns 0 and the stock row
            // keeps its 2.
            Assert.Equal(0, (int)(await _Api.Post("MSRework/CheckStockForDeleteAndDeleteProcessPerformAsync", new { MSProcessPerformID = entry, UserId = 1 }))["responseModel"]);
            Assert.Equal(2m, StockAt(atProcess));
            // An id that matches no entry returns -1, apart from the refusal's 0.
            Assert.Equal(-1, (int)(await _Api.Post("MSRework/CheckStockForDeleteAndDeleteProcessPerformAsync", new { MSProcessPerformID = Guid.NewGuid(), UserId = 1 }))["responseModel"]);
        }
    }
}

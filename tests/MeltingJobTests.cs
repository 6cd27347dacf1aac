/*
 * Drives the foundry routes over HTTP through the shared ApiFixture and checks what comes back. It
 * covers melting entry, pouring, heat properties, heat treatment, mechanical inspection and
 * inspection intimation. Each test seeds its rows in one of two ways: through the helper methods,
 * which post to the save routes, or through direct SQL via the fixture's Sql and Insert. It then
 * reads the rows back through register, dashboard and detail routes. Names are built from Unique()
 * because many assertions filter or count by a furnace, heat code or casting name and expect
 * exactly the rows the test created.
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
    /// Melting, pouring, heat and inspection, through the routes the screens call.
    /// </summary>
    [Collection("api")]
    public class MeltingJobTests
    {
        /// <summary>
        /// Every melting and pouring entry is saved on this one day, so the register and dashboard
        /// filters use the same value as both DateFrom and DateTo.
        /// </summary>
        private const string Day = "2024-03-05T00:00:00";
        /// <summary>
        /// Posts JSON to a route and returns the parsed answer; every assertion below reads from
        /// that answer's responseModel or its isSuccess and message fields.
        /// </summary>
        private readonly ApiFixture _Api;

        public MeltingJobTests(ApiFixture api)
        {
            _Api = api;
        }

        /// <summary>
        /// Keeps a row unless its BatchId renders as empty text; a row that has no BatchId key at
        /// all still passes, because null is not equal to "". The register assertions compare only
        /// the rows that survive this filter.
        /// </summary>
        private static JToken[] Rows(JObject answer) => answer["responseModel"].Where(r => r["BatchId"]?.ToString() != "").ToArray();

        /// <summary>
        /// Saves a heat through the melting entry (entity 1, plant 1) and answers its BatchId.
        /// </summary>
        private async Task<long> SaveHeat(string heatNo, string furnace, string shift = "A", string metal = null, params double[] quantities)
        {
            // When no quantities are passed, two charge lines of 400 and 100 are sent, 500 in all.
            // Item names carry the heat number inside angle brackets, and the log sheet test reads
            // one back exactly. The default metal name "Metal" + heatNo is what the grade lookup
            // later expects.
            var saved = await _Api.Post("Melting/AddMeltingTransactions", new
            {
                furnace, meltingDate = Day, shift, heatNo, metal = metal ?? "Metal" + heatNo, melter = "Ravi", metalCharge = "Charge" + heatNo, EntityId = 1, PlantId = 1,
                transactions = (quantities.Length > 0 ? quantities : new[] { 400.0, 100.0 }).Select((q, i) => new { itemname = "Item" + i + " <" + heatNo + ">", consumptionQTY = q })
            });
            // The save route returns only a message, not the new id, so success is checked through
            // its text first.
            Assert.Equal("Data Saved Successfully", saved["responseModel"]["data"].ToString());
            // The id comes straight from ProductionBatch; MAX picks the newest batch if a heat
            // number was ever saved twice.
            return Convert.ToInt64(Sql("SELECT MAX(BatchId) FROM ProductionBatch WHERE HeatNo = @HeatNo", new { HeatNo = heatNo }).Rows[0][0]);
        }

        /// <summary>
        /// Posts only the fields that a melting heat's log sheet needs. The route matches the heat
        /// by heatNo, so it can only succeed after SaveHeat has stored that heat. A heat saved from
        /// 1000 to 1450 on the meter reads back as 450 units consumed.
        /// </summary>
        private Task<JObject> SaveHeatProperties(string heatNo, string start, string end, double meterFrom, double meterTo) =>
            _Api.Post("Melting/AddMeltingHeatProperties", new
            {
                heatNo, logSheetNo = "LS" + heatNo, startTime = start, endTime = end, startMeterReading = meterFrom, endMeterReading = meterTo,
                meltingTemp = 1500, firstBoxPouringTemp = 1420, lasttBoxPouringTemp = 1380
            });

        /// <summary>
        /// Writes the casting master row directly with a fresh GUID as its id, under entity 1. The
        /// net and gross weights given here are per piece; the registers multiply them by the
        /// poured quantity.
        /// </summary>
        private static string NewCasting(string name, double net, double gross)
        {
            string id = Guid.NewGuid().ToString();
            Sql("INSERT INTO CastingMaster (CastingId, CastingCode, CastingName, EntityId, NetWeight, GrossWeight) VALUES (@Id, @Code, @Name, 1, @Net, @Gross)",
                new { Id = id, Code = "CC" + name, Name = name, Net = net, Gross = gross });
            return id;
        }

        /// <summary>
        /// Saves a pouring of the castings (id, quantity, net, gross, heat code) and answers its BatchId.
        /// </summary>
        private async Task<long> SavePouring(string batchNo, string heatCode, params (string Id, int Qty, double Net, double Gross, string HeatCode)[] castings)
        {
            // The casting grid carries every casting, but the BOQ, core and mold type grids are
            // built only for castings[0]. The core and mold quantities equal that casting's pour
            // quantity. HeatCodeDetail lists only castings given their own heat code; the others
            // are sent without one.
            var saved = await _Api.Post("Pouring/InsertPouringEntry", new
            {
                EntityId = 1, PlantId = 1, batchno = batchNo, EntryNo = "E" + batchNo, Productiondate = Day, HeatCode = heatCode, CustomerCode = "CUST" + batchNo,
                batch = castings.Select(c => new { CastingID = c.Id, NetWeight = c.Net, GrossWeight = c.Gross, ProdQnty = c.Qty, Cavity = 1, c.HeatCode }),
                bOQs = new[] { new { PurchaseItemId = Guid.NewGuid(), ItemName = "Sleeve" + batchNo, CastingID = castings[0].Id, Qty = 4.0 } },
                rRs = new[] { new { PurchaseItemId = Guid.NewGuid(), ItemName = "Runner", RRQty = 7.5 } },
                coreAlls = new[] { new { CoreId = Guid.NewGuid(), CastingID = castings[0].Id, Qty = castings[0].Qty } },
                moldTypeIdXMLs = new[] { new { PatternId = Guid.NewGuid(), MoldType = Guid.NewGuid(), CastingID = castings[0].Id, PourQty = castings[0].Qty } },
                HeatCodeDetail = castings.Where(c => c.HeatCode != null).Select(c => new { CastingID = c.Id, c.HeatCode, c.Qty })
            });
            // Unlike the melting save, the pouring save answers with the new BatchId itself as
            // responseModel.
            long batchId = (long)saved["responseModel"];
            Assert.True(batchId > 0);
            return batchId;
        }

        [Fact]
        public async Task MeltingHeatPropertiesShowOnTheLogSheetAndTheStartTime()
        {
            string heatNo = "H" + Unique();
            long batchId = await SaveHeat(heatNo, "F" + heatNo);

            // From the start to the end time is 90 minutes, and the meter moves from 1000 to 1450;
            // both figures are asserted on the log sheet below.
            var saved = await SaveHeatProperties(heatNo, "2024-03-05T08:00:00", "2024-03-05T09:30:00", 1000, 1450);
            Assert.Equal("Data Saved Successfully", saved["responseModel"]["data"].ToString());

            // The log sheet answer holds two tables: the heat header in Table and its charge lines
            // in Table1.
            var sheet = await _Api.Post("Melting/GetMeltingLogSheet", new { batchId, active = true, totalCastingInLogSheet = true });
            var heat = sheet["responseModel"][0]["Table"][0];
            Assert.Equal("LS" + heatNo, heat["LogsheetNo"].ToString());
            Assert.Equal("90", heat["TimeDuration"].ToString());
            Assert.Equal(1500, (double)heat["MeltingTemp"]);
            Assert.Equal(1380, (double)heat["LastBoxPouringTemp"]);
            Assert.Equal(450, (double)heat["ElectricMeterReadingUnitConsumed"]);
            // These are the default charge quantities from SaveHeat, in the order they were
            // posted.
            Assert.Equal(new[] { 400.0, 100.0 }, sheet["responseModel"][1]["Table1"].Select(r => (double)r["ChargingQty"]));
            Assert.Equal("Item0 <" + heatNo + ">", sheet["responseModel"][1]["Table1"][0]["ItemName"].ToString());

            var start = await _Api.Post("Melting/GetMeltingStartTime", new { Batchid = batchId, EntityId = 1, PlantId = 1 });
            // Only the start of the string is compared, so any fraction or date format suffix the
            // route appends does not matter.
            Assert.StartsWith("2024-03-05 08:00:00", start["responseModel"][0]["StartTime"].ToString());
        }

        [Fact]
        public async Task MeltingRefusesHeatPropertiesWithoutAHeatAndAnEntryWithoutItsFields()
        {
            // An empty heat number is rejected by validation before any save, so errorDetails
            // names the field and no data message is returned.
            var properties = await SaveHeatProperties("", "2024-03-05T08:00:00", "2024-03-05T09:00:00", 0, 10);
            Assert.Equal("heatNo", properties["responseModel"]["errorDetails"][0]["fieldName"].ToString());
            Assert.Null(properties["responseModel"]["data"]?.Value<string>());

            // A well-formed heat number that no melting entry uses passes validation but fails at
            // save, which gives the generic error text instead of field errors.
            var unknown = await SaveHeatProperties("H" + Unique(), "2024-03-05T08:00:00", "2024-03-05T09:00:00", 0, 10);
            Assert.Equal("Oops something went wrong", unknown["responseModel"]["data"].ToString());

            // This entry omits furnace and transactions as well as EntityId and PlantId. Only the
            // first two are expected in errorDetails, and in exactly this order.
            var entry = await _Api.Post("Melting/AddMeltingTransactions", new { shift = "A", heatNo = "H" + Unique(), metal = "M", melter = "R", metalCharge = "C", meltingDate = Day });
            var fields = entry["responseModel"]["errorDetails"].Select(e => e["fieldName"].ToString()).ToArray();
            Assert.Equal(new[] { "furnace", "transactions" }, fields);
        }

        [Fact]
        public async Task MeltingHeatKeepsThePlantAndEntityItWasSavedFor()
        {
            // Both heats share one furnace name, so each count and list below that filters by
            // furnace covers just these two heats.
            string furnace = "F" + Unique();
            long first = await SaveHeat("H" + Unique(), furnace);
            long second = await SaveHeat("H" + Unique(), furnace);

            var pending = await _Api.Post("Melting/GetPendingHeatDetails", new { EntityId = 1, PlantId = 1 });
            Assert.Contains(pending["responseModel"], r => r["BatchId"].ToString() == first.ToString());
            Assert.Contains(pending["responseModel"], r => r["BatchId"].ToString() == second.ToString());

            var dateWise = await _Api.Post("Melting/GetDateWiseHeatDtl", new { EntityId = 1, PlantId = 1, meltingDate = Day });
            // The date-wise list is not filtered by furnace on the server, so the count is taken
            // on the client over the rows for this furnace.
            Assert.Equal(2, dateWise["responseModel"].Count(r => r["Furnace"].ToString() == furnace));

            var register = await _Api.Post("MeltingEntry/GetDataForRegisterMelting", new { EntityID = 1, PlantIdString = "1", Furnace = furnace });
            // The register lists the newest batch first, so the second heat saved comes before the
            // first.
            Assert.Equal(new[] { second, first }, Rows(register).Select(r => (long)r["BatchId"]));
            var otherPlant = await _Api.Post("MeltingEntry/GetTotalRecords", new { EntityID = 1, PlantIdString = "2", Furnace = furnace });
            // The same furnace asked for plant 2 gives zero, because both heats were saved for
            // plant 1.
            Assert.Equal(0, (int)otherPlant["responseModel"]);
        }

        [Fact]
        public async Task MeltingEntryRegisterFiltersDownloadsAndDeletesAHeat()
        {
            string furnace = "F" + Unique(), heatNo = "H" + Unique();
            // The kept heat charges 400 + 100 = 500 and the heat deleted later charges 250 + 50 =
            // 300. The register, newest first, therefore shows 300 then 500.
            long kept = await SaveHeat(heatNo, furnace, "A", null, 400, 100);
            long deleted = await SaveHeat("H" + Unique(), furnace, "B", null, 250, 50);

            var register = await _Api.Post("MeltingEntry/GetDataForRegisterMelting", new { EntityID = 1, PlantIdString = "1", DateFrom = Day, DateTo = Day, Furnace = furnace });
            Assert.Equal(new[] { 300.0, 500.0 }, Rows(register).Select(r => (double)r["ChargedQty"]));
            // Only the second heat was saved on shift B, so the shift filter alone, with no plant
            // or date, narrows the furnace to that one batch.
            var byShift = await _Api.Post("MeltingEntry/GetDataForRegisterMelting", new { EntityID = 1, Furnace = furnace, Shift = "B" });
            Assert.Equal(deleted, (long)Rows(byShift).Single()["BatchId"]);
            var byHeat = await _Api.Post("MeltingEntry/GetTotalRecords", new { EntityID = 1, HeatCode = heatNo });
            Assert.Equal(1, (int)byHeat["responseModel"]);

            // The download returns the batch's charge lines, one row for each posted quantity.
            var download = await _Api.Post("MeltingEntry/MeltingDetailDownload", new { EntityID = 1, Furnace = furnace, Batch_Id = kept });
            Assert.Equal(new[] { 400.0, 100.0 }, download["responseModel"].Select(r => (double)r["Qty"]));
            var consumption = await _Api.Post("MeltingEntry/FetchConsumptionDataProductionMeltingForPouring", new { EntityID = 1, Batch_Id = kept });
            Assert.Equal(500.0, consumption["responseModel"].Sum(r => (double)r["chargingQty"]));

            // The check must return zero, meaning no pouring refers to this heat, before the
            // delete is tried.
            Assert.Equal(0, (int)(await _Api.Post("MeltingEntry/CheckMakePouringForMeltingAsync", new { EntityID = 1, Batch_Id = deleted }))["responseModel"]);
            // The first delete removes rows and reports a positive count. The second repeats it on
            // the same batch and finds nothing left, so it reports zero.
            Assert.True((int)(await _Api.Post("MeltingEntry/DeleteProductionSandAsync", new { EntityID = 1, Batch_Id = deleted }))["responseModel"] > 0);
            Assert.Equal(0, (int)(await _Api.Post("MeltingEntry/DeleteProductionSandAsync", new { EntityID = 1, Batch_Id = deleted }))["responseModel"]);

            var after = await _Api.Post("MeltingEntry/GetTotalRecords", new { EntityID = 1, Furnace = furnace });
            Assert.Equal(1, (int)after["responseModel"]);
            // The deletion is written to the edit log as a single entry whose Action is "Delete".
            var log = await _Api.Post("MeltingEntry/GeteditlogMeltingEntryAsync", new { EntityID = 1, Batch_Id = deleted });
            Assert.Equal("Delete", log["responseModel"].Single()["Action"].ToString());
        }

        [Fact]
        public async Task MeltingDashboardSumsTheHeatsOfTheFurnace()
        {
            string furnace = "F" + Unique(), firstNo = "H" + Unique(), secondNo = "H" + Unique();
            // The two heats charge 400 + 100 and 300, 800 in all. Their properties give 90 and 60
            // minutes, so the average heat time is 75. They give meter spans of 450 and 300, so
            // 750 units are consumed.
            long first = await SaveHeat(firstNo, furnace, "A", null, 400, 100);
            long second = await SaveHeat(secondNo, furnace, "B", null, 300);
            await SaveHeatProperties(firstNo, "2024-03-05T08:00:00", "2024-03-05T09:30:00", 1000, 1450);
            await SaveHeatProperties(secondNo, "2024-03-05T10:00:00", "2024-03-05T11:00:00", 1450, 1750);
            // This extra consumption row on the first heat charges 0 and records 25 kg lost, so
            // the charged total stays 800 and the burn loss becomes 25.
            Sql("INSERT INTO BatchChargeConsumption (BatchId, EntityId, PurchaseItemId, Type, ChargingQty, LossKg) VALUES (@BatchId, 1, @Item, 'C', 0, 25)",
                new { BatchId = first, Item = Guid.NewGuid().ToString() });
            // The first heat passes on its single chemistry reading, while the second needs a
            // second reading. One of two heats is first time right, which gives the 50 asserted
            // below.
            await _Api.Post("HeatPropertiesData/UpdateProductionDetailsByBatchID", new { BatchId = first, EntityId = 1, ChemFirstReading = "C 3.4", IsOK = true });
            await _Api.Post("HeatPropertiesData/UpdateProductionDetailsByBatchID", new { BatchId = second, EntityId = 1, ChemFirstReading = "C 3.1", ChemSecondReading = "C 3.5", IsOK = true });
            var filter = new { EntityId = 1, PlantIdString = "1", DateFrom = Day, DateTo = Day, Furnace = furnace };

            // The KPI answer wraps its single row in responseModel[0].Table.
            var kpi = (await _Api.Post("MeltingDashboard/GetKPIData", filter))["responseModel"][0]["Table"][0];
            Assert.Equal(2, (int)kpi["TotalHeats"]);
            Assert.Equal(800, (double)kpi["ChargedQty"]);
            Assert.Equal(25, (double)kpi["BurnLossKg"]);
            Assert.Equal(75, (double)kpi["AvgHeatTime"]);
            Assert.Equal(50, (double)kpi["FirstTimeRightPer"]);

            var furnaceRow = (await _Api.Post("MeltingDashboard/FurnaceData", filter))["responseModel"].Single();
            Assert.Equal(75, (double)furnaceRow["AvgHeatTime"]);
            var day = (await _Api.Post("MeltingDashboard/DayWiseMeltingSummary", filter))["responseModel"].Single();
            Assert.Equal(800, (double)day["ChargedQty"]);
            var heats = (await _Api.Post("MeltingDashboard/HeatWiseDetails", filter))["responseModel"];
            // Heat-wise details list the first heat before the second, the reverse of the register
            // order seen earlier.
            Assert.Equal(new[] { "90", "60" }, heats.Select(h => h["TimeDuration"].ToString()));
            var power = (await _Api.Post("MeltingDashboard/GetDayWisePowerConsuption", filter))["responseModel"].Single();
            Assert.Equal(750, (double)power["UnitConsumed"]);
            // Units per kg is 750 / 800 = 0.9375, which appears as 0.938.
            Assert.Equal(0.938, (double)power["UnitPerKg"]);
            var burnLoss = (await _Api.Post("MeltingDashboard/BurnLossDetails", filter))["responseModel"];
            // The first heat loses 25 kg out of the 500 it charged, so its burn loss is 5 percent.
            // The second heat has no loss row and shows 0.
            Assert.Equal(new[] { 5.0, 0.0 }, burnLoss.Select(h => (double)h["BurnLossPer"]));
            var firstTimeRight = (await _Api.Post("MeltingDashboard/FirstTimeRightChemistry", filter))["responseModel"].Single();
            Assert.Equal(1, (double)firstTimeRight["FirstTimeRightHeats"]);
            var okHeats = (await _Api.Post("MeltingDashboard/FirstTimeRightOKHeat", filter))["responseModel"];
            Assert.Equal(firstNo, okHeats.Single()["HeatNo"].ToString());
            var details = (await _Api.Post("MeltingDashboard/FirstTimeRightHeatDetails", filter))["responseModel"];
            Assert.Equal(new[] { 1, 0 }, details.Select(h => (int)h["IsFirstTimeRight"]));
        }

        [Fact]
        public async Task PouringSavesItsGridsAndEditsThem()
        {
            string name = Unique();
            string big = NewCasting("Big" + name, 10, 12), small = NewCasting("Small" + name, 5, 6);
            // The big casting carries its own heat code while the small one carries none. The BOQ,
            // core and mold grids are built from the big casting, whose quantity is 4.
            long first = await SavePouring("P" + name, "H" + name, (big, 4, 10, 12, "HC" + name), (small, 3, 5, 6, null));
            long second = await SavePouring("Q" + name, "G" + name, (small, 2, 5, 6, null));
            var batch = new { EntityId = 1, PlantId = 1, BatchId = first };

            var castings = (await _Api.Post("Pouring/FetchProductionCastingData", batch))["responseModel"];
            Assert.Equal(new[] { "Big" + name, "Small" + name }, castings.Select(c => c["CastingName"].ToString()));
            // A casting without its own heat code reads back with the pouring's HeatCode, "H" +
            // name.
            Assert.Equal(new[] { "HC" + name, "H" + name }, castings.Select(c => c["HeatCode"].ToString()));
            Assert.Equal(4.0, (double)(await _Api.Post("Pouring/FetchCoreDetailPouringForMelting", batch))["responseModel"].Single()["Qty"]);
            Assert.Equal(4.0, (double)(await _Api.Post("Pouring/FetchAllMoldTypeDetailForEditByBatchIdPouringForMelting", batch))["responseModel"].Single()["PourQty"]);
            Assert.Equal("Sleeve" + "P" + name, (await _Api.Post("Pouring/FetchBOQDetail", batch))["responseModel"].Single()["ItemName"].ToString());
            Assert.Equal(7.5, (double)(await _Api.Post("Pouring/FetchRRValueForMeltingPouring", batch))["responseModel"].Single()["RRQty"]);
            Assert.Equal("HC" + name, (await _Api.Post("Pouring/FetchHeatCodeHistoryEdit", batch))["responseModel"].Single()["HeatCode"].ToString());
            // The second pouring is read without a PlantId and still returns its one casting row
            // with quantity 2.
            Assert.Equal(2, (int)(await _Api.Post("Pouring/FetchProductionCastingData", new { EntityId = 1, BatchId = second }))["responseModel"].Single()["ProdQnty"]);

            // The edit sends a casting grid with only the small casting at quantity 9 and a new
            // customer code. Afterwards exactly one casting row is expected, with those values.
            var edited = await _Api.Post("Pouring/UpdateProductionSandPouringForMeltingAsync", new
            {
                EntityId = 1, PlantId = 1, BatchId = first, batchno = "P" + name, EntryNo = "E" + name, Productiondate = Day, HeatCode = "H" + name, CustomerCode = "NEW" + name,
                batch = new[] { new { CastingID = small, NetWeight = 5.0, GrossWeight = 6.0, ProdQnty = 9, Cavity = 1 } }
            });
            // The update answers with the BatchId it edited.
            Assert.Equal(first, (long)edited["responseModel"]);
            var after = (await _Api.Post("Pouring/FetchProductionEditDataSandPouringForMelting", batch))["responseModel"].Single();
            Assert.Equal(9, (int)after["ProdQnty"]);
            Assert.Equal("NEW" + name, after["CustomerCode"].ToString());
        }

        [Fact]
        public async Task PouringFindsAHeatCodeUsedByAnotherPouring()
        {
            string name = Unique(), casting = NewCasting("Dup" + name, 5, 6);
            // This pouring is the only one that uses the heat code "HC" + name.
            long batchId = await SavePouring("P" + name, "H" + name, (casting, 2, 5, 6, "HC" + name));

            // CheckHeatCode is true when a batch other than the given one uses the code. BatchId 0
            // matches no saved batch, so it reports the code as taken. Passing the owning batch's
            // own id reports it free.
            Assert.True((bool)(await _Api.Post("Pouring/CheckHeatCode", new { EntityId = 1, BatchId = 0, HeatCode = "HC" + name }))["responseModel"]);
            Assert.False((bool)(await _Api.Post("Pouring/CheckHeatCode", new { EntityId = 1, BatchId = batchId, HeatCode = "HC" + name }))["responseModel"]);
            // ValidateHeatCode answers the other way round: false for a code already used and true
            // for an unused one.
            Assert.False((bool)(await _Api.Post("Pouring/ValidateHeatCode", new { EntityId = 1, BatchId = 0, HeatCode = "HC" + name }))["responseModel"]);
            Assert.True((bool)(await _Api.Post("Pouring/ValidateHeatCode", new { EntityId = 1, BatchId = 0, HeatCode = "NEW" + name }))["responseModel"]);
        }

        [Fact]
        public async Task PouringSpreadsTheProducedQuantityOverTheOrdersAndThePlan()
        {
            // The casting id is a fresh GUID with no master row, because the spread works only on
            // the order XML and plan rows sent in the request.
            string casting = Guid.NewGuid().ToString();
            // Two pending orders: A needs 4 and already shows 3 poured, B needs 10 and shows 0.
            string orders = "<DocumentElement>" + string.Concat(new[] { ("A", 4, 3), ("B", 10, 0) }.Select(o =>
                $"<OrderDetailTable><CustomerOrderNo>{o.Item1}</CustomerOrderNo><PendingQty>{o.Item2}</PendingQty><PourQty>{o.Item3}</PourQty></OrderDetailTable>")) + "</DocumentElement>";
            // With 8 produced, A is filled to its pending 4 and the other 4 go to B. With 3
            // produced, A takes all 3 and B gets 0. The PourQty values sent in the XML do not
            // carry into the answer.
            foreach (var (produced, poured) in new[] { (8, "A:4 B:4"), (3, "A:3 B:0") })
            {
                var spread = await _Api.Post("Pouring/GetSetOrderDetails", new { EntityId = 1, CastingId = casting, PRODQNTY = produced, ORDERDETAILSXML = orders });
                Assert.Equal(poured, string.Join(" ", spread["responseModel"].Select(o => o["CustomerOrderNo"] + ":" + o["PourQty"])));
            }

            // Three plan rows of 30, 20 and 10 are sent with nothing yet marked as actual.
            var plan = new[] { 30, 20, 10 }.Select(q => new
            {
                CastingId = casting, PlanId = Guid.NewGuid().ToString(), PlanQty = q, PlanDate = "05 Mar 2024", ActualDate = "", ActualQty = 0, ActualMoldQty = 0,
                MyReasonId = "", NotMatchedQty = 0, NotMatchedDate = 0, OldActualQty = 0, Cavity = 0
            });
            var grid = await _Api.Post("Pouring/FillUpPlanningRecordAsync", new { EntityId = 1, Productiondate = Day, DTBATCH = new[] { new { CastingID = casting, OkQnty = 45 } }, DTREASONMASTER = plan });
            // The 45 good castings fill the plans in order: 30 goes to the first plan, the
            // remaining 15 to the second, and nothing to the third.
            Assert.Equal(new[] { 30, 15, 0 }, grid["responseModel"].Select(r => (int)r["ActualQty"]));
        }

        [Fact]
        public async Task PouringRegisterSumsWeightsChangesTheCustomerCodeAndDeletes()
        {
            string name = Unique(), casting = NewCasting("Reg" + name, 10, 12);
            // Two pourings of the same casting, with 4 and then 3 pieces at net 10 and gross 12
            // each.
            long first = await SavePouring("P" + name, "H" + name, (casting, 4, 10, 12, null));
            long second = await SavePouring("Q" + name, "G" + name, (casting, 3, 10, 12, null));
            var filter = new { EntityId = 1, PlantIdString = "1", CastingId = casting };

            var rows = (await _Api.Post("PouringRegister/FetchProductionDetailsSandAsync", filter))["responseModel"];
            // Rows come newest first, so the weights are 3 × 12 = 36 and 4 × 12 = 48 gross, and 3
            // × 10 = 30 and 4 × 10 = 40 net.
            Assert.Equal(new[] { second, first }, rows.Select(r => (long)r["BatchId"]));
            Assert.Equal(new[] { 36.0, 48.0 }, rows.Select(r => (double)r["GrossWeight"]));
            Assert.Equal(new[] { 30.0, 40.0 }, rows.Select(r => (double)r["NetWeight"]));

            var changed = await _Api.Post("PouringRegister/UpdateCustomerCodeAsync", new { EntityId = 1, BatchId = first, CustomerCode = "NEW" + name });
            Assert.True((bool)changed["isSuccess"]);
            // Filtering by the first pouring's heat code alone finds just that batch, now with its
            // changed customer code.
            var byHeat = (await _Api.Post("PouringRegister/FetchProductionDetailsSandAsync", new { EntityId = 1, HeatCode = "H" + name }))["responseModel"].Single();
            Assert.Equal("NEW" + name, byHeat["CustomerCode"].ToString());

            await _Api.Post("PouringRegister/DeleteProductionSandAsync", new { EntityId = 1, BatchId = second });
            // After the second pouring is deleted, the casting filter counts only the first.
            Assert.Equal(1, (int)(await _Api.Post("PouringRegister/FetchTotalProductionRecordsSandAsync", filter))["responseModel"]);
            var log = (await _Api.Post("PouringRegister/FetchEditLogPouringEntryAsync", new { EntityId = 1, BatchId = first }))["responseModel"];
            // The first pouring's log holds its insert followed by the customer code change.
            Assert.Equal(new[] { "Insert", "CustomerCode" }, log.Select(l => l["Action"].ToString()));
        }

        [Fact]
        public async Task HeatReadsElementsAgainstTheGradeLimitsAndSavesGeneralDetails()
        {
            string name = Unique(), metal = "Grade" + name;
            // The metal master name is the same text passed to SaveHeat as the heat's metal, so
            // the grade limits can be found from the heat.
            long metalId = Insert("INSERT INTO MetalMaster (MetalName, EntityId) VALUES (@Name, 1)", new { Name = metal });
            long carbon = Insert("INSERT INTO SpectroElement (ElementName, ElementType) VALUES ('C', 'Chemical')");
            // Silicon gets DisplayOrder 1 and carbon none; the elements still come back in the
            // order C then Si.
            long silicon = Insert("INSERT INTO SpectroElement (ElementName, ElementType, DisplayOrder) VALUES ('Si', 'Chemical', 1)");
            Sql("INSERT INTO MetalGradeProperty (MetalId, ElementId, `MinValue`, `MaxValue`) VALUES (@Metal, @C, 3.2, 3.6), (@Metal, @Si, 2.0, 2.6)",
                new { Metal = metalId, C = carbon, Si = silicon });
            long batchId = await SaveHeat("H" + name, "F" + name, "A", metal);

            // Achieved readings are sent by element id: carbon 3.4 and silicon 2.4, both inside
            // their grade limits.
            var saved = await _Api.Post("Heat/UpdateHeatElementsDetails", new
            {
                BatchId = batchId, TabName = 1,
                lstHeatElementsAchievedData = new[] { new { GradePrimeId = carbon, ElementsAchieved1 = "3.4" }, new { GradePrimeId = silicon, ElementsAchieved1 = "2.4" } }
            });
            Assert.Equal("Data updated successfully", saved["message"].ToString());
            var elements = (await _Api.Post("Heat/GetHeatElementDetails", new { batchID = batchId, TabName = 1, TCITM = 0 }))["responseModel"];
            Assert.Equal(new[] { "C", "Si" }, elements.Select(e => e["elementsName"].ToString()));
            // The minimum limits read back as text with four decimal places.
            Assert.Equal(new[] { "3.2000", "2.0000" }, elements.Select(e => e["elementsMin"].ToString()));
            Assert.Equal(new[] { "3.4", "2.4" }, elements.Select(e => e["elementsAchieved1"].ToString()));
            Assert.Equal(metal, elements[0]["gradeName"].ToString());

            var general = await _Api.Post("Heat/UpdateHeatGeneralDetails", new { BatchID = batchId, TabName = 1, LogsheetNo = "LS" + name, TimeDuration = "75", Remarks = "ok" });
            Assert.Equal("Data updated successfully", general["message"].ToString());
            var details = (await _Api.Post("Heat/GetHeatGeneralDetails", new { batchID = batchId, TabName = 1 }))["responseModel"];
            Assert.Equal("LS" + name, details["logsheetNo"].ToString());
            Assert.Equal("3.4000", details["carbonPercentage"].ToString());
            // 4.2000 equals the carbon reading plus a third of the silicon reading, 3.4 + 2.4 / 3.
            Assert.Equal("4.2000", details["cePercentage"].ToString());
            var heats = (await _Api.Post("Heat/GetHeatNumbers", new { ProductionDate = "2024-03-05", EntityID = 1, PlantId = "1" }))["responseModel"];
            Assert.Contains(heats, h => (long)h["batchId"] == batchId);

            // A batch id that does not exist makes the update fail with the generic error message
            // and isSuccess false.
            var unknown = await _Api.Post("Heat/UpdateHeatGeneralDetails", new { BatchID = -1, TabName = 1 });
            Assert.Equal("The application has encountered an unknown error.", unknown["message"].ToString());
            Assert.False((bool)unknown["isSuccess"]);
        }

        [Fact]
        public async Task HeatPropertiesSavesReadingsRemarkAndOkFlag()
        {
            string name = Unique(), casting = NewCasting("HP" + name, 10, 12);
            long melted = await SaveHeat("H" + name, "F" + name);
            long poured = await SavePouring("P" + name, "G" + name, (casting, 5, 10, 12, null));

            // The same update route is used for a melting batch and for a pouring batch, and each
            // gets a different OK flag.
            foreach (var (batchId, ok) in new[] { (melted, true), (poured, false) })
            {
                var saved = await _Api.Post("HeatPropertiesData/UpdateProductionDetailsByBatchID", new
                {
                    BatchId = batchId, EntityId = 1, ChemFirstReading = "C 3.4 " + batchId, MechanicalReading = "UTS 450", MicroStructureReading = "Nodular 90", Remark = "R" + batchId, IsOK = ok
                });
                Assert.True((bool)saved["isSuccess"]);
            }
            // Reading the melting batch back returns the readings and remark saved for its own id,
            // so the two saves did not overwrite each other.
            var record = (await _Api.Post("HeatPropertiesData/FetchHeatRecord", new { BatchId = melted, EntityId = 1 }))["responseModel"].Single();
            Assert.Equal("C 3.4 " + melted, record["ChemFirstReading"].ToString());
            Assert.Equal("Nodular 90", record["MicroStructureReading"].ToString());
            Assert.Equal("R" + melted, record["Remarks"].ToString());
            Assert.True((bool)record["IsOK"]);
            Assert.False((bool)(await _Api.Post("HeatPropertiesData/FetchHeatRecord", new { BatchId = poured, EntityId = 1 }))["responseModel"].Single()["IsOK"]);

            var castings = (await _Api.Post("HeatPropertiesData/FetchProductionDetailsByBatchID", new { BatchId = poured, EntityId = 1 }))["responseModel"];
            Assert.Equal("HP" + name, castings.Single()["CastingName"].ToString());
            // The grade name is the metal that SaveHeat used by default, "Metal" followed by the
            // heat number.
            var grade = (await _Api.Post("HeatPropertiesData/FetchGradeFromBatchID", new { BatchId = melted, EntityId = 1 }))["responseModel"].Single();
            Assert.Equal("MetalH" + name, grade["GradeName"].ToString());
        }

        [Fact]
        public async Task HeatPropertiesRegisterFiltersByCastingAndHeat()
        {
            string name = Unique(), casting = NewCasting("HR" + name, 10, 12);
            long first = await SavePouring("P" + name, "H" + name, (casting, 5, 10, 12, null));
            long second = await SavePouring("Q" + name, "G" + name, (casting, 2, 10, 12, null));
            // Only the second pouring gets a mechanical reading, yet both pourings appear in the
            // register below.
            await _Api.Post("HeatPropertiesData/UpdateProductionDetailsByBatchID", new { BatchId = second, EntityId = 1, MechanicalReading = "UTS 480", IsOK = true });

            var byCasting = (await _Api.Post("HeatProperties/GetProductionHeatProperies", new { EntityId = 1, PlantIdString = "1", CastingId = casting }))["responseModel"];
            Assert.Equal(new[] { second, first }, byCasting.Select(r => (long)r["BatchId"]));
            Assert.Equal("UTS 480", byCasting[0]["MechanicalReading"].ToString());
            // The first pouring saved "H" + name as its heat code and the second "G" + name, so
            // the heat code filter finds only the first.
            var byHeat = (await _Api.Post("HeatProperties/GetProductionHeatProperies", new { EntityId = 1, HeatCode = "H" + name }))["responseModel"];
            Assert.Equal(first, (long)byHeat.Single()["BatchId"]);
        }

        [Fact]
        public async Task HeatTreatmentRegisterListsCyclesWithTheirCastings()
        {
            string name = Unique(), casting = NewCasting("HT" + name, 10, 12);
            long batchId = await SavePouring("P" + name, "H" + name, (casting, 6, 10, 12, null));
            // Two cycles of one type with the same cycle number, on consecutive days. Each ends
            // 150 minutes after it starts, and its treatment date equals its start time.
            long[] ids = new[] { ("Anneal" + name, "2024-03-06 08:00:00", 4), ("Anneal" + name, "2024-03-07 08:00:00", 2) }.Select(t => Insert(
                "INSERT INTO HeatTreatment (TreatmentDate, CycleNo, CycleType, FurnaceName, StartTime, EndTime, Temperature, EntityId, PlantId) " +
                "VALUES (@Start, @Cycle, @Type, 'HT furnace', @Start, DATE_ADD(@Start, INTERVAL 150 MINUTE), 900, 1, 1)",
                new { Start = t.Item2, Cycle = "C" + name, Type = t.Item1 })).ToArray();
            // The first cycle treats 4 pieces of the poured casting and the second 2.
            Sql("INSERT INTO HeatTreatmentCasting (HeatTreatmentId, BatchId, CastingId, Qty) VALUES (@A, @Batch, @Casting, 4), (@B, @Batch, @Casting, 2)",
                new { A = ids[0], B = ids[1], Batch = batchId, Casting = casting });
            var filter = new { EntityId = 1, PlantIdString = "1", CycleNo = "C" + name };

            var rows = (await _Api.Post("HeatTratment/GetDataForRegister", filter))["responseModel"];
            // Cycles are listed newest first, so the later one comes first with its 2 pieces.
            Assert.Equal(new[] { ids[1], ids[0] }, rows.Select(r => (long)r["HeatTreatmentId"]));
            Assert.Equal(new[] { 2.0, 4.0 }, rows.Select(r => (double)r["TotalQty"]));
            Assert.Equal(2, (int)(await _Api.Post("HeatTratment/GetTotalRecords", filter))["responseModel"]);
            // A DateFrom on the second cycle's day leaves out the earlier cycle.
            var later = (await _Api.Post("HeatTratment/GetDataForRegister", new { EntityId = 1, CycleNo = "C" + name, DateFrom = "2024-03-07T00:00:00" }))["responseModel"];
            Assert.Equal(ids[1], (long)later.Single()["HeatTreatmentId"]);

            var castings = (await _Api.Post("HeatTratment/GetCastingHTDetail", new { EntityId = 1, HeatTreatmentId = ids[0] }))["responseModel"].Single();
            // The casting detail shows the pouring's heat code as HeatNo.
            Assert.Equal("H" + name, castings["HeatNo"].ToString());
            var time = (await _Api.Post("HeatTratment/GetTimeDetails", new { EntityId = 1, HeatTreatmentId = ids[0] }))["responseModel"].Single();
            Assert.Equal(150, (int)time["DurationMinutes"]);
            Assert.Contains((await _Api.Post("HeatTratment/GetCycleType", new { EntityId = 1 }))["responseModel"], c => c["CycleType"].ToString() == "Anneal" + name);
            var download = (await _Api.Post("HeatTratment/GetDataForDownload", filter))["responseModel"];
            Assert.Equal(new[] { "HT" + name, "HT" + name }, download.Select(r => r["CastingName"].ToString()));
        }

        [Fact]
        public async Task MechanicalInspectionRegisterListsTheHeatsInspections()
        {
            string name = Unique(), casting = NewCasting("MI" + name, 10, 12);
            long batchId = await SavePouring("P" + name, "H" + name, (casting, 5, 10, 12, "HC" + name));
            // Two inspections of the same batch, one passed and one rejected the next day.
            Sql("INSERT INTO MechanicalInspection (InspectionDate, BatchId, CastingId, HeatCode, TensileStrength, Hardness, Result, EntityId, PlantId) " +
                "VALUES ('2024-03-06', @Batch, @Casting, @Code, 450, 180, 'OK', 1, 1), ('2024-03-07', @Batch, @Casting, @Code, 390, 170, 'Rejected', 1, 1)",
                new { Batch = batchId, Casting = casting, Code = "HC" + name });
            var filter = new { EntityId = 1, PlantIdString = "1", BatchId = batchId };

            var rows = (await _Api.Post("MechanicalInspection/GetDataForRegister", filter))["responseModel"];
            // Inspections are listed newest first, so the rejected one comes before the passed
            // one.
            Assert.Equal(new[] { "Rejected", "OK" }, rows.Select(r => r["Result"].ToString()));
            Assert.Equal(new[] { 390.0, 450.0 }, rows.Select(r => (double)r["TensileStrength"]));
            Assert.Equal("MI" + name, rows[0]["CastingName"].ToString());
            Assert.Equal(2, (int)(await _Api.Post("MechanicalInspection/GetTotalRecords", filter))["responseModel"]);
            // A DateFrom on the later day counts only the rejected inspection.
            Assert.Equal(1, (int)(await _Api.Post("MechanicalInspection/GetTotalRecords", new { EntityId = 1, BatchId = batchId, DateFrom = "2024-03-07T00:00:00" }))["responseModel"]);

            Assert.Equal("HC" + name, (await _Api.Post("MechanicalInspection/GetHeatCode", filter))["responseModel"].Single()["HeatCode"].ToString());
            Assert.Equal(5.0, (double)(await _Api.Post("MechanicalInspection/GetCastingDetail", filter))["responseModel"].Single()["ProdQnty"]);
            // Returns 1 because a pouring exists for the batch being inspected.
            Assert.Equal(1, (int)(await _Api.Post("MechanicalInspection/CheckPouringExists", filter))["responseModel"]);
        }

        [Fact]
        public async Task InspectionIntimationRegisterShowsEachReceivedItemWithItsResult()
        {
            string grnNo = "GRN" + Unique();
            long grnId = Insert("INSERT INTO GRN (GRNNo, GRNDate, EntityId, PlantId) VALUES (@No, '2024-03-05', 1, 1)", new { No = grnNo });
            // The GRN has two items of 100 and 40; only the first is given an inspection result.
            long inspected = Insert("INSERT INTO GRNItem (GRNId, Qty) VALUES (@Id, 100)", new { Id = grnId });
            Sql("INSERT INTO GRNItem (GRNId, Qty) VALUES (@Id, 40); INSERT INTO SampleMaterialInspection (GRNItemId, Result, Remarks, EntityId) VALUES (@Item, 'Accepted', 'fine', 1)",
                new { Id = grnId, Item = inspected });
            var filter = new { EntityId = 1, PlantIdString = "1", GRNNo = grnNo };

            var rows = (await _Api.Post("InspecationIntimationRegister/GetInspectionIntimationData", filter))["responseModel"];
            // The item with no inspection row reads as "Pending", and the items keep the order in
            // which they were inserted.
            Assert.Equal(new[] { "Accepted", "Pending" }, rows.Select(r => r["Status"].ToString()));
            Assert.Equal(new[] { 100.0, 40.0 }, rows.Select(r => (double)r["Qty"]));
            Assert.Equal(2, (int)(await _Api.Post("InspecationIntimationRegister/GetTotalRecords", filter))["responseModel"]);
            // The GRN was saved for plant 1, so asking for plant 2 counts none.
            Assert.Equal(0, (int)(await _Api.Post("InspecationIntimationRegister/GetTotalRecords", new { EntityId = 1, PlantIdString = "2", GRNNo = grnNo }))["responseModel"]);
            Assert.Equal(2, (await _Api.Post("InspecationIntimationRegister/GetDataForRDLC", filter))["responseModel"].Count());
            // The slip number given back is the GRN number itself.
            Assert.Equal(grnNo, (await _Api.Post("InspecationIntimationRegister/GetSlipNo", filter))["responseModel"].Single()["SlipNo"].ToString());
            Assert.Contains((await _Api.Post("InspecationIntimationRegister/GetGRNNo", new { EntityId = 1 }))["responseModel"], g => g["GRNNo"].ToString() == grnNo);
        }
    }
}

/*
 * Integration tests for the report, chart, dashboard and PDF export routes. Each test builds its
 * data through the API and direct SQL, then checks the answers against figures worked out by hand
 * from that data. Most tests draw their own random plant id, so a report filtered on that plant
 * sees only the test's own rows. Tests that write to plant 1 or read without a plant filter use
 * uniquely named rows, compare counts taken before and after a change, or assert only a lower
 * bound. The helpers chain: NewOrder needs a Sales from NewSales, and AddPartlyReceivedLine needs
 * an order already imported by NewPurchase.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static synoNor.Tests.ApiFixture;

namespace synoNor.Tests
{
    /// <summary>
    /// Reports, charts and dashboards. Each test makes its own data through the other modules' routes
    /// (masters, invoices, purchase-order imports, heats, die production), or inserts the rows of registers
    /// that no route writes, in a plant of its own, and reads it back through the report routes.
    /// </summary>
    [Collection("api")]
    public class ReportJobTests
    {
        /// <summary>
        /// The fixture shared by the "api" collection; every HTTP call, token request and SQL
        /// helper of this class goes through it.
        /// </summary>
        private readonly ApiFixture _Api;

        public ReportJobTests(ApiFixture api)
        {
            _Api = api;
        }

        /// <summary>
        /// A plant id from 100000 to 899999, because Random.Next excludes its upper bound. Each
        /// call seeds Random from a new Guid's hash, so two calls close together do not repeat a
        /// seed.
        /// </summary>
        private static int NewPlant() => new Random(Guid.NewGuid().GetHashCode()).Next(100000, 900000);

        /// <summary>
        /// Posts the filter and keeps only "responseModel". Callers read it as a list of rows, or
        /// as a list of objects such as {"Table": [...]} and {"Table1": [...]} when a route answers
        /// several result sets.
        /// </summary>
        private async Task<JToken> Report(string path, object body) => (await _Api.Post(path, body))["responseModel"];

        /// <summary>
        /// An export route's file: its name from the answer, its text through the PDF reader.
        /// </summary>
        private async Task<string> ExportText(HttpMethod method, string path, object body = null)
        {
            // The request is built by hand rather than through the fixture's Post/Get helpers, so
            // it needs a bearer token of its own, taken from the "access_token" field of the token
            // answer.
            var token = JObject.Parse(await (await _Api.RequestToken("admin", "admin", "1")).Content.ReadAsStringAsync())["access_token"].ToString();
            // Sending the request by hand lets both GET and POST exports be sent and the raw file
            // bytes be read. The path is prefixed with "api/v1/" and resolved against the client's
            // base address.
            var request = new HttpRequestMessage(method, "api/v1/" + path);
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            // GET exports carry their arguments in the path and send no body; POST exports send
            // their filter as a UTF-8 JSON body.
            if (body != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            var response = await _Api.Client.SendAsync(request);
            // A status other than 200 fails the test here, before any file is written.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // The answer must carry a Content-Disposition header with a file name; its surrounding
            // quotes are trimmed. The Unique() prefix keeps two exports of the same report from
            // writing to the same temp file.
            var file = Path.Combine(Path.GetTempPath(), Unique() + "-" + response.Content.Headers.ContentDisposition.FileName.Trim('"'));
            File.WriteAllBytes(file, await response.Content.ReadAsByteArrayAsync());
            // The finally block deletes the temp file whether PdfText returns or throws, so
            // failing tests leave no files behind.
            try { return PdfText(file); }
            finally { File.Delete(file); }
        }

        /// <summary>
        /// Returns the first column of the first row as text, for callers to parse as int, long or
        /// Guid. The query must yield at least one row.
        /// </summary>
        private static string Scalar(string sql, object args) => Sql(sql, args).Rows[0][0].ToString();

        private async Task<int> NewMetal(string name)
        {
            // The insert's answer is not read; the id is looked up by the unique name just used,
            // so the lookup meets only this metal.
            await _Api.Post("MetalMaster/InsertMetalMaster", new { MetalName = name, MetalType = "CI", InvoiceGroup = "G" + name, Density = 7.2, EntityId = 1, UserId = 1 });
            return int.Parse(Scalar("SELECT MetalId FROM MetalMaster WHERE MetalName = @Name", new { Name = name }));
        }

        private async Task<Guid> NewCustomer(string name)
        {
            // The customer route takes a list. This customer has 30 days' payment terms, which the
            // overdue test relies on: its 40-day-old invoice is past those terms, while invoices
            // one and two days old are not.
            await _Api.Post("Customer/Customers", new[] { new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", CustomerName = name, CustomerType = "Domestic", CustomerCategory = "OEM", CustomerCode = name, PaymentTermsInDays = 30 } });
            return Guid.Parse(Scalar("SELECT CustomerId FROM CustomerMaster WHERE CustomerName = @Name", new { Name = name }));
        }

        private async Task<Guid> NewCasting(string name, Guid customerId, int metalId, decimal netWeight)
        {
            // The casting id is made on the client and sent with the insert, so no lookup is
            // needed afterwards.
            var castingId = Guid.NewGuid();
            // Gross weight is net weight plus 2, so a casting of net 10 gets gross 12.
            await _Api.Post("CastingMaster/InsertCastingMaster", new { CastingId = castingId, CastingCode = "K" + name, CastingName = name, MetalId = metalId, CustomerId = customerId, GrossWeight = netWeight + 2, NetWeight = netWeight, EntityId = 1, PlantId = 1, UserId = 1 });
            return castingId;
        }

        private async Task<int> NewInvoice(string slipNo, Guid customerId, int plant, DateTime date, int condOfSupply, params object[] items)
        {
            // Every invoice carries 18% tax and a challan number built from the slip number.
            // condOfSupply is passed through unchanged, so sales reports can filter on it;
            // NewSales uses 1 and 2.
            var answer = await _Api.Post("DispatchAdvice/InsertInvoice", new { DispatchSlipNo = slipNo, DispatchDate = date, CustomerId = customerId, EntityId = 1, PlantId = plant, ChallanNo = "CH" + slipNo, CondOfSupply = condOfSupply, TaxPer = 18, userId = 1, Items = items });
            // The route's responseModel is the new dispatch id. Sales.First and Second keep it for
            // the receipt insert and for the invoice and slip exports.
            return (int)answer["responseModel"];
        }

        /// <summary>
        /// A customer with two castings and two invoices of the plant: the first (supply 1) 10 of A at 100, the
        /// second (supply 2) 5 of A at 120 and 3 of B at 400, two and one days ago.
        /// </summary>
        private async Task<Sales> NewSales(int plant)
        {
            // The Unique() suffix is shared by every name made below, so lookups by name and
            // assertions such as "A" + Name point only at this call's rows.
            var sales = new Sales { Name = Unique() };
            sales.MetalId = await NewMetal("M" + sales.Name);
            sales.CustomerId = await NewCustomer("C" + sales.Name);
            sales.CastingA = await NewCasting("A" + sales.Name, sales.CustomerId, sales.MetalId, 10);
            sales.CastingB = await NewCasting("B" + sales.Name, sales.CustomerId, sales.MetalId, 10);
            // First invoice: 10 × 100 = 1000. Second invoice: 5 × 120 + 3 × 400 = 600 + 1200 =
            // 1800. Together that is 2800; casting A sells 15 pieces for 1600 and casting B 3
            // pieces for 1200.
            sales.First = await NewInvoice("I1" + sales.Name, sales.CustomerId, plant, DateTime.Today.AddDays(-2), 1, new { CastingId = sales.CastingA, HeatNo = "H1", Qty = 10, Weight = 100, Rate = 100 });
            sales.Second = await NewInvoice("I2" + sales.Name, sales.CustomerId, plant, DateTime.Today.AddDays(-1), 2, new { CastingId = sales.CastingA, HeatNo = "H1", Qty = 5, Weight = 50, Rate = 120 }, new { CastingId = sales.CastingB, HeatNo = "H2", Qty = 3, Weight = 30, Rate = 400 });
            return sales;
        }

        /// <summary>
        /// Ids made by one NewSales call. First and Second are the dispatch ids of the two
        /// invoices; MetalId is shared by both castings.
        /// </summary>
        private class Sales
        {
            public string Name;
            public int MetalId, First, Second;
            public Guid CustomerId, CastingA, CastingB;
        }

        /// <summary>
        /// A supplier, two items and one imported order of the plant (voucher series of the plant) received in
        /// one GRN: 100 of the first item at 50 and 20 of the second at 200.
        /// </summary>
        private async Task<Purchase> NewPurchase(int plant)
        {
            var p = new Purchase { Name = Unique() };
            // The unit must exist first, because both purchase items name it as their primary and
            // secondary unit.
            await _Api.Post("CustomerMaster/InsertUOMMaster", new { UOM = "U" + p.Name });
            // Two voucher series of the plant, one for orders and one for GRNs. The imported rows
            // below refer to them by name through POVoucherType and GRNVoucherType.
            await _Api.Post("SeriesMaster/InsertInvoiceSeries", new { InvoiceSeriesName = "PO" + p.Name, SeriesType = 2, Prefix = "PO", StartNo = 1, PlantId = plant, EntityId = 1, CreatedBy = 1 });
            await _Api.Post("SeriesMaster/InsertInvoiceSeries", new { InvoiceSeriesName = "GRN" + p.Name, SeriesType = 3, Prefix = "GR", StartNo = 1, PlantId = plant, EntityId = 1, CreatedBy = 1 });
            // Suppliers use the same bulk shape as customers, and the supplier's id is later read
            // from CustomerMaster by its name.
            await _Api.Post("Supplier/Suppliers", new[] { new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", SupplierName = "S" + p.Name, SupplierType = "Domestic", SupplierCategory = "Raw", SupplierCode = "S" + p.Name, PaymentTermsInDays = 30 } });
            // Two items with codes "P" + Name and "F" + Name, each linked to the new supplier.
            await _Api.Post("PurchaseItem/PurchaseItems", new
            {
                CompanyName = "synoNor Foundry",
                PurchaseItems = new[] { "P", "F" }.Select(code => new { ItemName = code + " item " + p.Name, ItemCode = code + p.Name, UOM = "U" + p.Name, SecondaryUOM = "U" + p.Name, ConversionRatio = 1, MaterialType = "Charging", SupplierDetails = new[] { new { SupplierName = "S" + p.Name, ProductName = code } } })
            });
            // One import row per order line. Both rows carry the same PO and GRN numbers, so the
            // import makes one order, dated ten days ago, received in one GRN five days ago: 100 ×
            // 50 = 5000 and 20 × 200 = 4000, 9000 in all.
            var imported = await _Api.Post("PurchaseOrder/PurchaseOrders", new[] { new { Code = "P", Rate = 50, Qty = 100 }, new { Code = "F", Rate = 200, Qty = 20 } }.Select(line => new
            {
                CompanyName = "synoNor Foundry", SupplierName = "S" + p.Name, POVoucherType = "PO" + p.Name, PONo = "PO" + p.Name, PODate = DateTime.Today.AddDays(-10), ItemCode = line.Code + p.Name, UOM = "U" + p.Name,
                line.Rate, GRNVoucherType = "GRN" + p.Name, GRNNo = "GRN" + p.Name, GRNDate = DateTime.Today.AddDays(-5), InvoiceNo = "SI" + p.Name, InvoiceDate = DateTime.Today.AddDays(-5), InwardQty = line.Qty
            }));
            // The import reports a count of accepted rows; both must be accepted, or the lookups
            // below would find nothing.
            Assert.Equal("2 out of 2 Data Inserted Successfully!", imported["responseModel"]["data"]["message"].ToString());
            // Suppliers are read from CustomerMaster by name, like customers; the order and item
            // ids come from their own tables by PO number and item code.
            p.SupplierId = Guid.Parse(Scalar("SELECT CustomerId FROM CustomerMaster WHERE CustomerName = @Name", new { Name = "S" + p.Name }));
            p.OrderId = Guid.Parse(Scalar("SELECT PurchaseOrderId FROM PurchaseOrderMaster WHERE PONo = @PONo", new { PONo = "PO" + p.Name }));
            p.ItemP = Guid.Parse(Scalar("SELECT PurchaseItemID FROM PurchaseItemMaster WHERE ItemCode = @Code", new { Code = "P" + p.Name }));
            p.ItemF = Guid.Parse(Scalar("SELECT PurchaseItemID FROM PurchaseItemMaster WHERE ItemCode = @Code", new { Code = "F" + p.Name }));
            return p;
        }

        /// <summary>
        /// Ids made by one NewPurchase call: ItemP is the "P" item (100 received at 50), ItemF the
        /// "F" item (20 received at 200).
        /// </summary>
        private class Purchase
        {
            public string Name;
            public Guid SupplierId, OrderId, ItemP, ItemF;
        }

        /// <summary>
        /// A third order line (no route makes one): 50 of the first item at 60, of which 25 came in a second GRN.
        /// </summary>
        private static void AddPartlyReceivedLine(Purchase p, int plant)
        {
            // The order line id is made here so that the GRN item below can point at it.
            var lineId = Guid.NewGuid();
            // 50 × 60 = 3000 ordered on the new line, which brings the order to 100 + 20 + 50 =
            // 170 pieces.
            Sql("INSERT INTO PurchaseOrderTrans (PurchaseOrderTransId, PurchaseOrderId, PurchaseItemId, Qty, Rate) VALUES (@Line, @Order, @Item, 50, 60)", new { Line = lineId, Order = p.OrderId, Item = p.ItemP });
            // Both inserts go in one call so that LAST_INSERT_ID() gives the GRN just inserted.
            // This GRN, four days old, falls one day after the imported one and takes 25 of the
            // 50. That leaves 25 pending, worth 25 × 60 = 1500, and makes 100 + 20 + 25 = 145 of
            // 170 received.
            Sql("INSERT INTO GRN (GRNNo, GRNDate, SupplierId, EntityId, PlantId, PurchaseOrderId) VALUES (@No, CURDATE() - INTERVAL 4 DAY, @Supplier, 1, @Plant, @Order);" +
                           "INSERT INTO GRNItem (GRNId, PurchaseItemId, Qty, Rate, PurchaseOrderTransId) VALUES (LAST_INSERT_ID(), @Item, 25, 60, @Line)",
                new { No = "GRN2" + p.Name, Supplier = p.SupplierId, Plant = plant, Order = p.OrderId, Item = p.ItemP, Line = lineId });
        }

        /// <summary>
        /// An order of the sales' customer in the plant, 20 of A at 100 and 5 of B at 400 due in ten days, and an
        /// invoice two days ago dispatching 8 of A against it.
        /// </summary>
        private async Task NewOrder(Sales s, int plant)
        {
            // Both order lines fall due ten days from today, so nothing in the order is late yet.
            var due = DateTime.Today.AddDays(10);
            // The order is dated three days ago and totals 20 × 100 + 5 × 400 = 2000 + 2000 =
            // 4000.
            var order = await _Api.Post("CustomerOrder/InsertOrderMaster", new
            {
                EntityId = 1, PlantId = plant, OrderDate = DateTime.Today.AddDays(-3), CustomerId = s.CustomerId, CustomerOrderNo = "CO" + s.Name, CustomerOrderDate = DateTime.Today.AddDays(-3), UserId = 1,
                OrderItems = new[] { new { CastingId = s.CastingA, MetalId = s.MetalId, Qty = 20, Rate = 100, Weight = 10, DeliveryDate = due }, new { CastingId = s.CastingB, MetalId = s.MetalId, Qty = 5, Rate = 400, Weight = 10, DeliveryDate = due } }
            });
            // The route answers the new order id, which the invoice line below carries as OrderID
            // to dispatch against this order.
            int orderId = (int)order["responseModel"];
            // After this invoice, 20 - 8 = 12 of A and all 5 of B remain pending. It adds 8 × 100
            // = 800 of sales two days ago, on the same day as NewSales' first invoice.
            await NewInvoice("IO" + s.Name, s.CustomerId, plant, DateTime.Today.AddDays(-2), 1, new { OrderID = orderId, CastingId = s.CastingA, HeatNo = "H1", Qty = 8, Weight = 80, Rate = 100 });
        }

        /// <summary>
        /// condOfSupply 0 must select both invoices, while 1 selects only the first, which has
        /// supply 1.
        /// </summary>
        [Fact]
        public async Task SalesReportsTakeConditionOfSupplyZeroAsAll()
        {
            var s = await NewSales(NewPlant());
            var from = DateTime.Today.AddDays(-3);

            var all = await Report("Reports/ItemwiseSales", new { EntityId = 1, CustomerId = s.CustomerId, StartDate = from, EndDate = DateTime.Today, condOfSupply = 0 });
            var local = await Report("Reports/ItemwiseSales", new { EntityId = 1, CustomerId = s.CustomerId, StartDate = from, EndDate = DateTime.Today, condOfSupply = 1 });
            var register = await Report("Reports/GetSalesReport", new { entityId = 1, customerId = s.CustomerId, fromDate = from, toDate = DateTime.Today, condOfSupply = 0 });
            var download = await Report("Reports/GetDispatchRecordsForDownload", new { entityId = 1, customerId = s.CustomerId, dateFrom = from, dateTo = DateTime.Today, condOfSupply = 0 });

            // Expected per-casting totals: A is 10 × 100 + 5 × 120 = 1600 and B is 3 × 400 = 1200,
            // listed A first.
            Assert.Equal(new[] { 1600m, 1200m }, all.Select(r => (decimal)r["TotalSales"]));
            Assert.Equal(15m, (decimal)all.Single(r => r["CastingName"].ToString() == "A" + s.Name)["Qty"]);
            // With supply 1 only the first invoice is left: 10 × 100 = 1000.
            Assert.Equal(1000m, (decimal)local.Single()["TotalSales"]);
            // One tax row per invoice at 18%: 1000 × 0.18 = 180 and 1800 × 0.18 = 324.
            Assert.Equal(new[] { 180m, 324m }, register.Select(r => (decimal)r["TaxAmount"]));
            // The download's first result set has one row per invoice item: one item on the first
            // invoice and two on the second, three in all, summing to 2800.
            Assert.Equal(3, download[0]["Table"].Count());
            Assert.Equal(2800m, download[0]["Table"].Sum(r => (decimal)r["Amount"]));
        }

        /// <summary>
        /// The chart takes only entity and plant, and here it must answer exactly the two invoice
        /// days, oldest first.
        /// </summary>
        [Fact]
        public async Task DailySalesChartAnswersTheDaysOfThePlant()
        {
            int plant = NewPlant();
            await NewSales(plant);

            var chart = await Report("Charts/DailySalesChart", new { EntityId = 1, PlantId = plant.ToString() });

            Assert.Equal(new[] { DateTime.Today.AddDays(-2), DateTime.Today.AddDays(-1) }, chart.Select(r => (DateTime)r["date"]));
            // Each day's amount before tax: 1000 two days ago and 600 + 1200 = 1800 yesterday.
            Assert.Equal(new[] { 1000.0, 1800.0 }, chart.Select(r => (double)r["totalDeliverdAmount"]));
        }

        [Fact]
        public async Task PurchaseReportsAndOrderExportReadTheImportedOrderOfItsPlant()
        {
            int plant = NewPlant();
            var p = await NewPurchase(plant);
            // A 30-day window on the order date covers the order made ten days ago.
            var filter = new { EntityId = 1, PlantId = plant.ToString(), OrderFromDate = DateTime.Today.AddDays(-30), OrderToDate = DateTime.Today };

            var itemWise = await Report("Reports/PurchaseSummaryItemWise", filter);
            var supplierWise = await Report("Reports/PurchaseSummarySupplierWise", filter);
            // The order summary export takes the order id and a trailing 1 in its path; the PDF
            // must show the PO number and an item name.
            var pdf = await ExportText(HttpMethod.Get, "Reports/PurchaseOrderSummary/Export/" + p.OrderId + "/1");

            // Expected order is by item code, F before P, with amounts 20 × 200 = 4000 and 100 ×
            // 50 = 5000; the single supplier sums to 9000.
            Assert.Equal(new[] { "F" + p.Name, "P" + p.Name }, itemWise.Select(r => r["itemCode"].ToString()));
            Assert.Equal(new[] { 4000.0, 5000.0 }, itemWise.Select(r => (double)r["amount"]));
            Assert.Equal(9000.0, (double)supplierWise.Single()["amount"]);
            Assert.Contains("PO" + p.Name, pdf);
            Assert.Contains("P item " + p.Name, pdf);
        }

        /// <summary>
        /// The partly received line adds 25 pending, worth 1500, and a second GRN, so pending and
        /// payable figures move with the receipts.
        /// </summary>
        [Fact]
        public async Task PendingInwardAndPayablesFollowTheReceipts()
        {
            int plant = NewPlant();
            var p = await NewPurchase(plant);
            AddPartlyReceivedLine(p, plant);

            var pending = await Report("Reports/PendingInwardReport", new { entityId = 1, plantId = plant.ToString(), orderDateFrom = DateTime.Today.AddDays(-30), orderDateTo = DateTime.Today, isPendingInward = true });
            var summary = await Report("Reports/PurchaseSummary", new { EntityId = 1, PlantId = plant.ToString(), OrderFromDate = DateTime.Today.AddDays(-30), OrderToDate = DateTime.Today });
            var payable = await Report("Reports/GetAccountPayableReport", new { entityId = 1, plantId = plant.ToString(), all = true });
            var payableDownload = await Report("Reports/GetAccountPayableReportDownload", new { entityId = 1, plantId = plant.ToString(), all = true });
            var pendingPdf = await ExportText(HttpMethod.Post, "Reports/PendingInwardReportExport", new { entityId = 1, plantId = plant.ToString(), isPendingInward = true });
            var payablePdf = await ExportText(HttpMethod.Post, "Reports/AccountPayableReportExport", new { entityId = 1, plantId = plant.ToString(), all = true });

            // Only the added line is pending, 50 - 25 = 25. The imported lines were received in
            // full, so they give no pending row.
            Assert.Equal(25.0, (double)pending.Single()["PendingQty"]);
            // The pending value is the pending quantity at its line's rate: 25 × 60 = 1500.
            Assert.Equal(1500.0, (double)summary.Single()["pendingValue"]);
            // The payable is the received value of both GRNs: 5000 + 4000 from the first and 25 ×
            // 60 = 1500 from the second, 10500 in all.
            Assert.Equal(10500.0, (double)payable.Single()["Amount"]);
            // The two GRNs come oldest first: the imported one (five days old) before GRN2 (four
            // days old).
            Assert.Equal(new[] { "GRN" + p.Name, "GRN2" + p.Name }, payableDownload.Select(r => r["GRNNo"].ToString()));
            Assert.Contains("P item " + p.Name, pendingPdf);
            // The pending export must print the pending value 1500 as text.
            Assert.Contains("1500", pendingPdf);
            Assert.Contains("S" + p.Name, payablePdf);
            Assert.Contains("GRN2" + p.Name, payablePdf);
        }

        [Fact]
        public async Task StockReportsReadTheReceivedQuantities()
        {
            int plant = NewPlant();
            var p = await NewPurchase(plant);

            // Only the imported GRN is received here, so stock equals the received quantities: 20
            // of F and 100 of P.
            var inventory = await Report("Reports/InventoryRM", new { EntityId = 1, PlantId = plant.ToString() });
            var grnWise = await Report("Reports/GetGRNWiseStock", new { entityId = 1, itemId = p.ItemP, startDate = DateTime.Today.AddDays(-30), endDate = DateTime.Today });
            var value = await Report("Reports/GetGRNWiseInventoryValue", new { entityId = 1, plantId = plant.ToString() });
            var breakUp = await Report("Reports/GetPurchaseItemWiseStockBreakUp", new { entityId = 1, itemId = p.ItemF, startDate = DateTime.Today.AddDays(-30), endDate = DateTime.Today });
            var download = await Report("Reports/GetItemInventoryDetailsRMDownload", new { EntityId = 1, PlantId = plant.ToString() });

            // Expected order is F (20) before P (100), the same in the report and its download.
            Assert.Equal(new[] { 20.0, 100.0 }, inventory.Select(r => (double)r["stock"]));
            Assert.Equal(new[] { 20.0, 100.0 }, download.Select(r => (double)r["Stock"]));
            Assert.Equal(100.0, (double)grnWise.Single()["Stock"]);
            // Values are 20 × 200 = 4000 and 100 × 50 = 5000; they are sorted before comparing, so
            // the route's own order does not matter.
            Assert.Equal(new[] { 4000.0, 5000.0 }, value.Select(r => (double)r["Value"]).OrderBy(v => v));
            // F was received once with 20 pieces and nothing issued, so its closing stock is 20.
            Assert.Equal(20.0, (double)breakUp.Single()["ClosingStock"]);
        }

        [Fact]
        public async Task ReceivablesCarryTheInvoiceTaxLessTheReceipts()
        {
            int plant = NewPlant();
            var s = await NewSales(plant);
            // A receipt of 180 against the first invoice, inserted directly into the receipt
            // table, dated today.
            Sql("INSERT INTO PaymentReceipt (DispatchID, EntityId, Amount, ReceiptDate) VALUES (@Id, 1, 180, CURDATE())", new { Id = s.First });
            var filter = new { entityId = 1, plantId = plant.ToString(), customerId = s.CustomerId, all = true };

            var receivable = await Report("Reports/GetAccountReceivable", filter);
            var report = await Report("Reports/GetAccountReceivableReport", filter);
            var customerWise = await Report("Reports/GetAccountReceivableReportCustomrtWise", filter);
            var payments = await Report("Reports/GetCustomerPaymentDetails", new { entityId = 1, plantId = plant.ToString(), customerId = s.CustomerId });

            // Invoice amounts include 18% tax: 1000 × 1.18 = 1180 and 1800 × 1.18 = 2124.
            Assert.Equal(new[] { 1180.0, 2124.0 }, receivable.Select(r => (double)r["InvoiceAmount"]));
            // The first balance is 1180 - 180 = 1000; the second invoice has no receipt and stays
            // at 2124.
            Assert.Equal(new[] { 1000.0, 2124.0 }, report.Select(r => (double)r["BalanceAmount"]));
            // The customer-wise report sums the balances: 1000 + 2124 = 3124.
            Assert.Equal(3124.0, (double)customerWise.Single()["BalanceAmount"]);
            Assert.Equal(180.0, (double)payments.Single()["Amount"]);
        }

        [Fact]
        public async Task ReceivablesSplitIntoDueAndOverdueByThePaymentTerms()
        {
            int plant = NewPlant();
            var s = await NewSales(plant);
            // An extra invoice dated 40 days ago, past the customer's 30-day terms: 1 × 500, or
            // 500 × 1.18 = 590 with tax.
            await NewInvoice("IX" + s.Name, s.CustomerId, plant, DateTime.Today.AddDays(-40), 1, new { CastingId = s.CastingB, HeatNo = "H3", Qty = 1, Weight = 10, Rate = 500 });

            var overdue = await Report("Reports/GetAccountReceivable", new { entityId = 1, plantId = plant.ToString(), customerId = s.CustomerId, overDue = true });
            var due = await Report("Reports/GetAccountReceivable", new { entityId = 1, plantId = plant.ToString(), customerId = s.CustomerId, due = true });

            // Only the 40-day-old invoice is overdue; invoices one and two days old are still
            // within terms and must come back under due.
            Assert.Equal("IX" + s.Name, overdue.Single()["DispatchSlipNo"].ToString());
            Assert.Equal(590.0, (double)overdue.Single()["InvoiceAmount"]);
            Assert.Equal(new[] { "I1" + s.Name, "I2" + s.Name }, due.Select(r => r["DispatchSlipNo"].ToString()));
        }

        [Fact]
        public async Task SupplierEvaluationMarksComeFromInspectionsAndDeliveries()
        {
            int plant = NewPlant();
            var p = await NewPurchase(plant);
            AddPartlyReceivedLine(p, plant);
            // Criteria names carry the unique suffix so the rating answer can be checked to
            // include them; weights are 40 for quality and 30 for delivery.
            Sql("INSERT INTO EvaluationCriteriaMaster (EntityId, CriteriaName, Percentage) VALUES (1, @Quality, 40), (1, @Delivery, 30)", new { Quality = "Quality " + p.Name, Delivery = "Delivery " + p.Name });
            // One evaluation for each GRN of the order: the imported GRN gets 'Pass' and GRN2 gets
            // 'Fail', so half the inspections pass.
            Sql("INSERT INTO SupplierEvaluation (EvaluationId, EntityId, GRNId, SupplierId, PurchaseItemId, EvaluationDate, Result) SELECT UUID(), 1, g.GRNId, @Supplier, @Item, CURDATE(), IF(g.GRNNo = @First, 'Pass', 'Fail') FROM GRN g WHERE g.PurchaseOrderId = @Order",
                new { Supplier = p.SupplierId, Item = p.ItemP, First = "GRN" + p.Name, Order = p.OrderId });

            // GetRating takes no filter and may also answer criteria from other tests, which is
            // why the expected marks below are computed from the highest Marks among names
            // containing Quality or Deliver.
            var rating = (await _Api.Get("Reports/GetRating"))["responseModel"];
            var evaluation = await Report("Reports/GetEvaluationReport", new { entityId = 1, supplierId = p.SupplierId });
            var pdf = await ExportText(HttpMethod.Post, "Reports/SupplierEvaluationExport", new { entityId = 1, supplierId = p.SupplierId, supplierName = "S" + p.Name });

            double quality = rating.Where(r => r["CriteriaName"].ToString().Contains("Quality")).Max(r => (double)r["Marks"]);
            double delivery = rating.Where(r => r["CriteriaName"].ToString().Contains("Deliver")).Max(r => (double)r["Marks"]);
            var marks = evaluation[0]["Table"].Single();
            Assert.Contains(rating, r => r["CriteriaName"].ToString() == "Delivery " + p.Name);
            // Quality marks are the criterion's marks times 1 pass of 2 inspections, rounded to
            // two places.
            Assert.Equal(Math.Round(quality / 2, 2), (double)marks["QualityMarks"]);
            // Delivery marks scale by received over ordered on the order, 145 of 170 pieces,
            // rounded to two places.
            Assert.Equal(Math.Round(delivery * 145 / 170, 2), (double)marks["DeliveryMarks"]);
            Assert.Contains("S" + p.Name, pdf);
        }

        [Fact]
        public async Task MeltingReportsReadTheHeatsOfTheFurnace()
        {
            string name = Unique();
            var day = DateTime.Today.AddDays(-3);
            // Furnace and heats are in plant 1, which other tests share, so later counts of that
            // plant are compared before and after rather than as fixed numbers.
            await _Api.Post("FuranceMaster/SaveFurnacemaster", new { FurnaceName = "F" + name, ShortCode = "S" + name, Capacity = 500, EntityId = 1, PlantId = 1, UserId = 1 });
            int metalId = await NewMetal("M" + name);
            // Two heats on one day: heat 1 in shift A melted by Ravi and heat 2 in shift B by
            // Kiran, each charging 100 of pig iron.
            foreach (var (heat, shift, melter) in new[] { ("1", "A", "Ravi"), ("2", "B", "Kiran") })
                await _Api.Post("Melting/AddMeltingTransactions", new { furnace = "F" + name, meltingDate = day.AddHours(8), shift, heatNo = "H" + name + heat, metal = "M" + name, melter, metalCharge = "C1", EntityId = 1, PlantId = 1, transactions = new[] { new { itemname = "Pig iron", consumptionQTY = 100 } } });
            // No route stores a melting heat's melter id (the summary's melter filter): the test's own values.
            Sql("UPDATE ProductionBatch SET OperatorId = IF(HeatNo = @First, 1, 2) WHERE HeatNo IN (@First, @Second)", new { First = "H" + name + "1", Second = "H" + name + "2" });
            // The furnace's id, read back by its unique name, is the filter for the melting
            // summaries.
            long furnaceId = long.Parse(Scalar("SELECT FurnaceId FROM FurnaceMaster WHERE FurnaceName = @Name", new { Name = "F" + name }));
            var filter = new { EntityId = 1, Furnace = furnaceId.ToString(), MeltingFromDate = day, MeltingToDate = day };

            // furnaceId 0 with a one-day range; the test picks its own furnace out of the answer
            // by name.
            var furnaces = await Report("Reports/GetFurnaceSummaryData", new { furnaceId = 0, entityId = 1, productiondateFrom = day, productionDateTo = day });
            var summary = await Report("Reports/MeltingSummary", filter);
            var pdf = await ExportText(HttpMethod.Post, "Reports/MeltingSummary/Export", filter);
            var shiftB = await Report("Reports/MeltingSummary", new { EntityId = 1, Furnace = furnaceId.ToString(), Shift = "B", MeltingFromDate = day, MeltingToDate = day });
            var melter1 = await Report("Reports/GetMeltingSummaryData", new { operatorId = 1, furnace = furnaceId.ToString(), entityId = 1, productiondateFrom = day, productionDateTo = day });

            Assert.Equal(2, (int)furnaces.Single(r => r["FurnaceName"].ToString() == "F" + name)["TotalHeat"]);
            // Expected heats in charge order: shift A then B, melters Ravi then Kiran.
            Assert.Equal(new[] { "A", "B" }, summary.Select(r => r["shift"].ToString()));
            Assert.Equal(new[] { "Ravi", "Kiran" }, summary.Select(r => r["melter"].ToString()));
            // Filtering shift B must leave only heat 2, and operator 1 (set on heat 1 by the
            // update above) only heat 1.
            Assert.Equal(new[] { "H" + name + "2" }, shiftB.Select(r => r["heatNo"].ToString()));
            Assert.Equal(new[] { "H" + name + "1" }, melter1.Select(r => r["HeatNo"].ToString()));
            // The export header prints the start of the range in month/day/year form, independent
            // of the test machine's culture.
            Assert.Contains("ProductionDateFrom : " + day.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), pdf);
            Assert.Contains("H" + name + "2", pdf);

            // A third heat of the furnace and day, deleted in the melting register: the period reports leave it out.
            await _Api.Post("Melting/AddMeltingTransactions", new { furnace = "F" + name, meltingDate = day.AddHours(9), shift = "A", heatNo = "H" + name + "3", metal = "M" + name, melter = "Ravi", metalCharge = "C1", EntityId = 1, PlantId = 1, transactions = new[] { new { itemname = "Pig iron", consumptionQTY = 100 } } });
            // Both dashboard and day-wise counts read plant 1, so their values are taken just
            // before the delete and compared after it.
            var dayFilter = new { startDate = day, endDate = day, entityId = 1, plantId = "1" };
            int heatsBefore = (int)(await Report("Reports/GetDaywiseTotalHeat", dayFilter)).Single()["TotalHeat"];
            var countFilter = new { entityId = 1, plant = "1", startDate = day, endDate = day };
            int dashboardHeatsBefore = (int)(await Report("Dashboard/GetProductionDashboardCount", countFilter))[1]["Table1"].Single()["HeatCount"];
            // The third heat is deleted through the melting entry route by its batch id, looked up
            // by heat number.
            await _Api.Post("MeltingEntry/DeleteProductionSandAsync", new { EntityID = 1, Batch_Id = long.Parse(Scalar("SELECT BatchId FROM ProductionBatch WHERE HeatNo = @Heat", new { Heat = "H" + name + "3" })) });

            // The delete must lower the day's heat count by one.
            Assert.Equal(heatsBefore - 1, (int)(await Report("Reports/GetDaywiseTotalHeat", dayFilter)).Single()["TotalHeat"]);
            furnaces = await Report("Reports/GetFurnaceSummaryData", new { furnaceId = 0, entityId = 1, productiondateFrom = day, productionDateTo = day });
            // The furnace summary must still give 2 heats, so the deleted third heat is not
            // counted.
            Assert.Equal(2, (int)furnaces.Single(r => r["FurnaceName"].ToString() == "F" + name)["TotalHeat"]);
            var register = await Report("Reports/GetHeatNo_MeltingAndPouringRegister", new { EntityId = 1, StartDate = day, EndDate = day });
            // The register is filtered to this test's heats by prefix, since plant 1 may hold
            // other tests' heats that day.
            Assert.Equal(new[] { "H" + name + "1", "H" + name + "2" }, register.Select(r => r["HeatNo"].ToString()).Where(h => h.StartsWith("H" + name)));
            Assert.Equal(new[] { "H" + name + "1", "H" + name + "2" }, (await Report("Reports/MeltingSummary", filter)).Select(r => r["heatNo"].ToString()));
            Assert.Equal(dashboardHeatsBefore - 1, (int)(await Report("Dashboard/GetProductionDashboardCount", countFilter))[1]["Table1"].Single()["HeatCount"]);
        }

        [Fact]
        public async Task MeltingLogSheetExportsTheHeatWithItsCastings()
        {
            // No route stores a heat with its creator (the log sheet's signature) and its castings: the test's own rows.
            var s = await NewSales(NewPlant());
            // Insert is expected to return the new batch's id, which the transaction and casting
            // rows and the export path use.
            long batchId = Insert("INSERT INTO ProductionBatch (BatchNo, HeatNo, BatchType, ProductionDate, Furnace, Shift, Melter, MetalId, EntityId, PlantId, CreatedBy) " +
                "VALUES (@Heat, @Heat, 3, NOW(), 'F1', 'B', 'Ravi', @Metal, 1, 1, 1)", new { Heat = "LS" + s.Name, Metal = s.MetalId });
            // One consumption line of 250 scrap and one casting line of 6 pieces, both tied to the
            // batch, so the log sheet has an item and a casting to print.
            Sql("INSERT INTO MeltingTransaction (BatchId, ItemName, ConsumptionQty) VALUES (@Batch, @Item, 250);" +
                           "INSERT INTO ProductionCasting (BatchId, CastingId, ProdQnty, OkQnty, Cavity, NetWeight, GrossWeight) VALUES (@Batch, @Casting, 6, 6, 2, 10, 12)",
                new { Batch = batchId, Item = "Scrap " + s.Name, Casting = s.CastingA });

            // The export path carries the batch id, the metal id and two further 1s; the PDF must
            // show the heat, the charged item and the casting.
            var pdf = await ExportText(HttpMethod.Get, "Reports/MeltingLogSheet/Export/" + batchId + "/" + s.MetalId + "/1/1");

            Assert.Contains("LS" + s.Name, pdf);
            Assert.Contains("Scrap " + s.Name, pdf);
            Assert.Contains("A" + s.Name, pdf);
        }

        [Fact]
        public async Task ProductionReportsReadDieProduction()
        {
            int plant = NewPlant();
            var s = await NewSales(plant);
            var day = DateTime.Today.AddDays(-1);
            // One die production entry of yesterday: A makes 10 with 8 good and 2 rejected, and B
            // makes 6, all good, both at net weight 10.
            await _Api.Post("DieProduction/SaveProduction", new
            {
                batchid = 0, EntityId = 1, PlantId = plant, UserId = 1, HeatNo = "D" + s.Name, ProductionDate = day, EntryNo = "E" + s.Name, NoOfShots = 5, MetalId = s.MetalId,
                Items = new[] { new { CastingId = s.CastingA, ProductionQty = 10, OKQty = 8, RejectedQty = 2, CastingnetWeight = 10 }, new { CastingId = s.CastingB, ProductionQty = 6, OKQty = 6, RejectedQty = 0, CastingnetWeight = 10 } }
            });
            string plantId = plant.ToString();

            var itemWise = await Report("Reports/GetItemWiseProductionDetail", new { entityId = 1, plantId, startDate = day, endDate = day });
            var monthWise = await Report("Reports/GetMonthWiseProduction", new { entityId = 1, plantId, startDate = day, endDate = day });
            var grades = await Report("Charts/GradeWiseProductionChart", new { StartDate = day.ToString("yyyy-MM-dd"), EndDate = day.ToString("yyyy-MM-dd"), EntityID = 1, PlanID = plantId });
            var counts = await Report("Dashboard/GetProductionDashboardCount", new { entityId = 1, plant = plantId, startDate = day, endDate = day });

            // Totals per casting, A first: 10 and 6; A's rejected quantity is 2.
            Assert.Equal(new[] { 10.0, 6.0 }, itemWise.Select(r => (double)r["TotalQty"]));
            Assert.Equal(2.0, (double)itemWise[0]["RejQty"]);
            // Good pieces over the month: 8 + 6 = 14.
            Assert.Equal(14.0, (double)monthWise.Single()["OKQty"]);
            // The grade's weight is the produced pieces times net weight: (10 + 6) × 10 = 160, and
            // the dashboard's production quantity is 10 + 6 = 16.
            Assert.Equal(160.0, (double)grades.Single()["TotalWeight"]);
            Assert.Equal(16.0, (double)counts[0]["Table"].Single()["ProductionQty"]);
        }

        [Fact]
        public async Task ToolListAnswersPatternsAndCoreBoxesByType()
        {
            string name = Unique();
            // Two tools of the entity: a pattern (IsCoreBox 0) and a core box (IsCoreBox 1). The
            // tool list's type field must mirror that flag.
            Sql("INSERT INTO PatternMaster (PatternId, PatternCode, IsCoreBox, EntityId) VALUES (UUID(), @Pattern, 0, 1), (UUID(), @CoreBox, 1, 1)", new { Pattern = "P" + name, CoreBox = "CB" + name });

            var tools = await Report("Reports/GetTool", new { entityId = 1 });

            Assert.Equal(0, (int)tools.Single(t => t["name"].ToString() == "P" + name)["type"]);
            Assert.Equal(1, (int)tools.Single(t => t["name"].ToString() == "CB" + name)["type"]);
        }

        [Fact]
        public async Task PowerReportsListTheMetersOfThePlant()
        {
            int plant = NewPlant();
            // Two meters of the test's plant. The expected answer lists them by name, Compressor
            // before Furnace, each with useFor true.
            Sql("INSERT INTO PowerMeter (MeterName, EntityId, PlantId) VALUES ('Furnace meter', 1, @Plant), ('Compressor meter', 1, @Plant)", new { Plant = plant });

            var meters = await Report("Reports/GetMeterName", new { entityId = 1, plantId = plant.ToString() });

            Assert.Equal(new[] { "Compressor meter", "Furnace meter" }, meters.Select(m => m["meterName"].ToString()));
            Assert.All(meters, m => Assert.True((bool)m["useFor"]));
        }

        [Fact]
        public async Task OrderStatusAndDeliveryReportsFollowTheDispatches()
        {
            int plant = NewPlant();
            // The sales are made in a different plant, so the filtered plant holds only the order
            // and its one invoice.
            var s = await NewSales(NewPlant());
            await NewOrder(s, plant);
            var filter = new { entityId = 1, plantId = plant.ToString(), customerId = s.CustomerId };

            var status = await Report("Reports/OrderStatusReport", filter);
            var pending = await Report("Reports/PendingOrderStatus", filter);
            var delivery = await Report("Reports/GetDeliveryStatusReport", filter);
            var scheduled = await Report("Reports/ScheduledDeliveryReport", filter);
            var itemWise = await Report("Reports/GetItemWiseOrdervsDispatchDetail", filter);
            var statusPdf = await ExportText(HttpMethod.Post, "Reports/OrderStatusReportExport", filter);
            var deliveryPdf = await ExportText(HttpMethod.Post, "Reports/DeliveryStatusReportExport", filter);
            var scheduledPdf = await ExportText(HttpMethod.Post, "Reports/ScheduledDeliveryExport", filter);

            foreach (var report in new[] { status, pending, delivery, scheduled, itemWise })
            {
                // Every report must give the same pending pieces, B's 5 and A's 20 - 8 = 12,
                // sorted so the routes' row order does not matter.
                Assert.Equal(new[] { 5.0, 12.0 }, report.Select(r => (double)r["PendingQty"]).OrderBy(q => q));
                Assert.Equal("C" + s.Name, report[0]["CustomerName"].ToString());
            }
            // The order-linked invoice dispatched 8 of A.
            Assert.Equal(8.0, (double)status.Single(r => r["CastingName"].ToString() == "A" + s.Name)["DispatchQty"]);
            foreach (var pdf in new[] { statusPdf, deliveryPdf, scheduledPdf })
            {
                // Each export must print the customer order number and casting B, which is still
                // fully pending.
                Assert.Contains("CO" + s.Name, pdf);
                Assert.Contains("B" + s.Name, pdf);
            }
        }

        [Fact]
        public async Task DispatchAndInvoiceReportsAndExportsReadTheInvoices()
        {
            int plant = NewPlant();
            var s = await NewSales(plant);
            var from = DateTime.Today.AddDays(-3);

            var detail = await Report("Reports/GetDispatchDetailReport", new { entityId = 1, plantId = plant.ToString(), startDate = from, endDate = DateTime.Today });
            var casting = await Report("Reports/GetCastingDispatchDetail", new { entityId = 1, plantId = plant.ToString(), castingId = s.CastingA, startDate = from, endDate = DateTime.Today });
            var invoices = await Report("Reports/GetInvoiceReport", new { entityId = 1, plantIdString = plant.ToString(), dateFrom = from, dateTo = DateTime.Today });
            var challans = await Report("Reports/GetDeliveryChallanWithDetails", new { entityId = 1, plantIdString = plant.ToString(), dateFrom = from, dateTo = DateTime.Today });
            var advice = await Report("Reports/DispatchAdvicePendingReport", new { EntityId = 1, PlantString = plant.ToString(), FromDate = from, ToDate = DateTime.Today });
            // The invoice export takes the dispatch id and a trailing 1; the dispatch slip export
            // posts the same id.
            var invoicePdf = await ExportText(HttpMethod.Get, "Reports/InvoiceReport/Export/" + s.Second + "/1");
            var slipPdf = await ExportText(HttpMethod.Post, "Reports/DispatchSlipReportExport", new { DispatchId = s.Second, EntityId = 1 });

            // Three invoice items across the two invoices, totalling 1000 + 1800 = 2800 before
            // tax.
            Assert.Equal(3, detail.Count());
            Assert.Equal(2800.0, detail.Sum(r => (double)r["Amount"]));
            // Casting A was dispatched as 10 on the first invoice and 5 on the second, oldest
            // first.
            Assert.Equal(new[] { 10.0, 5.0 }, casting.Select(r => (double)r["Qty"]));
            // Invoice totals come newest first: 1800 for the second invoice, then 1000 for the
            // first.
            Assert.Equal(new[] { 1800.0, 1000.0 }, invoices.Select(r => (double)r["TotalAmount"]));
            Assert.Equal(3, challans[0]["Table"].Count());
            Assert.Equal(3, advice.Count());
            Assert.Contains("I2" + s.Name, invoicePdf);
            Assert.Contains("B" + s.Name, invoicePdf);
            Assert.Contains("I2" + s.Name, slipPdf);
        }

        [Fact]
        public async Task SalesDashboardCountsTheInvoicesAndOrdersOfThePlant()
        {
            int plant = NewPlant();
            var s = await NewSales(plant);
            // The order adds one invoice of 800 to the plant, two days ago.
            await NewOrder(s, plant);

            var counts = await Report("Dashboard/GetSalesDashboardCount", new { entityId = 1, plant = plant.ToString(), parameter = 1, startDate = DateTime.Today.AddDays(-5), endDate = DateTime.Today });
            var daily = await Report("Dashboard/GetDailySalesChart", new { entityId = 1, plantId = plant.ToString(), parameter = 2 });
            // Without a parameter field the route must answer status 400 with "Invalid parameter
            // value".
            var refused = await _Api.Post("Dashboard/GetDailySalesChart", new { entityId = 1, plantId = plant.ToString() });

            // Three invoices in the last five days: 1000 + 1800 + 800 = 3600.
            Assert.Equal(3, (int)counts[0]["Table"][0]["InvoiceCount"]);
            Assert.Equal(3600.0, (double)counts[0]["Table"][0]["TotalAmount"]);
            // The second result set holds the order value, 20 × 100 + 5 × 400 = 4000.
            Assert.Equal(4000.0, (double)counts[1]["Table1"][0]["OrderAmount"]);
            // Per day: two days ago 1000 + 800 = 1800, and yesterday 1800.
            Assert.Equal(new[] { 1000.0 + 800.0, 1800.0 }, daily[0]["Table"].Select(r => (double)r["TotalDeliverdAmount"]));
            Assert.Equal(400, (int)refused["statusCode"]);
            Assert.Equal("Invalid parameter value", refused["message"].ToString());
        }

        [Fact]
        public async Task PatternReportsReadPatternsTheirCostIssuesAndPlans()
        {
            // No route stores patterns with their inward cost, issues or plans: the test's own rows.
            int plant = NewPlant();
            var s = await NewSales(plant);
            Guid oldPattern = Guid.NewGuid(), newPattern = Guid.NewGuid(), issue = Guid.NewGuid();
            // The old pattern (40 days old) is for A and gets an inward cost of 1 × 6000 and a
            // batch making 30 of A with it. The new pattern (made today) is for B and gets a plan
            // of 12 today. The old pattern is also issued twice to the sales customer. Each
            // LAST_INSERT_ID() in the batch refers to the insert just before it.
            Sql("INSERT INTO PatternMaster (PatternId, PatternCode, CastingId, EntityId, PlantId, CreatedOn) VALUES (@Old, @OldCode, @A, 1, @Plant, NOW() - INTERVAL 40 DAY), (@New, @NewCode, @B, 1, @Plant, NOW());" +
                           "INSERT INTO PatternInward (InwardId, InwardNo, InwardDate, PatternId, Quantity, Rate, EntityId, PlantId) VALUES (UUID(), @OldCode, NOW(), @Old, 1, 6000, 1, @Plant);" +
                           "INSERT INTO ProductionBatch (BatchNo, HeatNo, ProductionDate, EntityId, PlantId) VALUES (@OldCode, @OldCode, NOW(), 1, @Plant);" +
                           "INSERT INTO ProductionCasting (BatchId, CastingId, PatternId, ProdQnty, OkQnty) VALUES (LAST_INSERT_ID(), @A, @Old, 30, 30);" +
                           "INSERT INTO PatternIssue (PatternIssueId, PatternIssueCode, SupplierId, IssueDate, EntityId, PlantId) VALUES (@Issue, @IssueCode, @Customer, NOW(), 1, @Plant);" +
                           "INSERT INTO PatternIssueDetail (PatternIssueId, PatternId, Quantity) VALUES (@Issue, @Old, 2);" +
                           "INSERT INTO PlanningMaster (PlanDate, EntityId, PlantId) VALUES (CURDATE(), 1, @Plant);" +
                           "INSERT INTO PlanningTrans (PlanMasterId, PlanDate, CastingId, PatternId, PlanQty) VALUES (LAST_INSERT_ID(), CURDATE(), @B, @New, 12)",
                new { Old = oldPattern, OldCode = "PO" + s.Name, New = newPattern, NewCode = "PN" + s.Name, A = s.CastingA, B = s.CastingB, Plant = plant, Issue = issue, IssueCode = "PI" + s.Name, Customer = s.CustomerId });
            var filter = new { entityId = 1, plantId = plant.ToString(), customerId = s.CustomerId };

            // Only patterns older than 30 days are expected, so the old pattern alone comes back,
            // aged 40 days.
            var age = await Report("Reports/GetPatternAgeReport", new { entityId = 1, plantId = plant.ToString(), beforeDays = 30 });
            var cost = await Report("Reports/GetPatternAmortiseCostReportData", filter);
            var issues = await Report("Reports/GetPatternIssueDetailByPatternId", new { entityId = 1, plantId = plant.ToString(), patternId = oldPattern });
            var plans = await Report("Reports/GetPlanningWisePatternListReportData", new { entityId = 1, plantId = plant.ToString(), startDate = DateTime.Today, endDate = DateTime.Today });
            var card = await ExportText(HttpMethod.Get, "Reports/PatternMethodCard/Export/" + oldPattern + "/1/1");

            Assert.Equal("PO" + s.Name, age.Single()["PatternCode"].ToString());
            Assert.Equal(40, (int)age.Single()["AgeInDays"]);
            // Cost per piece is the inward cost over the pieces made with the pattern: 6000 / 30 =
            // 200.
            Assert.Equal(200.0, (double)cost.Single(r => r["PatternCode"].ToString() == "PO" + s.Name)["CostPerPiece"]);
            // The issue's SupplierId is the sales customer's id, and the report must name that
            // customer as IssuedTo.
            Assert.Equal("C" + s.Name, issues.Single()["IssuedTo"].ToString());
            // The new pattern's plan for today holds 12 pieces.
            Assert.Equal(12.0, (double)plans.Single()["PlanQty"]);
            Assert.Contains("PO" + s.Name, card);
            Assert.Contains("A" + s.Name, card);
        }

        [Fact]
        public async Task JobWorkReportsReadTheChallansAndReturns()
        {
            // No route stores job-out challans, job returns or job-work rate contracts: the test's own rows.
            int plant = NewPlant();
            var s = await NewSales(plant);
            // A job-work supplier, stored like other suppliers and read back from CustomerMaster
            // by name.
            await _Api.Post("Supplier/Suppliers", new[] { new { CompanyName = "synoNor Foundry", PlantName = "Main Plant", SupplierName = "J" + s.Name, SupplierType = "Domestic", SupplierCategory = "Jobwork", SupplierCode = "J" + s.Name, PaymentTermsInDays = 30 } });
            var supplierId = Guid.Parse(Scalar("SELECT CustomerId FROM CustomerMaster WHERE CustomerName = @Name", new { Name = "J" + s.Name }));
            // Scalar returns the SELECT that follows the two inserts: the id of challan JO. JO
            // sends 10 of A with 6 returned; JP sends 4 of B with all 4 returned.
            long challanId = long.Parse(Scalar("INSERT INTO JobOutChallan (ChallanNo, ChallanDate, CastingId, SupplierId, Qty, ReturnedQty, EntityId, PlantId) VALUES (@No, CURDATE() - INTERVAL 5 DAY, @A, @Supplier, 10, 6, 1, @Plant), (@No2, CURDATE() - INTERVAL 4 DAY, @B, @Supplier, 4, 4, 1, @Plant); SELECT MIN(JobOutChallanId) FROM JobOutChallan WHERE ChallanNo = @No",
                new { No = "JO" + s.Name, No2 = "JP" + s.Name, A = s.CastingA, B = s.CastingB, Supplier = supplierId, Plant = plant }));
            // A return against JO of 5 good and 1 rejected, and a contract rate of 25 for casting
            // A with this supplier.
            Sql("INSERT INTO JobReturn (JRNo, JRDate, JobOutChallanId, CastingId, SupplierId, OkQty, RejectedQty, EntityId, PlantId) VALUES (@No, CURDATE() - INTERVAL 2 DAY, @Challan, @A, @Supplier, 5, 1, 1, @Plant);" +
                           "INSERT INTO RateContract (SupplierId, CastingId, Rate, EntityId, PlantId) VALUES (@Supplier, @A, 25, 1, @Plant)",
                new { No = "JR" + s.Name, Challan = challanId, A = s.CastingA, Supplier = supplierId, Plant = plant });
            var from = DateTime.Today.AddDays(-10);

            var pending = await Report("Reports/PendingJobworkStatus", new { EntityId = 1, PlantId = plant.ToString(), JOFromDate = from, JOToDate = DateTime.Today });
            var status = await Report("Reports/GetPendingJobWorkStatus", new { entityId = 1, plantId = plant.ToString(), startDate = from, endDate = DateTime.Today });
            var items = await Report("Reports/GetJobOutConsumedItem", new { entityId = 1 });
            var material = await Report("Reports/GetJobOutConsumedMaterial", new { entityId = 1, plantId = plant.ToString(), supplierId });
            var payment = await Report("Reports/GetJobWorkPaymentReport", new { entityId = 1, plantId = plant.ToString(), startDate = from, endDate = DateTime.Today });
            var performance = await Report("Reports/GetSupplierJobOutPerformance", new { entityId = 1, supplierId });
            var itc = await Report("Reports/GetITCReport", new { withOutHeat = 1, entityId = 1, plantId = plant.ToString(), supplierId });

            // Pending is sent minus returned: 10 - 6 = 4 for JO and 4 - 4 = 0 for JP, in challan
            // order.
            Assert.Equal(new[] { 4.0, 0.0 }, pending.Select(r => (double)r["pendingQty"]));
            Assert.Equal(new[] { "JO" + s.Name, "JP" + s.Name }, status.Select(r => r["JONO"].ToString()));
            Assert.Equal(6.0, (double)items.Single(r => r["CastingName"].ToString() == "A" + s.Name)["InwardQty"]);
            Assert.Equal(new[] { 4.0, 0.0 }, material.Select(r => (double)r["PendingQty"]));
            // 6 pieces of A at the contract rate of 25 come to 150.
            Assert.Equal(150.0, (double)payment.First()["Amount"]);
            // 71.43 is 5/7 as a percentage to two places; the challans' 10 returned of 14 sent are
            // in that ratio.
            Assert.Equal(71.43, (double)performance[0]["Table"].Single()["TotalMarks"]);
            Assert.Equal(6.0, (double)itc.Single()["InwardQty"]);
        }

        [Fact]
        public async Task QualityReportsAnswerTheGradeLimitsAndElements()
        {
            string name = Unique();
            await _Api.Post("MetalMaster/InsertElemetMaster", new { ElementName = "Si" + name, Seq = 1 });
            await _Api.Post("MetalMaster/InsertMechElemetMaster", new { ElementName = "UTS" + name, Seq = 1 });
            long silicon = long.Parse(Scalar("SELECT ElementId FROM ElementMaster WHERE ElementName = @Name", new { Name = "Si" + name }));
            long strength = long.Parse(Scalar("SELECT ElementId FROM ElementMaster WHERE ElementName = @Name", new { Name = "UTS" + name }));
            // One chemical limit (Si, 2.2 to 2.8) and one mechanical limit (UTS, 400 to 500) on
            // the new grade.
            await _Api.Post("MetalMaster/InsertMetalMaster", new { MetalName = "M" + name, MetalType = "SG", EntityId = 1, UserId = 1, GradeProperties = new[] { new { ElementId = silicon, MinValue = 2.2, MaxValue = 2.8 }, new { ElementId = strength, MinValue = 400.0, MaxValue = 500.0 } } });
            int metalId = int.Parse(Scalar("SELECT MetalId FROM MetalMaster WHERE MetalName = @Name", new { Name = "M" + name }));
            // No route adds spectrometer elements: the test's own row.
            Sql("INSERT INTO SpectroElement (ElementName, ElementType) VALUES (@Name, 'Chemical')", new { Name = "Mn" + name });

            var limits = await Report("Reports/GetMinMaxPropertyOfMetalOrCasting", new { MetalId = metalId });
            var spectro = (await _Api.Get("Reports/FetchElements"))["responseModel"];
            var all = (await _Api.Get("Reports/FetchAllElements"))["responseModel"];

            // Chemical limits come in the first result set and mechanical limits in the second, so
            // each holds one element of this grade.
            Assert.Equal("Si" + name, limits[0]["Table"].Single()["Name"].ToString());
            Assert.Equal(2.8, (double)limits[0]["Table"].Single()["Maximum"]);
            Assert.Equal(400.0, (double)limits[1]["Table1"].Single()["Minimum"]);
            Assert.Contains(spectro[0]["Table"], e => e["ElementName"].ToString() == "Mn" + name);
            // The mechanical element must be listed with ElementType "M".
            Assert.Equal("M", all[0]["Table"].Single(e => e["ElementName"].ToString() == "UTS" + name)["ElementType"].ToString());
        }

        [Fact]
        public async Task ConsumptionReportsShareTheHeatsChargeOverItsCastings()
        {
            // No route stores a heat's charge with the castings poured from it: the test's own rows.
            int plant = NewPlant();
            var s = await NewSales(plant);
            var p = await NewPurchase(plant);
            // A heat of yesterday in the plant, made from the sales' metal; its id ties the charge
            // and casting rows below to it.
            long batchId = Insert("INSERT INTO ProductionBatch (BatchNo, HeatNo, BatchType, ProductionDate, MetalId, EntityId, PlantId) VALUES (@Heat, @Heat, 3, CURDATE() - INTERVAL 1 DAY, @Metal, 1, @Plant)",
                new { Heat = "CH" + s.Name, Metal = s.MetalId, Plant = plant });
            // Charged are 300 of P and 50 of F, with 20 of P returned. Two castings are poured, 10
            // pieces each.
            Sql("INSERT INTO BatchChargeConsumption (BatchId, EntityId, PurchaseItemId, Type, ChargingQty, ReturnQty) VALUES (@Batch, 1, @P, 'C', 300, 0), (@Batch, 1, @F, 'C', 50, 0), (@Batch, 1, @P, 'R', 0, 20);" +
                           "INSERT INTO ProductionCasting (BatchId, CastingId, ProdQnty, OkQnty) VALUES (@Batch, @A, 10, 10), (@Batch, @B, 10, 10)",
                new { Batch = batchId, P = p.ItemP, F = p.ItemF, A = s.CastingA, B = s.CastingB });
            var from = DateTime.Today.AddDays(-2);

            var standard = await Report("Reports/GetStdVsActualConsumption", new { EntityId = 1, PlantId = plant, StartDate = from, EndDate = DateTime.Today });
            var castingWise = await Report("Reports/CastingWiseConsumption", new { entityId = 1, plantId = plant.ToString(), startDate = from, endDate = DateTime.Today });

            // Actual quantities are the charged 50 and 300, sorted. P's net is 300 - 20 = 280.
            Assert.Equal(new[] { 50.0, 300.0 }, standard.Select(r => (double)r["ActualQty"]).OrderBy(q => q));
            Assert.Equal(280.0, (double)standard.Single(r => r["ItemName"].ToString() == "P item " + p.Name)["NetQty"]);
            // Both castings made 10, so the 300 + 50 = 350 charged is split evenly into 175 each.
            Assert.Equal(new[] { 175.0, 175.0 }, castingWise.Select(r => (double)r["ConsumedQty"]));
            Assert.Equal(10.0, (double)castingWise[0]["ProductionQty"]);
        }

        [Fact]
        public async Task TransactionReportsRunTheStockOfACastingAndAnItem()
        {
            int plant = NewPlant();
            var s = await NewSales(plant);
            var p = await NewPurchase(plant);
            await _Api.Post("DieProduction/SaveProduction", new
            {
                batchid = 0, EntityId = 1, PlantId = plant, UserId = 1, HeatNo = "D" + s.Name, ProductionDate = DateTime.Today.AddDays(-3), EntryNo = "E" + s.Name, NoOfShots = 5, MetalId = s.MetalId,
                Items = new[] { new { CastingId = s.CastingA, ProductionQty = 20, OKQty = 20, RejectedQty = 0, CastingnetWeight = 10 } }
            });

            // A quantity with three decimals is dispatched today at rate 1, so the balance must
            // keep its decimals exactly.
            await NewInvoice("I3" + s.Name, s.CustomerId, plant, DateTime.Today, 1, new { CastingId = s.CastingA, HeatNo = "H1", Qty = 54326.123m, Weight = 10, Rate = 1 });
            // A second GRN of the first item (no route makes one), 54221.123 more.
            Sql("INSERT INTO GRN (GRNNo, GRNDate, SupplierId, EntityId, PlantId) VALUES (@No, CURDATE() - INTERVAL 4 DAY, @Supplier, 1, @Plant);" +
                           "INSERT INTO GRNItem (GRNId, PurchaseItemId, Qty, Rate) VALUES (LAST_INSERT_ID(), @Item, 54221.123, 50)",
                new { No = "GRN2" + p.Name, Supplier = p.SupplierId, Plant = plant, Item = p.ItemP });

            var casting = await Report("Reports/GetCastingTransaction", new { entityID = 1, castingId = s.CastingA, startDate = DateTime.Today.AddDays(-5), endDate = DateTime.Today });
            var item = await Report("Reports/GetStockTransactionReport", new { entityId = 1, castingId = p.ItemP, startDate = DateTime.Today.AddDays(-30), endDate = DateTime.Today });

            // Casting A's movements in date order: production (20, three days ago), then the
            // invoices of two days ago, yesterday and today.
            Assert.Equal(new[] { "E" + s.Name, "I1" + s.Name, "I2" + s.Name, "I3" + s.Name }, casting[0]["Table"].Select(r => r["DocumentNo"].ToString()));
            // Running balance: 20, 20 - 10 = 10, 10 - 5 = 5, 5 - 54326.123 = -54321.123.
            Assert.Equal(new[] { 20m, 10m, 5m, -54321.123m }, casting[0]["Table"].Select(r => (decimal)r["BalanceQty"]));
            Assert.Equal(new[] { "GRN" + p.Name, "GRN2" + p.Name }, item.Select(r => r["DocumentNo"].ToString()));
            // Item P's balance: 100 from the imported GRN, then 100 + 54221.123 = 54321.123.
            Assert.Equal(new[] { 100m, 54321.123m }, item.Select(r => (decimal)r["BalanceQty"]));
        }

        [Fact]
        public async Task DashboardCostsProductionAndCountsPurchasesOfThePlant()
        {
            int plant = NewPlant();
            var s = await NewSales(plant);
            var p = await NewPurchase(plant);
            await NewOrder(s, plant);
            // Today's die production: A makes 10 and B makes 6, both at net weight 10, giving 100
            // and 60 weight.
            await _Api.Post("DieProduction/SaveProduction", new
            {
                batchid = 0, EntityId = 1, PlantId = plant, UserId = 1, HeatNo = "D" + s.Name, ProductionDate = DateTime.Today, EntryNo = "E" + s.Name, NoOfShots = 5, MetalId = s.MetalId,
                Items = new[] { new { CastingId = s.CastingA, ProductionQty = 10, OKQty = 10, RejectedQty = 0, CastingnetWeight = 10 }, new { CastingId = s.CastingB, ProductionQty = 6, OKQty = 6, RejectedQty = 0, CastingnetWeight = 10 } }
            });
            // No route stores a heat's charge: the test's own rows.
            Sql("INSERT INTO ProductionBatch (BatchNo, HeatNo, BatchType, ProductionDate, EntityId, PlantId) VALUES (@Heat, @Heat, 3, CURDATE(), 1, @Plant);" +
                           "INSERT INTO BatchChargeConsumption (BatchId, EntityId, PurchaseItemId, Type, ChargingQty, LossKg) VALUES (LAST_INSERT_ID(), 1, @Item, 'C', 180, 4)",
                new { Heat = "CH" + s.Name, Plant = plant, Item = p.ItemP });
            // A second heat with 50 charged is marked deleted, so today's charged quantity must
            // stay at the live heat's 180.
            Sql("INSERT INTO ProductionBatch (BatchNo, HeatNo, BatchType, ProductionDate, EntityId, PlantId, IsDeleted) VALUES (@Heat, @Heat, 3, CURDATE(), 1, @Plant, 1);" +
                           "INSERT INTO BatchChargeConsumption (BatchId, EntityId, PurchaseItemId, Type, ChargingQty, LossKg) VALUES (LAST_INSERT_ID(), 1, @Item, 'C', 50, 2)",
                new { Heat = "CX" + s.Name, Plant = plant, Item = p.ItemP });
            string plantId = plant.ToString();

            var costing = await Report("Dashboard/GetCostingReportOptimise", new { EntityId = 1, PlantId = plantId, StartDate = DateTime.Today, EndDate = DateTime.Today });
            var production = await Report("Dashboard/TotalSpprDashboard", new { pageName = "Production", entityId = 1, plantId });
            var customers = await Report("Dashboard/TotalSpprDashboardDetails", new { pageName = "sales", pageCycle = "TY", entityId = 1, plantId });
            var items = await Report("Dashboard/TotalSpprDashboardItemDetails", new { pageName = "Production", pageCycle = "Today", entityId = 1, showCastingName = 1, plantId });
            var purchases = await Report("Reports/GetPurchaseDashboardCount", new { entityId = 1, plant = plantId, parameter = 2, startDate = DateTime.Today.AddDays(-30), endDate = DateTime.Today });
            // Parameter 4 must be refused with "Invalid parameter value".
            var refused = await _Api.Post("Reports/GetPurchaseDashboardCount", new { entityId = 1, plant = plantId, parameter = 4 });

            // Production weight per casting is pieces times net weight: 10 × 10 = 100 and 6 × 10 =
            // 60. A's sale rate is expected to be 100.
            Assert.Equal(new[] { 100.0, 60.0 }, costing[0]["Table"].Select(r => (double)r["ProductionWeight"]));
            Assert.Equal(100.0, (double)costing[0]["Table"][0]["SaleRate"]);
            Assert.Equal(180.0, (double)costing[1]["Table1"].Single()["ChargedQty"]);
            // The Production total is text with two decimals: 100 + 60 = 160.00, and this year's
            // sales 1000 + 1800 + 800 = 3600.00.
            Assert.Equal("160.00", production.Single()["Today_Total"].ToString());
            Assert.Equal("3600.00", customers.Single()["TotalAmount"].ToString());
            Assert.Equal(new[] { "100.00", "60.00" }, items.Select(r => r["TotalWeight"].ToString()));
            // The imported order is worth 9000 and was received in one GRN.
            Assert.Equal(9000.0, (double)purchases[0]["Table"].Single()["POAmount"]);
            Assert.Equal(1, (int)purchases[1]["Table1"].Single()["GRNCount"]);
            Assert.Equal("Invalid parameter value", refused["message"].ToString());
        }

        [Fact]
        public async Task ChartsSumTheSalesOrdersAndPurchasesOfThePlant()
        {
            int plant = NewPlant();
            var s = await NewSales(plant);
            await NewOrder(s, plant);
            await NewPurchase(plant);
            string plantId = plant.ToString();

            var salesTrend = await Report("Charts/SalesAmountTrendChart", new { EntityID = 1, PlantId = plantId });
            // fYear is the year of the order date three days ago, so the order and its invoices
            // fall in it.
            var orderVsSales = await Report("Charts/OrderVsSalesChart", new { entityId = 1, plantId, customerId = s.CustomerId, fYear = DateTime.Today.AddDays(-3).Year.ToString() });
            var top = await Report("Charts/GetTop10SalesItems", new { entityId = 1, plantId });
            var purchaseTrend = await Report("Charts/PurchaseAmountTrendChart", new { EntityID = 1, PlantId = plantId });
            var sppr = await Report("Charts/Total_SPPR_Dashboard", new { PageName = "Sales", EntityID = 1 });

            // The sales trend sums all three invoices, 3600. The order-vs-sales chart gives orders
            // 4000 and sales 3600.
            Assert.Equal(3600.0, salesTrend.Sum(r => (double)r["totalAmount"]));
            Assert.Equal(4000.0, orderVsSales[0]["Table"].Sum(r => (double)r["OrderValue"]));
            Assert.Equal(3600.0, orderVsSales[0]["Table"].Sum(r => (double)r["SalesValue"]));
            Assert.Equal(new[] { "A" + s.Name, "B" + s.Name }, top.Select(r => r["ItemName"].ToString()));
            // A leads the top items with 10 + 5 + 8 = 23 pieces, ahead of B's 3.
            Assert.Equal(23.0, (double)top[0]["Qty"]);
            Assert.Equal(9000.0, purchaseTrend.Sum(r => (double)r["TotalAmount"]));
            // This dashboard is called without a plant, so it also counts other tests' sales; only
            // a lower bound of this test's 3600 can be asserted.
            Assert.True(double.Parse(sppr["tY_Total"].ToString(), System.Globalization.CultureInfo.InvariantCulture) >= 3600);
        }
    }
}

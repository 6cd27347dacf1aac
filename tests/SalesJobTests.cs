/*
 * Exercises the sales HTTP routes end to end against a running API and its database. Each test
 * makes a fresh suffix with Unique(), seeds its own customers, metals, castings, orders and
 * dispatches through the API or through direct SQL, and then asserts on what the list, lookup,
 * update, delete, push and export routes return, filtering by that suffix so rows from other tests
 * are ignored. Small static builders produce the anonymous request bodies: Order holds Item lines
 * and Invoice holds Line rows. The async helpers wrap the usual post-then-read-"responseModel"
 * step. The two push tests read back what the receiving endpoint has collected, and ExportedPdf
 * turns a PDF response into text so it can be checked with string asserts.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static synoNor.Tests.ApiFixture;

namespace synoNor.Tests
{
    /// <summary>
    /// Sales: customers, orders and their push, dispatch, invoices, test certificates, inquiry, quotation,
    /// return, GRN and rate registers, the marketing dashboard: one test a job, then the rules they rest on.
    /// </summary>
    [Collection("api")]
    public class SalesJobTests
    {
        /// <summary>
        /// Receiving endpoint that the push tests read with a plain GET. Per NodezeReceived and the
        /// asserts, it answers with a JSON array of payloads, each holding a "records" array.
        /// </summary>
        private static readonly string Nodeze = "http://127.0.0.1:8091/api/actionscripts/run";
        /// <summary>
        /// Fixture shared by every test in the "api" collection. Post, Client and RequestToken all
        /// come from it.
        /// </summary>
        private readonly ApiFixture _Api;

        /// <summary>
        /// xUnit hands in the collection fixture, so tests share one client and one database rather
        /// than each test getting its own.
        /// </summary>
        public SalesJobTests(ApiFixture api)
        {
            _Api = api;
        }

        /// <summary>
        /// Posts the body and returns only the "responseModel" member of the reply. Depending on
        /// the route this is an array of rows, a count, a bool, a string or a new id, so each
        /// caller casts the token itself.
        /// </summary>
        private async Task<JToken> Rows(string path, object body) => (await _Api.Post(path, body))["responseModel"];

        /// <summary>
        /// Creates a customer through the API with code "C"+name and GST "27"+name. Later asserts
        /// depend on these, for example "27RegA"+u, "CQR"+u and "CRMB"+u. A branch name of
        /// "Br"+name is sent only when a bank is given. The insert reply is not read; the id comes
        /// back by name lookup, and the unique suffix in the name makes Rows[0] this customer. The
        /// id is returned as a string because the routes take CustomerId that way.
        /// </summary>
        private async Task<string> NewCustomer(string name, string street = null, string person = null, string bank = null)
        {
            await _Api.Post("CustomerMaster/InsertCustomerMaster", new { EntityId = 1, PlantId = 1, UserId = 1, CustomerFlag = "C", CustomerName = name, CustomerCode = "C" + name, GST = "27" + name, PaymentTermsInDays = 30, Street = street, PersonName = person, ContactNo = "99", BankName = bank, BranchName = bank == null ? null : "Br" + name });
            return Sql("SELECT CustomerId FROM CustomerMaster WHERE CustomerName = @Name", new { Name = name }).Rows[0][0].ToString();
        }

        /// <summary>
        /// Inserts the metal directly as type 'CI' in entity 1 and returns the id that Insert
        /// reports for the new row.
        /// </summary>
        private static long NewMetal(string name) => Insert("INSERT INTO MetalMaster (MetalName, MetalType, EntityId) VALUES (@Name, 'CI', 1)", new { Name = name });

        /// <summary>
        /// Creates a casting with gross weight 6 and net weight 5 and names it code+" name".
        /// Asserts on CastingName rely on that name. The id is read back by the unique code.
        /// </summary>
        private async Task<string> NewCasting(string code, long metalId)
        {
            await _Api.Post("CastingMaster/InsertCastingMaster", new { CastingCode = code, CastingName = code + " name", MetalId = metalId, GrossWeight = 6, NetWeight = 5, EntityId = 1, PlantId = 1, UserId = 1 });
            return Sql("SELECT CastingId FROM CastingMaster WHERE CastingCode = @Code", new { Code = code }).Rows[0][0].ToString();
        }

        /// <summary>
        /// Order line whose Weight is qty times 5, matching the casting's net weight; a quantity of
        /// 10 gives 50. Every line shares one fixed delivery date.
        /// </summary>
        private static object Item(string castingId, long metalId, decimal qty, decimal rate) =>
            new { CastingId = castingId, MetalId = metalId, Qty = qty, Rate = rate, Weight = qty * 5, DeliveryDate = new DateTime(2026, 4, 1) };

        /// <summary>
        /// Order header that uses the order date as the customer order date too. OaSRNo is
        /// "OA"+orderNo, which the invoice push test later expects as "OA"+"PO"+u.
        /// </summary>
        private static object Order(string customerId, string orderNo, DateTime date, params object[] items) =>
            new { EntityId = 1, PlantId = 1, OaSRNo = "OA" + orderNo, OrderDate = date, CustomerId = customerId, CustomerOrderNo = orderNo, CustomerOrderDate = date, CondOfSupply = 1, UserId = 1, OrderItems = items };

        /// <summary>
        /// The insert route's responseModel is the new order id, cast to long here.
        /// </summary>
        private async Task<long> NewOrder(object order) => (long)(await _Api.Post("CustomerOrder/InsertOrderMaster", order))["responseModel"];

        /// <summary>
        /// Dispatch header with a fixed dispatch date, an 18 percent tax rate, and challan and
        /// transporter names built from the slip number. Its Items are Line rows.
        /// </summary>
        private static object Invoice(string customerId, string slipNo, params object[] items) =>
            new { DispatchSlipNo = slipNo, DispatchDate = new DateTime(2026, 3, 5), CustomerId = customerId, EntityId = 1, PlantId = 1, ChallanNo = "CH" + slipNo, TransporterName = "TR" + slipNo, CondOfSupply = 1, TaxPer = 18, userId = 1, Items = items };

        /// <summary>
        /// Dispatch line against one order and casting. It defaults to heat "H1" and gives a weight
        /// of qty times 5, as Item does.
        /// </summary>
        private static object Line(long orderId, string castingId, decimal qty, decimal rate, string heatNo = "H1") =>
            new { OrderID = orderId, CastingId = castingId, HeatNo = heatNo, Qty = qty, Weight = qty * 5, Rate = rate };

        /// <summary>
        /// The insert route's responseModel is the new dispatch id, which later routes take as
        /// DispatchID.
        /// </summary>
        private async Task<int> NewInvoice(object invoice) => (int)(await _Api.Post("DispatchAdvice/InsertInvoice", invoice))["responseModel"];

        /// <summary>
        /// Fetches everything the receiving endpoint holds, including payloads from earlier pushes.
        /// Callers therefore pick out their own record by order GUID or slip number. A new
        /// HttpClient is used and disposed per call.
        /// </summary>
        private static async Task<JArray> NodezeReceived()
        {
            using (var client = new HttpClient())
                return JArray.Parse(await client.GetStringAsync(Nodeze));
        }

        /// <summary>Posts to an export route and reads the text of the PDF file it names.</summary>
        private async Task<string> ExportedPdf(string path, object body)
        {
            // Built by hand rather than through _Api.Post because the reply is a file, not JSON.
            // The relative "api/v1/" path resolves against the fixture client's base address.
            var request = new HttpRequestMessage(HttpMethod.Post, "api/v1/" + path) { Content = new StringContent(JsonConvert.SerializeObject(body), System.Text.Encoding.UTF8, "application/json") };
            // Asks the fixture for a fresh token and sets its "access_token" field as the Bearer
            // header for this request only.
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", (string)JObject.Parse(await (await _Api.RequestToken("admin", "admin", "1")).Content.ReadAsStringAsync())["access_token"]);
            var response = await _Api.Client.SendAsync(request);
            // Fails here with a clear message if the route answered with something other than a
            // PDF, before the disposition header is read.
            Assert.Equal("application/pdf", response.Content.Headers.ContentType.MediaType);
            // Takes the file name from Content-Disposition with its quotes trimmed and prefixes it
            // with Unique(), so repeated exports of the same name do not overwrite each other in
            // the temp folder.
            string file = Path.Combine(Path.GetTempPath(), Unique() + "-" + response.Content.Headers.ContentDisposition.FileName.Trim('"'));
            File.WriteAllBytes(file, await response.Content.ReadAsByteArrayAsync());
            // The temp file is removed in finally, so it is deleted even when PdfText throws.
            try { return PdfText(file); }
            finally { File.Delete(file); }
        }

        [Fact]
        public async Task CustomerRegisterFiltersByNameGivesLookupsAndDownloadAndRefusesToDeleteACustomerWithOrders()
        {
            string u = Unique();
            string first = await NewCustomer("RegA" + u, "1 Mill Rd", "Ann", "First Bank");
            string second = await NewCustomer("RegB" + u, "2 Dock St", "Bob", "Second Bank");
            string casting = await NewCasting("RG" + u, NewMetal("RGm" + u));
            // Only the first customer gets an order. This is what makes the delete route refuse
            // that customer and accept the second. The item carries metal id 0 rather than the
            // metal just made.
            await NewOrder(Order(first, "PO" + u, new DateTime(2026, 3, 1), Item(casting, 0, 1, 1)));

            // A name filter of just the suffix matches both customers, since both names contain
            // it. Active limits the list to customers not deleted.
            var filter = new { EntityId = 1, CustomerName = u, Active = true };
            var listed = await Rows("CustomerRegister/GetCustomerDetail", filter);
            // Rows come back in name order, RegA then RegB.
            Assert.Equal(new[] { "RegA" + u, "RegB" + u }, listed.Select(c => c["CustomerName"].ToString()));
            Assert.Equal("27RegA" + u, listed[0]["GST"].ToString());
            // The total count ignores paging and matches the two rows listed.
            Assert.Equal(2, (int)await Rows("CustomerRegister/GetTotalCustomerRecords", filter));
            // Page 2 with size 1 skips the first row and returns RegB, so page numbers start at 1.
            Assert.Equal("RegB" + u, (await Rows("CustomerRegister/GetCustomerDetail", new { EntityId = 1, CustomerName = u, Active = true, PageNumber = 2, PageSize = 1 })).Single()["CustomerName"].ToString());
            // The Fetch routes take the same filter and return one row per matched customer in the
            // same order. The Get routes below take a single CustomerId.
            Assert.Equal(new[] { "1 Mill Rd", "2 Dock St" }, (await Rows("CustomerRegister/FetchCustomerAddressDetail", filter)).Select(a => a["Street"].ToString()));
            Assert.Equal(new[] { "Ann", "Bob" }, (await Rows("CustomerRegister/FetchCustomerContactDetail", filter)).Select(a => a["PersonName"].ToString()));
            Assert.Equal("Second Bank", (await Rows("CustomerRegister/FetchCustomerBankDetail", new { EntityId = 1, CustomerId = second, Active = true })).Single()["BankName"].ToString());
            Assert.Equal("1 Mill Rd", (await Rows("CustomerRegister/GetCustomerAddressDetail", new { CustomerId = first })).Single()["Street"].ToString());
            Assert.Equal("Bob", (await Rows("CustomerRegister/GetCustomerContactDetail", new { CustomerId = second })).Single()["PersonName"].ToString());
            Assert.Equal("BrRegA" + u, (await Rows("CustomerRegister/GetCustomerBankDetail", new { CustomerId = first })).Single()["BranchName"].ToString());
            // The Excel route folds the address into one Address text, which must contain the
            // street that was sent.
            var download = await Rows("CustomerRegister/CustomerDetailExcel", filter);
            Assert.Contains("2 Dock St", download.Single(c => c["CustomerName"].ToString() == "RegB" + u)["Address"].ToString());

            // Deleting a customer that has an order returns 0, meaning nothing was deleted. A
            // customer with no orders returns a positive count.
            Assert.Equal(0, (int)await Rows("CustomerRegister/DeleteCustomerMaster", new { CustomerId = first, UserId = 1 }));
            Assert.True((int)await Rows("CustomerRegister/DeleteCustomerMaster", new { CustomerId = second, UserId = 1 }) > 0);
            // After the delete only RegA is still listed under Active, so the deleted customer
            // drops out of the filtered list.
            Assert.Equal(new[] { "RegA" + u }, (await Rows("CustomerRegister/GetCustomerDetail", filter)).Select(c => c["CustomerName"].ToString()));
        }

        [Fact]
        public async Task CustomerOrderIsStoredEditedNumberedAndMarkedTransferred()
        {
            string u = Unique();
            long metalId = NewMetal("COm" + u);
            string customer = await NewCustomer("CO" + u);
            string castingA = await NewCasting("COA" + u, metalId), castingB = await NewCasting("COB" + u, metalId);
            // Reads the next order entry number for 1 March 2026, drops its first two characters
            // and parses the rest as an int. Comparing two readings shows how many orders were
            // numbered in between.
            Func<Task<int>> entryNo = async () => int.Parse((await Rows("CustomerOrder/GetEntryNo", new { EntityId = 1, Date = new DateTime(2026, 3, 1) }))[0]["EntryNo"].ToString().Substring(2));
            // Taken before the inserts, so the check after them expects exactly two more.
            int before = await entryNo();

            // First order has two lines: 10 at 100 and 4 at 250.
            long first = await NewOrder(Order(customer, "PO1" + u, new DateTime(2026, 3, 1), Item(castingA, metalId, 10, 100), Item(castingB, metalId, 4, 250)));
            Guid secondUnique = Guid.NewGuid();
            // The second order is sent with its own OrderUniqueId so the transfer step below can
            // target it. It omits OaSRNo, UserId and CondOfSupply, and is dated 2 March.
            long second = await NewOrder(new { EntityId = 1, PlantId = 1, OrderUniqueId = secondUnique, OrderDate = new DateTime(2026, 3, 2), CustomerId = customer, CustomerOrderNo = "PO2" + u, OrderItems = new[] { Item(castingA, metalId, 3, 90) } });

            // Both inserts advance the counter read for 1 March, even though the second order is
            // dated 2 March. The result is before + 2.
            Assert.Equal(before + 2, await entryNo());
            var header = (await Rows("CustomerOrder/GetOrderDetail", new { CustomerOrderID = first })).Single();
            Assert.Equal("CO" + u, header["CustomerName"].ToString());
            Assert.Equal("PO1" + u, header["CustomerOrderNo"].ToString());
            var items = await Rows("CustomerOrder/GetOrderItemDetail", new { CustomerOrderID = first });
            // Item rows come back in insert order, so the quantities read 10 then 4 and row 1 is
            // casting B.
            Assert.Equal(new[] { 10m, 4m }, items.Select(i => (decimal)i["Qty"]));
            Assert.Equal("COB" + u + " name", items[1]["CastingName"].ToString());

            // An update without CustomerOrderID returns 0, meaning no order was matched.
            var edited = await _Api.Post("CustomerOrder/UpdateOrderMaster", Order(customer, "PO1x" + u, new DateTime(2026, 3, 1), Item(castingA, metalId, 12, 110)));
            Assert.Equal(0, (int)edited["responseModel"]);
            // A proper update replaces the item list with one line of 12 at 110.
            await _Api.Post("CustomerOrder/UpdateOrderMaster", new { CustomerOrderID = first, EntityId = 1, PlantId = 1, OrderDate = new DateTime(2026, 3, 1), CustomerId = customer, CustomerOrderNo = "PO1x" + u, UserId = 1, OrderItems = new[] { Item(castingA, metalId, 12, 110) } });
            Assert.Equal("PO1x" + u, (await Rows("CustomerOrder/GetOrderDetail", new { CustomerOrderID = first })).Single()["CustomerOrderNo"].ToString());
            // 12 × 110 = 1320. Had the old lines survived, the sum would differ (12 × 110 + 4 ×
            // 250 = 2320 if casting B stayed), so the update replaced the lines rather than adding
            // to them.
            Assert.Equal(1320m, (await Rows("CustomerOrder/GetOrderItemDetail", new { CustomerOrderID = first })).Sum(i => (decimal)i["Qty"] * (decimal)i["Rate"]));

            // GetCustomerOrderData lists orders not yet transferred. It is narrowed to this test's
            // customer by name.
            var pending = (await Rows("CustomerOrder/GetCustomerOrderData", new { EntityId = 1 })).Where(o => o["CustomerName"].ToString() == "CO" + u).ToList();
            Assert.Equal(new[] { "PO1x" + u, "PO2" + u }, pending.Select(o => o["CustomerOrderNo"].ToString()));
            // The second pending row carries the GUID given at insert, which is the key the status
            // update uses.
            Assert.Equal(secondUnique.ToString(), pending[1]["OrderUniqueId"].ToString());
            // The status update returns 1 for the one entry sent. Status 1 then takes the order
            // out of the pending list.
            Assert.Equal(1, (int)await Rows("CustomerOrder/OrderTransferStatusUpdate", new { OrderTransferDetails = new[] { new { OrderUniqueId = secondUnique, Status = 1 } } }));
            Assert.DoesNotContain(await Rows("CustomerOrder/GetCustomerOrderData", new { EntityId = 1 }), o => o["OrderUniqueId"].ToString() == secondUnique.ToString());

            // CheckCastingDeleted is false for a casting that exists and true for a random GUID
            // that no casting has.
            Assert.False((bool)await Rows("CustomerOrder/CheckCastingDeleted", new { CastingId = castingA }));
            Assert.True((bool)await Rows("CustomerOrder/CheckCastingDeleted", new { CastingId = Guid.NewGuid() }));
        }

        [Fact]
        public async Task SendToNodezePushesPendingOrdersAndMarksThemTransferred()
        {
            string u = Unique();
            long metalId = NewMetal("NZm" + u);
            string customer = await NewCustomer("NZ" + u);
            string casting = await NewCasting("NZ" + u, metalId);
            Guid unique = Guid.NewGuid();
            // Fresh GUID and a line of 7 at 55, so the pushed record can be found and its values
            // checked.
            await NewOrder(new { EntityId = 1, PlantId = 1, OrderUniqueId = unique, OaSRNo = "OANZ" + u, OrderDate = new DateTime(2026, 3, 3), CustomerId = customer, CustomerOrderNo = "PONZ" + u, OrderItems = new[] { Item(casting, metalId, 7, 55) } });

            // The push route returns a text answer. The test only requires that it carries no
            // "Exception" text.
            string answer = (string)await Rows("CustomerOrder/SendToNodeze", new { EntityId = 1 });

            Assert.DoesNotContain("Exception", answer);
            // Searches the records of all payloads collected so far. The null-conditional skips
            // records without OrderUniqueId, and Single fails if this order was pushed twice or
            // not at all.
            var pushed = (await NodezeReceived()).SelectMany(p => p["records"]).Single(r => r["OrderUniqueId"]?.ToString() == unique.ToString());
            Assert.Equal("NZ" + u, pushed["CustomerName"].ToString());
            Assert.Equal(7m, (decimal)pushed["Qty"]);
            Assert.Equal(55m, (decimal)pushed["Rate"]);
            // After the push the order has left the pending list, so pushing also marks it
            // transferred.
            Assert.DoesNotContain(await Rows("CustomerOrder/GetCustomerOrderData", new { EntityId = 1 }), o => o["OrderUniqueId"].ToString() == unique.ToString());
        }

        [Fact]
        public async Task DispatchAdviceTakesFromThePendingQuantityAndGivesItBackOnDelete()
        {
            string u = Unique();
            long metalId = NewMetal("DAm" + u);
            string customer = await NewCustomer("DA" + u);
            string castingA = await NewCasting("DAA" + u, metalId), castingB = await NewCasting("DAB" + u, metalId);
            // One order with two castings: 10 of A at 100 and 6 of B at 40.
            long order = await NewOrder(Order(customer, "PO" + u, new DateTime(2026, 3, 1), Item(castingA, metalId, 10, 100), Item(castingB, metalId, 6, 40)));
            // Pending quantity of one casting on this order, which is ordered quantity less what
            // dispatches have taken.
            Func<string, Task<decimal>> pending = async c => (decimal)(await Rows("DispatchAdvice/QtyByOrderId", new { OrderID = order, CastingId = c })).Single()["PendingQty"];

            // Before any dispatch both castings are pending, in code order.
            Assert.Equal(new[] { "DAA" + u, "DAB" + u }, (await Rows("DispatchAdvice/PendingUniqueCastingFromCustomer", new { CustomerId = customer, EntityId = 1 })).Select(c => c["CastingCode"].ToString()));
            Assert.Equal("PO" + u, (await Rows("DispatchAdvice/PendingOrderNo", new { CustomerId = customer, EntityId = 1 })).Single()["CustomerOrderNo"].ToString());
            // Dispatches 4 of A and all 6 of B.
            int dispatch = await NewInvoice(Invoice(customer, "DS" + u, Line(order, castingA, 4, 100), Line(order, castingB, 6, 40)));

            // A is 10 − 4 = 6 and B is 6 − 6 = 0.
            Assert.Equal(6m, await pending(castingA));
            Assert.Equal(0m, await pending(castingB));
            Assert.Equal(6m, (decimal)(await Rows("DispatchAdvice/PendingOrderNoByCasting", new { CustomerId = customer, EntityId = 1, CastingId = castingA })).Single()["PendingQty"]);
            // B has nothing left pending, so it drops out of the customer's pending castings.
            Assert.Equal(new[] { "DAA" + u }, (await Rows("DispatchAdvice/PendingUniqueCastingFromCustomer", new { CustomerId = customer, EntityId = 1 })).Select(c => c["CastingCode"].ToString()));
            // TotalAmount is 4 × 100 + 6 × 40 = 640. The 18 percent tax rate is not included.
            Assert.Equal(640m, (decimal)(await Rows("DispatchAdvice/Fetch_Dispatch_Details", new { DispatchID = dispatch })).Single()["TotalAmount"]);

            // The update replaces both lines with a single line of 10 of A. A's pending falls to 0
            // and B's 6 is given back. The transporter and vehicle change with it.
            await _Api.Post("DispatchAdvice/UpdateInvoice", new { DispatchID = dispatch, DispatchSlipNo = "DS" + u, DispatchDate = new DateTime(2026, 3, 6), CustomerId = customer, EntityId = 1, PlantId = 1, TransporterName = "Fast" + u, VehicleNo = "MH12", userId = 1, Items = new[] { Line(order, castingA, 10, 100) } });
            Assert.Equal(0m, await pending(castingA));
            Assert.Equal(6m, await pending(castingB));
            Assert.Equal("MH12", (await Rows("DispatchAdvice/Fetch_DispatchAdviceTransportDetails", new { DispatchID = dispatch })).Single()["VehicleNo"].ToString());
            // Only the updated transporter is listed for the customer; the original "TR"+slip name
            // no longer appears.
            Assert.Equal(new[] { "Fast" + u }, (await Rows("DispatchAdvice/FetchCustomerTransporter", new { CustomerId = customer, EntityId = 1 })).Select(t => t["TransporterName"].ToString()));
            Assert.Equal(10m, (decimal)(await Rows("DispatchAdvice/Fetch_Dispatch_Trans", new { DispatchID = dispatch })).Single()["Qty"]);

            // Deleting returns 1 and gives A's 10 back. A second delete of the same id returns 0.
            Assert.Equal(1, (int)await Rows("DispatchAdvice/DeleteDispatchForInvoiceRegister", new { DispatchID = dispatch, userId = 1 }));
            Assert.Equal(10m, await pending(castingA));
            Assert.Equal(0, (int)await Rows("DispatchAdvice/DeleteDispatchForInvoiceRegister", new { DispatchID = dispatch, userId = 1 }));
        }

        [Fact]
        public async Task SalesInvoiceRegisterListsApprovesAndDisapprovesWithAReason()
        {
            string u = Unique();
            long metalId = NewMetal("SIm" + u);
            string customer = await NewCustomer("SI" + u);
            string casting = await NewCasting("SI" + u, metalId);
            long order = await NewOrder(Order(customer, "PO" + u, new DateTime(2026, 3, 1), Item(casting, metalId, 20, 50)));
            // The first invoice has two lines of the same casting on different heats, 3 and 2. The
            // second has one line of 4.
            int first = await NewInvoice(Invoice(customer, "SIA" + u, Line(order, casting, 3, 50), Line(order, casting, 2, 50, "H2")));
            int second = await NewInvoice(Invoice(customer, "SIB" + u, Line(order, casting, 4, 50)));
            Func<Task<JToken>> register = () => Rows("SalesInvoice/GetSalesInvoiceRegisterList", new { CustomerId = customer, EntityID = 1 });

            var listed = await register();
            // This route returns camelCase keys and lists the newest dispatch first, so SIB comes
            // before SIA.
            Assert.Equal(new[] { "SIB" + u, "SIA" + u }, listed.Select(i => i["dispatchSlipNo"].ToString()));
            // SIA totals (3 + 2) × 50 = 250.
            Assert.Equal(250m, (decimal)listed[1]["totalAmount"]);
            var items = (await Rows("SalesInvoice/GetSalesInvoiceItemList", new { DispatchId = first })).Single();
            // The item list joins the two heat lines of one casting into a single row with
            // dispatchQty 5.
            Assert.Equal(5, (int)items["dispatchQty"]);
            Assert.Contains(await Rows("SalesInvoice/GetAllDispatchSlipNo", new { entityID = 1 }), d => (int)d["dispatchID"] == second);

            // Approving succeeds once. Approving the same invoice again reports isSuccess false.
            Assert.True((bool)(await _Api.Post("SalesInvoice/ApproveSalesInvoice", new { DispatchId = first, UserId = 1, pageCon_ApproveLevel = 1 }))["isSuccess"]);
            Assert.False((bool)(await _Api.Post("SalesInvoice/ApproveSalesInvoice", new { DispatchId = first, UserId = 1, pageCon_ApproveLevel = 1 }))["isSuccess"]);
            // Disapproval stores the reason given, which the register then shows.
            Assert.True((bool)(await _Api.Post("SalesInvoice/DisapproveSalesInvoice", new { DispatchId = second, UserId = 1, Reason = "rate " + u }))["isSuccess"]);

            listed = await register();
            // Row 1 is SIA, now marked final-approved at level 1. Row 0 is SIB, marked disapproved
            // with its reason.
            Assert.Equal(1, (int)listed[1]["isApproveFinal"]);
            Assert.Equal(1, (int)listed[0]["isDisapprove"]);
            Assert.Equal("rate " + u, listed[0]["reason"].ToString());
        }

        [Fact]
        public async Task SalesInvoicePushSendsPendingInvoicesAndTheStatusUpdateMarksThem()
        {
            string u = Unique();
            long metalId = NewMetal("SPm" + u);
            string customer = await NewCustomer("SP" + u);
            string casting = await NewCasting("SP" + u, metalId);
            long order = await NewOrder(Order(customer, "PO" + u, new DateTime(2026, 3, 1), Item(casting, metalId, 20, 50)));
            // Two invoices: 3 at 50, which is marked by hand, and 8 at 45, which is left for the
            // push.
            int marked = await NewInvoice(Invoice(customer, "SPA" + u, Line(order, casting, 3, 50)));
            int pushed = await NewInvoice(Invoice(customer, "SPB" + u, Line(order, casting, 8, 45)));
            // GetDispatchData lists invoices not yet transferred.
            Func<Task<JToken>> pending = () => Rows("SalesInvoice/GetDispatchData", new { EntityId = 1 });

            Assert.Contains(await pending(), d => d["DispatchID"].ToString() == marked.ToString());
            // Status 1 on one entry returns 1 and takes that invoice out of the pending list
            // before any push.
            Assert.Equal(1, (int)await Rows("SalesInvoice/DispatchTransferStatusUpdate", new { InvoiceTransferDetails = new[] { new { DispatchID = marked, Status = 1 } } }));
            Assert.DoesNotContain(await pending(), d => d["DispatchID"].ToString() == marked.ToString());

            // The push sends whatever is still pending; its text answer must not carry
            // "Exception".
            string answer = (string)await Rows("SalesInvoice/SendToNodeze", new { EntityId = 1 });
            Assert.DoesNotContain("Exception", answer);
            var records = (await NodezeReceived()).SelectMany(p => p["records"]).ToList();
            var sent = records.Single(r => r["DispatchSlipNo"]?.ToString() == "SPB" + u);
            Assert.Equal(8m, (decimal)sent["Qty"]);
            // The record carries the order's OaSRNo, which Order built as "OA" + "PO"+u.
            Assert.Equal("OA" + "PO" + u, sent["OaSRNo"].ToString());
            // SPA was already marked transferred, so it is not among the pushed records.
            Assert.DoesNotContain(records, r => r["DispatchSlipNo"]?.ToString() == "SPA" + u);
            // The pushed invoice has also left the pending list.
            Assert.DoesNotContain(await pending(), d => d["DispatchID"].ToString() == pushed.ToString());
        }

        [Fact]
        public async Task TestCertificateIsSavedForADispatchWithItsReadingsAndEdited()
        {
            string u = Unique();
            long metalId = NewMetal("TCm" + u);
            string customer = await NewCustomer("TC" + u);
            string casting = await NewCasting("TC" + u, metalId);
            long order = await NewOrder(Order(customer, "PO" + u, new DateTime(2026, 3, 1), Item(casting, metalId, 20, 50)));
            // Two lines with distinct heat numbers, so the certificate's per-heat readings can be
            // matched and counted.
            int dispatch = await NewInvoice(Invoice(customer, "TCD" + u, Line(order, casting, 3, 50, "HA" + u), Line(order, casting, 2, 50, "HB" + u)));

            // The dispatch is offered for a certificate before one is saved.
            Assert.Contains(await Rows("TestCertificate/DispatchSlipno", new { CustomerId = customer, EntityId = 1 }), d => (int)d["DispatchID"] == dispatch);
            Assert.Equal(new[] { "HA" + u, "HB" + u }, (await Rows("TestCertificate/TCDispatchDetails", new { DispatchID = dispatch })).Select(d => d["HeatNo"].ToString()));
            Assert.Equal("TCm" + u, (await Rows("TestCertificate/FetchMetalName", new { DispatchID = dispatch })).Single()["MetalName"].ToString());
            // Same parsing as the order entry number: the first two characters are dropped, and
            // here the counter is read for 6 March 2026.
            Func<Task<int>> tcNo = async () => int.Parse((await Rows("TestCertificate/FetchTCNo", new { EntityId = 1, TCDate = new DateTime(2026, 3, 6) }))[0]["EntryNo"].ToString().Substring(2));
            int before = await tcNo();
            // PlantId is sent as a string. Each heat gets reading strings in an "id:value" form,
            // and the mechanical and micro readings may be empty.
            var saved = await _Api.Post("TestCertificate/SaveTestCertificate", new { TCNo = "TC" + u, TCDate = new DateTime(2026, 3, 6), DispatchID = dispatch, CustomerId = customer, CastingId = casting, MetalId = metalId, EntityId = 1, PlantId = "1", UserId = 1,
                PropertyDetails = new[] { new { HeatNo = "HA" + u, ChemReading = "1:3.4", MechReading = "2:450", MicroReading = "" }, new { HeatNo = "HB" + u, ChemReading = "1:3.5", MechReading = "", MicroReading = "" } } });
            Assert.True((bool)saved["isSuccess"]);
            // Saving one certificate moves the counter on by one.
            Assert.Equal(before + 1, await tcNo());
            // The new certificate's id is read from the table by its unique TC number.
            int id = Convert.ToInt32(Sql("SELECT TestCertificateId FROM TestCertificate WHERE TCNo = @No", new { No = "TC" + u }).Rows[0][0]);

            // Once the dispatch has a certificate it is no longer offered for another.
            Assert.DoesNotContain(await Rows("TestCertificate/DispatchSlipno", new { CustomerId = customer, EntityId = 1 }), d => d["DispatchID"].ToString() == dispatch.ToString());
            var readings = await Rows("TestCertificate/FetchTCReading", new { TestCertificateId = id });
            // Checks only that the saved reading text appears somewhere in the returned rows.
            Assert.Contains("3.5", readings.ToString());
            // The update sends a new date, remarks and readings for just one heat.
            await _Api.Post("TestCertificate/UpdateTestCertificate", new { TestCertificateId = id, TCNo = "TC" + u, TCDate = new DateTime(2026, 3, 7), DispatchID = dispatch, CustomerId = customer, CastingId = casting, MetalId = metalId, EntityId = 1, PlantId = "1", Remarks = "edited " + u, UserId = 1,
                PropertyDetails = new[] { new { HeatNo = "HA" + u, ChemReading = "1:3.6", MechReading = "", MicroReading = "" } } });
            // Joins header and reading rows. A count of one shows the update replaced both earlier
            // heat rows with the single one sent.
            var stored = Sql("SELECT t.Remarks, tt.HeatNo, tt.ChemReading FROM TestCertificate t JOIN TestCertificateTrans tt ON tt.TestCertificateId = t.TestCertificateId WHERE t.TestCertificateId = @Id", new { Id = id });
            Assert.Equal(1, stored.Rows.Count);
            Assert.Equal("edited " + u, stored.Rows[0]["Remarks"]);
            Assert.Equal("1:3.6", stored.Rows[0]["ChemReading"]);
        }

        [Fact]
        public async Task TestCertificateRegisterFiltersByCustomerDeletesAndExportsAndPrintsPdfs()
        {
            string u = Unique();
            long metalId = NewMetal("TRm" + u);
            // An element is inserted with sequence 99 so the printed certificate can show its name
            // beside the reading.
            long element = Insert("INSERT INTO ElementMaster (ElementName, ElementType, Seq) VALUES (@Name, 'C', 99)", new { Name = "El" + u });
            // Grade limits of 3.1 to 3.9 for the metal and element. The backticks quote column
            // names in MySQL syntax.
            Sql("INSERT INTO MetalGradeProperty (MetalId, ElementId, `MinValue`, `MaxValue`) VALUES (@Metal, @Element, 3.1, 3.9)", new { Metal = metalId, Element = element });
            string customer = await NewCustomer("TR" + u), other = await NewCustomer("TRo" + u);
            string casting = await NewCasting("TR" + u, metalId);
            long order = await NewOrder(Order(customer, "PO" + u, new DateTime(2026, 3, 1), Item(casting, metalId, 20, 50)));
            // A second dispatch for another customer, so the customer filter has a certificate to
            // leave out.
            int dispatch = await NewInvoice(Invoice(customer, "TRD" + u, Line(order, casting, 3, 50, "HR" + u)));
            int otherDispatch = await NewInvoice(Invoice(other, "TRO" + u, Line(order, casting, 1, 50)));
            // Three certificates: TRA and TRB on the main dispatch and TRC on the other. Each
            // reading is keyed by the element id just inserted.
            foreach (var (no, d, c) in new[] { ("TRA" + u, dispatch, customer), ("TRB" + u, dispatch, customer), ("TRC" + u, otherDispatch, other) })
                await _Api.Post("TestCertificate/SaveTestCertificate", new { TCNo = no, TCDate = new DateTime(2026, 3, 6), DispatchID = d, CustomerId = c, CastingId = casting, MetalId = metalId, EntityId = 1, PlantId = "1", UserId = 1,
                    PropertyDetails = new[] { new { HeatNo = "HR" + u, ChemReading = element + ":3.47", MechReading = "", MicroReading = "" } } });

            var listed = await Rows("TestCertificateRegister/AllRecord", new { CustomerId = customer, EntityId = 1 });
            // Only this customer's two certificates are listed, and TRB, saved later, comes first.
            Assert.Equal(new[] { "TRB" + u, "TRA" + u }, listed.Select(t => t["TCNo"].ToString()));
            // InvoiceNo in the register shows the dispatch slip number.
            Assert.Equal("TRD" + u, listed[0]["InvoiceNo"].ToString());
            Assert.Equal(2, (int)await Rows("TestCertificateRegister/TotalRecords", new { CustomerId = customer, EntityId = 1 }));
            // Filtering by metal and by InvoiceNo set to the other dispatch's id returns only TRC.
            Assert.Equal("TRC" + u, (await Rows("TestCertificateRegister/AllRecord", new { MetalId = metalId, InvoiceNo = otherDispatch, EntityId = 1 })).Single()["TCNo"].ToString());
            Assert.Contains(await Rows("TestCertificateRegister/GradeForTCRegister", new { EntityId = 1 }), g => g["MetalName"].ToString() == "TRm" + u);

            // Row 0 is TRB.
            int deleted = (int)listed[0]["TestCertificateId"];
            Assert.Equal(1, (int)await Rows("TestCertificateRegister/Delete", new { TestCertificateId = deleted }));
            // Deleting returns 1 once and 0 for the same id again.
            Assert.Equal(0, (int)await Rows("TestCertificateRegister/Delete", new { TestCertificateId = deleted }));
            Assert.Equal(new[] { "TRA" + u }, (await Rows("TestCertificateRegister/AllRecord", new { CustomerId = customer, EntityId = 1 })).Select(t => t["TCNo"].ToString()));

            // After the delete the export for this customer carries only TRA. It leaves out the
            // deleted TRB and the other customer's TRC.
            string export = await ExportedPdf("TestCertificateRegister/TestCertificateExport", new { CustomerId = customer, CustomerName = "TR" + u, EntityId = 1 });
            Assert.Contains("Customer Name : TR" + u, export);
            Assert.Contains("TRA" + u, export);
            Assert.DoesNotContain("TRB" + u, export);
            Assert.DoesNotContain("TRC" + u, export);
            // Row 1 of the earlier listing is TRA, which still exists. Its print carries the slip
            // number, the reading and the element name.
            string print = await ExportedPdf("TestCertificateRegister/TestCertificatePrint", new { TestCertificateId = (int)listed[1]["TestCertificateId"], EntityId = 1 });
            Assert.Contains("TRA" + u, print);
            Assert.Contains("TRD" + u, print);
            Assert.Contains("3.47", print);
            Assert.Contains("El" + u, print);
        }

        [Fact]
        public async Task InquiryRegisterListsOpenAndClosedInquiriesWithTheirItemsQuotationsAndProcesses()
        {
            string u = Unique();
            string customer = await NewCustomer("IQ" + u);
            // An open inquiry with notes, for 5000.
            long open = Insert("INSERT INTO InquiryMaster (InquiryNo, InquiryDate, CustomerId, EntityId, PlantId, InquiryType, Amount, Notes) VALUES (@No, '2026-02-01', @Customer, 1, 1, 'New', 5000, @Notes)", new { No = "IQA" + u, Customer = customer, Notes = "urgent " + u });
            // A second inquiry, closed and marked regret, for 800.
            long closed = Insert("INSERT INTO InquiryMaster (InquiryNo, InquiryDate, CustomerId, EntityId, PlantId, Amount, IsClosed, IsRegret) VALUES (@No, '2026-02-03', @Customer, 1, 1, 800, 1, 1)", new { No = "IQB" + u, Customer = customer });
            // One item on the open inquiry, 40 at a target of 120, with two processes.
            long item = Insert("INSERT INTO InquiryTrans (InquiryId, ItemName, Qty, TargetRate) VALUES (@Id, @Name, 40, 120)", new { Id = open, Name = "Hub " + u });
            Insert("INSERT INTO InquiryProcess (InquiryTransId, ProcessName) VALUES (@Item, 'Machining'), (@Item, 'Painting')", new { Item = item });
            // A quotation against the open inquiry, quoting the item at 115.
            long quotation = Insert("INSERT INTO QuotationMaster (QuotationNo, QuotationDate, InquiryId, CustomerId, EntityId, PlantId) VALUES (@No, '2026-02-05', @Inquiry, @Customer, 1, 1)", new { No = "IQQ" + u, Inquiry = open, Customer = customer });
            Insert("INSERT INTO QuotationTrans (QuotationId, InquiryTransId, ItemName, Qty, Rate) VALUES (@Q, @Item, 'Hub', 40, 115)", new { Q = quotation, Item = item });
            var filter = new { CustomerId = customer, EntityId = 1, Active = true };

            // By default only the open inquiry is listed, with a count of one quotation.
            var openList = (await Rows("InquiryRegister/GetAllInquiries", filter)).Single();
            Assert.Equal("IQA" + u, openList["InquiryNo"].ToString());
            Assert.Equal(1, (int)openList["QuotationCount"]);
            Assert.Equal(1, (int)await Rows("InquiryRegister/GetAllInquiriesTotalNumberOfRecords", filter));
            // IsAll adds the closed inquiry, and the later-dated IQB comes first.
            Assert.Equal(new[] { "IQB" + u, "IQA" + u }, (await Rows("InquiryRegister/GetAllInquiries", new { CustomerId = customer, EntityId = 1, Active = true, IsAll = true })).Select(i => i["InquiryNo"].ToString()));
            // The closed-inquiry route returns only IQB.
            Assert.Equal("IQB" + u, (await Rows("InquiryRegister/GetClosedInquiryRecords", filter)).Single()["InquiryNo"].ToString());
            Assert.Equal(1, (int)await Rows("InquiryRegister/GetClosedInquiryTotalNumberOfRecords", filter));
            // The download with IsAll returns both inquiries.
            Assert.Equal(2, (await Rows("InquiryRegister/GetInquiryDetailsDownload", new { CustomerId = customer, EntityId = 1, Active = true, IsAll = true })).Count());

            // Item-wise quotation details for the inquiry come from the quotation row linked to
            // its item.
            var quoted = (await Rows("InquiryRegister/GetInquiryItemWiseQuatationDetails", new { InquiryId = open })).Single();
            Assert.Equal("IQQ" + u, quoted["QuotationNo"].ToString());
            Assert.Equal(115m, (decimal)quoted["Rate"]);
            Assert.Equal(new[] { "Machining", "Painting" }, (await Rows("InquiryRegister/GetInquiryProcessDetails", new { InquiryTransId = item })).Select(p => p["ProcessName"].ToString()));
            Assert.Equal(40m, (decimal)(await Rows("InquiryRegister/GetItemDetails", new { InquiryTransId = item })).Single()["Qty"]);
            Assert.Equal("urgent " + u, (await Rows("InquiryRegister/GetInquiryNotesForEdit", new { InquiryId = open })).Single()["Notes"].ToString());
            // This returns 1 both for the quoted open inquiry and for the closed regretted one.
            Assert.Equal(1, (int)await Rows("InquiryRegister/CheckInquiryRegretorQuote", new { InquiryId = open }));
            Assert.Equal(1, (int)await Rows("InquiryRegister/CheckInquiryRegretorQuote", new { InquiryId = closed }));
        }

        [Fact]
        public async Task QuotationRegisterListsQuotationsWithItemsAndDeletesOneWithoutAnOrder()
        {
            string u = Unique();
            string customer = await NewCustomer("QR" + u);
            // Two quotations, for 900 and 300.
            long first = Insert("INSERT INTO QuotationMaster (QuotationNo, QuotationDate, CustomerId, EntityId, PlantId, Amount) VALUES (@No, '2026-02-05', @Customer, 1, 1, 900)", new { No = "QRA" + u, Customer = customer });
            long second = Insert("INSERT INTO QuotationMaster (QuotationNo, QuotationDate, CustomerId, EntityId, PlantId, Amount) VALUES (@No, '2026-02-07', @Customer, 1, 1, 300)", new { No = "QRB" + u, Customer = customer });
            // One item on the first quotation, 30 at 30, which is 900.
            long item = Insert("INSERT INTO QuotationTrans (QuotationId, ItemName, Qty, Rate) VALUES (@Q, @Name, 30, 30)", new { Q = first, Name = "Gear " + u });
            // Two processes on that item at 4 and 6, one with notes and one with null notes.
            Insert("INSERT INTO QuotationProcess (QuotationItemTransId, ProcessName, Rate, Notes) VALUES (@Item, 'Fettling', 4, NULL), (@Item, 'Coating', 6, 'two coats')", new { Item = item });
            Insert("INSERT INTO QuotationParameter (QuotationItemTransId, ParameterName, ParameterValue) VALUES (@Item, 'Hardness', '200 BHN')", new { Item = item });
            // An order with no items references the first quotation, so that quotation counts as
            // having a PO.
            await NewOrder(new { EntityId = 1, PlantId = 1, OrderDate = new DateTime(2026, 3, 1), CustomerId = customer, QuotationId = first, CustomerOrderNo = "PO" + u });
            var filter = new { CustomerId = customer, EntityId = 1, Active = true };

            // Newest first: QRB, dated 7 February, before QRA.
            Assert.Equal(new[] { "QRB" + u, "QRA" + u }, (await Rows("QuotationRegister/GetQuotationRecord", filter)).Select(q => q["QuotationNo"].ToString()));
            Assert.Equal(2, (int)await Rows("QuotationRegister/GetQuotationTotalNumberRecord", filter));
            // With IfActiveCustomerNameCode the CustomerName column shows the customer code,
            // "C"+name from NewCustomer.
            Assert.Equal("CQR" + u, (await Rows("QuotationRegister/GetQuotationRecordDownload", new { CustomerId = customer, EntityId = 1, Active = true, IfActiveCustomerNameCode = true }))[0]["CustomerName"].ToString());
            Assert.Equal(new[] { "QRB" + u, "QRA" + u }, (await Rows("QuotationRegister/GetQuotationNo", new { CustomerId = customer, EntityId = 1 })).Select(q => q["QuotationNo"].ToString()));
            // The item-wise Amount of 900 equals 30 × 30 and the header amount.
            Assert.Equal(900m, (decimal)(await Rows("QuotationRegister/GetQuotationItemWise", new { QuotationId = first })).Single()["Amount"]);
            // The process rates sum to 4 + 6 = 10.
            Assert.Equal(10m, (await Rows("QuotationRegister/GetQuotationProcessItemDetails", new { QuotationItemTransId = item })).Sum(p => (decimal)p["Rate"]));
            // Only the process with notes is returned by the notes route.
            Assert.Equal("two coats", (await Rows("QuotationRegister/GetAllQuotationProcessNotesDetails", new { QuotationItemTransId = item })).Single()["Notes"].ToString());
            Assert.Equal("200 BHN", (await Rows("QuotationRegister/GetQuotationItemParameterDetails", new { QuotationItemTransId = item })).Single()["ParameterValue"].ToString());
            Assert.Contains("Gear " + u, (await Rows("QuotationRegister/GetQuotationReports", new { QuotationId = first, EntityId = 1, IsActive = true })).ToString());

            // The first quotation has a PO and the second has none and no comparison. Deleting the
            // second returns 1 and leaves only QRA listed.
            Assert.Equal(1, (int)await Rows("QuotationRegister/IsAnyPOPreparedAgainstQuotation", new { QuotationId = first }));
            Assert.Equal(0, (int)await Rows("QuotationRegister/IsAnyPOPreparedAgainstQuotation", new { QuotationId = second }));
            Assert.Equal(0, (int)await Rows("QuotationRegister/IsAnyQuotationCompare", new { QuotationId = second }));
            Assert.Equal(1, (int)await Rows("QuotationRegister/DeleteQuotationRegister", new { QuotationId = second, UserId = 1 }));
            Assert.Equal(new[] { "QRA" + u }, (await Rows("QuotationRegister/GetQuotationRecord", filter)).Select(q => q["QuotationNo"].ToString()));
        }

        [Fact]
        public async Task CustomerReturnRegisterListsReturnsByCustomerWithTheirInwardAndInvoiceChecks()
        {
            string u = Unique();
            long metalId = NewMetal("CRm" + u);
            string customer = await NewCustomer("CR" + u);
            string castingA = await NewCasting("CRA" + u, metalId), castingB = await NewCasting("CRB" + u, metalId);
            // The first return already has its inward taken. The second, below, is already
            // invoiced.
            long first = Insert("INSERT INTO CustomerReturn (CustomerReturnNo, ReturnDate, CustomerId, EntityId, PlantId, IsInwardTaken) VALUES (@No, '2026-03-10', @Customer, 1, 1, 1)", new { No = "CRA" + u, Customer = customer });
            long second = Insert("INSERT INTO CustomerReturn (CustomerReturnNo, ReturnDate, CustomerId, EntityId, PlantId, IsInvoiced) VALUES (@No, '2026-03-12', @Customer, 1, 1, 1)", new { No = "CRB" + u, Customer = customer });
            // Each return has one line: 5 of A for a crack and 2 of B for a blow hole.
            Insert("INSERT INTO CustomerReturnTrans (CustomerReturnId, CastingId, HeatNo, Qty, Reason) VALUES (@R, @C, 'H1', 5, 'crack')", new { R = first, C = castingA });
            Insert("INSERT INTO CustomerReturnTrans (CustomerReturnId, CastingId, HeatNo, Qty, Reason) VALUES (@R, @C, 'H2', 2, 'blow hole')", new { R = second, C = castingB });
            var filter = new { CustomerId = customer, EntityId = 1 };

            var listed = await Rows("CustomerReturnRegister/SearchingAllRecords", filter);
            // Newest return first.
            Assert.Equal(new[] { "CRB" + u, "CRA" + u }, listed.Select(r => r["CustomerReturnNo"].ToString()));
            // The quantities total 5 + 2 = 7.
            Assert.Equal(7m, listed.Sum(r => (decimal)r["Qty"]));
            Assert.Equal(2, (int)await Rows("CustomerReturnRegister/GetTotalRecords", filter));
            // Filtering by CastingID keeps only the return carrying casting A.
            Assert.Equal("CRA" + u, (await Rows("CustomerReturnRegister/SearchingAllRecords", new { CustomerId = customer, EntityId = 1, CastingID = castingA })).Single()["CustomerReturnNo"].ToString());
            // Casting codes and names are listed in ascending order, while return numbers below
            // are newest first.
            Assert.Equal(new[] { "CRA" + u, "CRB" + u }, (await Rows("CustomerReturnRegister/GetCastingCodeCusreturn", filter)).Select(c => c["CastingCode"].ToString()));
            Assert.Equal(new[] { "CRA" + u + " name", "CRB" + u + " name" }, (await Rows("CustomerReturnRegister/GetCastingNameCusreturn", filter)).Select(c => c["CastingName"].ToString()));
            Assert.Equal(new[] { "CRB" + u, "CRA" + u }, (await Rows("CustomerReturnRegister/GetCusreturnno", filter)).Select(c => c["CustomerReturnNo"].ToString()));
            Assert.Equal(2, (await Rows("CustomerReturnRegister/DownloadAllRecords", filter)).Count());
            Assert.Equal("blow hole", (await Rows("CustomerReturnRegister/GetingCustomerReturnEntry", new { CustomerReturnId = second })).Single()["Reason"].ToString());

            // The inward check returns the row for the return whose inward is taken.
            Assert.Equal("CRA" + u, (await Rows("CustomerReturnRegister/CheckInwardtakenForcusreturn", new { CustomerReturnId = first })).Single()["CustomerReturnNo"].ToString());
            // CheckForMakeInvoice gives 0 for the return not yet invoiced and 1 for the invoiced
            // one.
            Assert.Equal(0, (int)await Rows("CustomerReturnRegister/CheckForMakeInvoice", new { CustomerReturnId = first }));
            Assert.Equal(1, (int)await Rows("CustomerReturnRegister/CheckForMakeInvoice", new { CustomerReturnId = second }));
        }

        [Fact]
        public async Task CustomerGRNRegisterListsGrnsWithTotalsItemsAndDownload()
        {
            string u = Unique();
            string customer = await NewCustomer("GR" + u);
            long first = Insert("INSERT INTO CustomerGRN (GRNNo, GRNDate, CustomerId, EntityId, PlantId, ChallanNo) VALUES (@No, '2026-03-01', @Customer, 1, 1, 'CHA')", new { No = "GRA" + u, Customer = customer });
            long second = Insert("INSERT INTO CustomerGRN (GRNNo, GRNDate, CustomerId, EntityId, PlantId, ChallanNo) VALUES (@No, '2026-03-04', @Customer, 1, 1, 'CHB')", new { No = "GRB" + u, Customer = customer });
            // The first GRN has two items, 2 and 3 pieces. The second has one die.
            Insert("INSERT INTO CustomerGRNTrans (GRNId, ItemName, Qty, Weight) VALUES (@G, 'Pattern', 2, 10), (@G, 'Core box', 3, 4)", new { G = first });
            Insert("INSERT INTO CustomerGRNTrans (GRNId, ItemName, Qty, Weight) VALUES (@G, 'Die', 1, 50)", new { G = second });
            var filter = new { CustomerId = customer, EntityId = 1 };

            var listed = await Rows("CustomerGRNRegister/GetAllRecordCustomerGRN", filter);
            // Newest GRN first.
            Assert.Equal(new[] { "GRB" + u, "GRA" + u }, listed.Select(g => g["GRNNo"].ToString()));
            // Row 1 is GRA, with TotalQty 2 + 3 = 5.
            Assert.Equal(5m, (decimal)listed[1]["TotalQty"]);
            Assert.Equal(2, (int)await Rows("CustomerGRNRegister/GetTotalRecords", filter));
            // GRNId narrows the list to that one GRN.
            Assert.Equal("GRA" + u, (await Rows("CustomerGRNRegister/GetAllRecordCustomerGRN", new { CustomerId = customer, EntityId = 1, GRNId = first })).Single()["GRNNo"].ToString());
            Assert.Equal(new[] { "Pattern", "Core box" }, (await Rows("CustomerGRNRegister/ItemDetailCustomerGRN", new { GRNId = first })).Select(i => i["ItemName"].ToString()));
            // The download lists the newest GRN's item first, then the older GRN's items in insert
            // order.
            Assert.Equal(new[] { "Die", "Pattern", "Core box" }, (await Rows("CustomerGRNRegister/DownloadCustomerGRN", filter)).Select(i => i["ItemName"].ToString()));
        }

        [Fact]
        public async Task RateContractForCastingListsBlockedAllAndPendingContracts()
        {
            string u = Unique();
            string casting = await NewCasting("RC" + u, NewMetal("RCm" + u));
            string page = "Rate" + u;
            // An active contract at 120 from January 2026.
            Insert("INSERT INTO RateContract (CastingId, Rate, FromDate, EntityId, PlantId, PageName) VALUES (@C, 120, '2026-01-01', 1, 1, @Page)", new { C = casting, Page = page });
            // An older contract at 100, marked blocked.
            Insert("INSERT INTO RateContract (CastingId, Rate, FromDate, EntityId, PlantId, PageName, IsBlock) VALUES (@C, 100, '2025-06-01', 1, 1, @Page, 1)", new { C = casting, Page = page });
            // A contract with no rate, dated February, which is the one the pending register
            // should show.
            Insert("INSERT INTO RateContract (CastingId, FromDate, EntityId, PlantId, PageName) VALUES (@C, '2026-02-01', 1, 1, @Page)", new { C = casting, Page = page });

            // Without block, the two unblocked rows are listed. The later-dated rate-less row
            // comes first and the 120 row second.
            var active = await Rows("Rateforcasting/GetRateContractDetails", new { castingId = casting, entityId = 1 });
            Assert.Equal(2, active.Count());
            Assert.Equal(120m, (decimal)active[1]["Rate"]);
            // With block set, only the blocked 100 row is returned.
            Assert.Equal(100m, (decimal)(await Rows("Rateforcasting/GetRateContractDetails", new { castingId = casting, entityId = 1, block = true })).Single()["Rate"]);
            // isAll counts all three rows, blocked or not.
            Assert.Equal(3, (int)await Rows("Rateforcasting/GetRateContractDetailsTotalRecords", new { castingId = casting, entityId = 1, isAll = true }));
            Assert.Equal(3, (await Rows("Rateforcasting/GetRateContractDetailsDownload", new { castingName = "RC" + u, entityId = 1, isAll = true })).Count());
            // The pending register for this test's page name returns only the contract without a
            // rate.
            var pending = (await Rows("Rateforcasting/GetPendingRateContractRegister", new { entityId = 1, pageName = page })).Single();
            Assert.Equal("RC" + u, pending["CastingCode"].ToString());
            // Only the date part is compared, so the time in the returned value does not matter.
            Assert.Equal("2026-02-01", DateTime.Parse(pending["FromDate"].ToString()).ToString("yyyy-MM-dd"));
        }

        [Fact]
        public async Task FGRateRegisterGivesMinMaxAndCurrentRateFromOrders()
        {
            string u = Unique();
            long metalId = NewMetal("FGm" + u);
            string customer = await NewCustomer("FG" + u);
            string casting = await NewCasting("FG" + u, metalId);
            // Three orders of 5 pieces at 100, 120 and 90, in January, February and March.
            await NewOrder(Order(customer, "A" + u, new DateTime(2026, 1, 10), Item(casting, metalId, 5, 100)));
            await NewOrder(Order(customer, "B" + u, new DateTime(2026, 2, 10), Item(casting, metalId, 5, 120)));
            await NewOrder(Order(customer, "C" + u, new DateTime(2026, 3, 10), Item(casting, metalId, 5, 90)));

            // Minimum 90, maximum 120. The current rate is 90, the rate of the latest order rather
            // than the highest.
            var history = (await Rows("FGRateRegister/GetCastingRateHistory", new { CastingId = casting, EntityID = 1 })).Single();
            Assert.Equal(90m, (decimal)history["MinRate"]);
            Assert.Equal(120m, (decimal)history["MaxRate"]);
            Assert.Equal(90m, (decimal)history["CurrentRate"]);
            Assert.Equal(3, (int)history["OrderCount"]);
            // A January window sees only the first order, so the maximum is 100 and the count is
            // 1.
            var january = (await Rows("FGRateRegister/GetCastingRateHistory", new { CastingId = casting, EntityID = 1, FromDate = new DateTime(2026, 1, 1), ToDate = new DateTime(2026, 1, 31) })).Single();
            Assert.Equal(100m, (decimal)january["MaxRate"]);
            Assert.Equal(1, (int)january["OrderCount"]);
            // Per customer, rates are listed newest order first: 90, 120, 100.
            Assert.Equal(new[] { 90m, 120m, 100m }, (await Rows("FGRateRegister/GetCastingRateHistorySub", new { CastingId = casting, CustomerId = customer })).Select(r => (decimal)r["Rate"]));
            // The report gives one row with the current rate. ShowHistory returns one row per
            // order, three here.
            Assert.Equal(90m, (decimal)(await Rows("FGRateRegister/GetCastingRateHistoryViewReport", new { CastingName = "FG" + u, EntityID = 1 })).Single()["Rate"]);
            Assert.Equal(3, (await Rows("FGRateRegister/GetCastingRateHistoryViewReport", new { CastingName = "FG" + u, EntityID = 1, ShowHistory = true })).Count());
        }

        [Fact]
        public async Task MarketingDashboardCountsInquiriesQuotationsOrdersAndConversion()
        {
            string u = Unique();
            // Random.Next(99999) gives 0 to 99998, so the plant id falls in 700000 to 799998. The
            // dashboard totals then see only this test's rows.
            int plant = 700000 + new Random().Next(99999);
            string customer = await NewCustomer("MD" + u);
            // Inquiry MDA is 'New' and worth 3000. MDB, below, is 'Repeat', regretted and worth
            // 1000. Both are about 'Casting'.
            long inquiry = Insert("INSERT INTO InquiryMaster (InquiryNo, InquiryDate, CustomerId, EntityId, PlantId, InquiryType, InquiryAbout, Amount) VALUES (@No, '2026-02-01', @Customer, 1, @Plant, 'New', 'Casting', 3000)", new { No = "MDA" + u, Customer = customer, Plant = plant });
            Insert("INSERT INTO InquiryMaster (InquiryNo, InquiryDate, CustomerId, EntityId, PlantId, InquiryType, InquiryAbout, Amount, IsRegret) VALUES (@No, '2026-03-01', @Customer, 1, @Plant, 'Repeat', 'Casting', 1000, 1)", new { No = "MDB" + u, Customer = customer, Plant = plant });
            // Quotation MDQ, for 2800, is linked to MDA. MDR, for 700, below, has no inquiry.
            long quoted = Insert("INSERT INTO QuotationMaster (QuotationNo, QuotationDate, InquiryId, CustomerId, EntityId, PlantId, Amount) VALUES (@No, '2026-02-03', @Inquiry, @Customer, 1, @Plant, 2800)", new { No = "MDQ" + u, Inquiry = inquiry, Customer = customer, Plant = plant });
            Insert("INSERT INTO QuotationMaster (QuotationNo, QuotationDate, CustomerId, EntityId, PlantId, Amount) VALUES (@No, '2026-02-04', @Customer, 1, @Plant, 700)", new { No = "MDR" + u, Customer = customer, Plant = plant });
            string casting = await NewCasting("MD" + u, NewMetal("MDm" + u));
            // An order on the same plant against MDQ: 10 at 250, which is 2500.
            await NewOrder(new { EntityId = 1, PlantId = plant, OrderDate = new DateTime(2026, 2, 10), CustomerId = customer, QuotationId = quoted, CustomerOrderNo = "PO" + u, OrderItems = new[] { Item(casting, 0, 10, 250) } });
            // The dashboard filter takes PlantId as a string.
            var filter = new { EntityId = 1, PlantId = plant.ToString() };

            var inquiries = (await Rows("MarketingDashboard/InquiryAndAmount", filter)).Single();
            Assert.Equal(2, (int)inquiries["InquiryCount"]);
            // The amounts sum to 3000 + 1000 = 4000.
            Assert.Equal(4000m, (decimal)inquiries["InquiryAmount"]);
            // The quotation amounts sum to 2800 + 700 = 3500.
            Assert.Equal(3500m, (decimal)(await Rows("MarketingDashboard/QuotationAndAmount", filter)).Single()["QuotationAmount"]);
            var orders = (await Rows("MarketingDashboard/OrderReqandConversionper", filter)).Single();
            Assert.Equal(1, (int)orders["OrderCount"]);
            Assert.Equal(2500m, (decimal)orders["OrderAmount"]);
            // One order against two inquiries (and two quotations) gives 1 / 2 × 100 = 50.
            Assert.Equal(50m, (decimal)orders["ConversionPer"]);
            // The average is 4000 / 2 = 2000.
            Assert.Equal(2000m, (decimal)(await Rows("MarketingDashboard/AverageInqValue", filter)).Single()["AverageInquiryValue"]);
            var months = await Rows("MarketingDashboard/InquiryAnalysis", filter);
            // Months are listed oldest first. February has one quoted inquiry and March one
            // regret.
            Assert.Equal(new[] { "2026-02", "2026-03" }, months.Select(m => m["InquiryMonth"].ToString()));
            Assert.Equal(1, (int)months[0]["QuotedCount"]);
            Assert.Equal(1, (int)months[1]["RegretCount"]);
            // Only MDQ is linked to an inquiry, so one quotation counts against inquiries.
            Assert.Equal(1, (int)(await Rows("MarketingDashboard/InquiryvsQuotation", filter)).Single()["QuotationCount"]);
            // Inquiry details are listed newest first.
            Assert.Equal(new[] { "MDB" + u, "MDA" + u }, (await Rows("MarketingDashboard/InquiryDetails", filter)).Select(i => i["InquiryNo"].ToString()));
            // The two inquiry types 'New' and 'Repeat' give two rows. The shared 'Casting' topic
            // gives one row counting 2.
            Assert.Equal(2, (await Rows("MarketingDashboard/InquiryType", filter)).Count());
            Assert.Equal(2, (int)(await Rows("MarketingDashboard/InquiryAbout", filter)).Single()["InquiryCount"]);
            // A March window counts only MDB.
            Assert.Equal(1, (int)(await Rows("MarketingDashboard/InquiryAndAmount", new { EntityId = 1, PlantId = plant.ToString(), FromDate = new DateTime(2026, 3, 1), ToDate = new DateTime(2026, 3, 31) })).Single()["InquiryCount"]);
        }

        [Fact]
        public async Task ReportMarketingCustomerLookupListsCustomersWithOrdersOrAll()
        {
            string u = Unique();
            string ordered = await NewCustomer("RMA" + u);
            await NewCustomer("RMB" + u);
            // An order with no items makes RMA a customer with orders. RMB gets none.
            await NewOrder(new { EntityId = 1, PlantId = 1, OrderDate = new DateTime(2026, 3, 1), CustomerId = ordered, CustomerOrderNo = "PO" + u });

            // By default the lookup lists only customers that have orders.
            var withOrders = (await Rows("ReportMarketings/GetReportMarketingCustomer", new { entityId = 1, customerFlag = "C" })).Select(c => c["customerName"].ToString()).ToList();
            Assert.Contains("RMA" + u, withOrders);
            Assert.DoesNotContain("RMB" + u, withOrders);
            // IsAllCustomers brings in RMB as well, and codeOrName shows the customer code,
            // "C"+name, in customerName.
            var all = await Rows("ReportMarketings/GetReportMarketingCustomer", new { entityId = 1, customerFlag = "C", IsAllCustomers = 1, codeOrName = true });
            Assert.Contains(all, c => c["customerName"].ToString() == "CRMB" + u);
        }
    }
}

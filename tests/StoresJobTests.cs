using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace synoNor.Tests
{
    /// <summary>
    /// M5 stores, inventory, gate and maintenance. Most registers read rows that no route writes: the tests
    /// insert those as their own data, named with a fresh fragment so that they run again and beside others.
    /// </summary>
    [Collection("api")]
    public class StoresJobTests
    {
        private readonly ApiFixture _Api;
        private readonly string _Id = Guid.NewGuid().ToString("N").Substring(0, 8);

        public StoresJobTests(ApiFixture api)
        {
            _Api = api;
        }

        private static long Insert(string sql, object args = null) => Convert.ToInt64(ApiFixture.Sql(sql + "; SELECT LAST_INSERT_ID()", args).Rows[0][0]);

        /// <summary>A purchase item of entity 1 with its unit; answers its id.</summary>
        private string Item(string name, decimal rate = 0)
        {
            string id = Guid.NewGuid().ToString(), uom = Guid.NewGuid().ToString();
            ApiFixture.Sql("INSERT INTO UOMMaster (UOMId, UOM) VALUES (@U, 'KG'); INSERT INTO PurchaseItemMaster (PurchaseItemID, EntityId, ItemCode, ItemName, UOMId, Rate, PlantId) VALUES (@Id, 1, @Code, @Name, @U, @Rate, 1)",
                new { U = uom, Id = id, Code = "C" + name, Name = name, Rate = rate });
            return id;
        }

        private static JToken Rows(JObject answer) => answer["responseModel"];

        [Fact]
        public async Task MaterialRequisitionJobApprovesAndDisapprovesPendingRequisitions()
        {
            string item = Item("mr" + _Id);
            long employee = Insert("INSERT INTO EmployeeMaster (EmployeeName, EntityId) VALUES (@N, 1)", new { N = "emp" + _Id });
            long first = Insert("INSERT INTO MaterialRequisition (MRCode, MRDate, EmployeeId, EntityId, PlantId) VALUES (@C, CURDATE(), @E, 1, 1)", new { C = "MRa" + _Id, E = employee });
            long second = Insert("INSERT INTO MaterialRequisition (MRCode, MRDate, EmployeeId, EntityId, PlantId) VALUES (@C, CURDATE(), @E, 1, 1)", new { C = "MRb" + _Id, E = employee });
            ApiFixture.Sql("INSERT INTO MaterialRequisitionItem (MRID, PurchaseItemId, Qty) VALUES (@A, @I, 5), (@A, @I, 7), (@B, @I, 2)", new { A = first, B = second, I = item });

            var pending = await _Api.Call(HttpMethod.Post, "api/v1/MaterialRequisition/GetMaterialRequisitionRegisterList", new { EntityID = 1, EmployeeId = employee, MRA = 1 });
            Assert.Equal(new[] { 1L, 2L }, Rows(pending).Select(r => (long)r["Items"]).OrderBy(n => n));
            var lines = await _Api.Call(HttpMethod.Post, "api/v1/MaterialRequisition/GetMaterialRequisitionItemList", new { MRID = first });
            Assert.Equal(12, Rows(lines).Sum(r => (double)r["qty"]));

            Assert.True((bool)(await _Api.Call(HttpMethod.Post, "api/v1/MaterialRequisition/ApproveMaterialRequisition", new { MRID = first, UserId = 1 }))["isSuccess"]);
            Assert.True((bool)(await _Api.Call(HttpMethod.Post, "api/v1/MaterialRequisition/DisapproveMaterialRequisition", new { MRID = second, UserId = 1, Reason = "not needed" }))["isSuccess"]);
            var again = await _Api.Call(HttpMethod.Post, "api/v1/MaterialRequisition/ApproveMaterialRequisition", new { MRID = first, UserId = 1 });
            Assert.False((bool)again["isSuccess"]);

            var desktop = await _Api.Call(HttpMethod.Post, "api/v1/MaterialRequisition/GetDesktopMaterialRequisitionRegisterList", new { EntityID = 1, EmployeeId = employee });
            Assert.Equal(3, Rows(desktop).Count());
            var all = Rows(await _Api.Call(HttpMethod.Post, "api/v1/MaterialRequisition/GetMaterialRequisitionRegisterList", new { EntityID = 1, EmployeeId = employee }));
            Assert.Equal("Approved", all.Single(r => (long)r["MRID"] == first)["MR_Status"].ToString());
            Assert.Equal("not needed", all.Single(r => (long)r["MRID"] == second)["Reason"].ToString());
        }

        [Fact]
        public async Task IndentRegisterShowsIssuedQuantityAndShortClosesAnIndent()
        {
            string item = Item("ind" + _Id);
            long employee = Insert("INSERT INTO EmployeeMaster (EmployeeName, EntityId) VALUES (@N, 1)", new { N = "emp" + _Id });
            long first = Insert("INSERT INTO MaterialRequisition (MRCode, MRDate, EmployeeId, EntityId, PlantId) VALUES (@C, CURDATE(), @E, 1, 1)", new { C = "INa" + _Id, E = employee });
            long second = Insert("INSERT INTO MaterialRequisition (MRCode, MRDate, EmployeeId, EntityId, PlantId) VALUES (@C, CURDATE(), @E, 1, 1)", new { C = "INb" + _Id, E = employee });
            ApiFixture.Sql("INSERT INTO MaterialRequisitionItem (MRID, PurchaseItemId, Qty) VALUES (@A, @I, 10), (@B, @I, 4)", new { A = first, B = second, I = item });
            long issue = Insert("INSERT INTO MaterialIssue (IssueNo, IssueDate, MRID, EntityId, PlantId) VALUES (@N, CURDATE(), @A, 1, 1)", new { N = "IS" + _Id, A = first });
            ApiFixture.Sql("INSERT INTO MaterialIssueItem (IssueId, PurchaseItemId, Qty) VALUES (@S, @I, 3), (@S, @I, 2.5)", new { S = issue, I = item });

            var filter = new { EntityId = 1, PlantId = "1", RequiredBy = employee };
            var rows = Rows(await _Api.Call(HttpMethod.Post, "api/v1/MaterialRequisitionRegister/GetIndentData", filter));
            Assert.Equal(5.5m, (decimal)rows.Single(r => r["IndentCode"].ToString() == "INa" + _Id)["IssuedQty"]);
            Assert.Equal(0m, (decimal)rows.Single(r => r["IndentCode"].ToString() == "INb" + _Id)["IssuedQty"]);
            Assert.Equal(2, (int)(await _Api.Call(HttpMethod.Post, "api/v1/MaterialRequisitionRegister/GetTotalRecords", filter))["responseModel"]);
            Assert.Contains(Rows(await _Api.Call(HttpMethod.Post, "api/v1/MaterialRequisitionRegister/GetRequiredBy", new { EntityId = 1 })), r => (long)r["EmployeeId"] == employee);

            Assert.Equal(1, (int)(await _Api.Call(HttpMethod.Post, "api/v1/MaterialRequisitionRegister/ShortCloseIndent", new { MRID = second, UserId = 1 }))["responseModel"]);
            Assert.Equal(0, (int)(await _Api.Call(HttpMethod.Post, "api/v1/MaterialRequisitionRegister/ShortCloseIndent", new { MRID = second, UserId = 1 }))["responseModel"]);
            var closed = Rows(await _Api.Call(HttpMethod.Post, "api/v1/MaterialRequisitionRegister/GetIndentDataForDownload", new { EntityId = 1, RequiredBy = employee, Status = "Short Closed" }));
            Assert.Equal("INb" + _Id, closed.Single()["IndentCode"].ToString());
        }

        [Fact]
        public async Task BOQConsumptionRegisterShowsVarianceAndListsOnlyLiveProcessesOfTheCallersEntity()
        {
            string item = Item("boq" + _Id), live = Guid.NewGuid().ToString();
            ApiFixture.Sql("INSERT INTO ProcessMaster (ProcessId, ProcessName, EntityId, IsDeleted) VALUES (@L, @Ln, 1, 0), (UUID(), @Dn, 1, 1), (UUID(), @On, 2, 0)",
                new { L = live, Ln = "live" + _Id, Dn = "deleted" + _Id, On = "other" + _Id });
            ApiFixture.Sql("INSERT INTO BOQConsumption (ConsumptionDate, ProcessId, PurchaseItemId, BatchNo, BOQQty, ActualQty, EntityId, PlantId) VALUES (CURDATE(), @P, @I, @B1, 10, 12.5, 1, 1), (CURDATE(), @P, @I, @B2, 8, 6, 1, 1)",
                new { P = live, I = item, B1 = "B1" + _Id, B2 = "B2" + _Id });

            var rows = Rows(await _Api.Call(HttpMethod.Post, "api/v1/BOQConsumption/BOQConsumptionData", new { EntityId = 1, PlantId = "1", PurchaseItemId = item }));
            Assert.Equal(new[] { -2m, 2.5m }, rows.Select(r => (decimal)r["Variance"]).OrderBy(v => v));
            Assert.All(rows, r => Assert.Equal("live" + _Id, r["ProcessName"].ToString()));
            Assert.Equal(1, (int)(await _Api.Call(HttpMethod.Post, "api/v1/BOQConsumption/GetTotalRecords", new { EntityId = 1, PurchaseItemId = item, BatchNo = "B2" + _Id }))["responseModel"]);

            var processes = Rows(await _Api.Call(HttpMethod.Get, "api/v1/BOQConsumption/GetProcessName")).Select(r => r["ProcessName"].ToString()).ToList();
            Assert.Contains("live" + _Id, processes);
            Assert.DoesNotContain("deleted" + _Id, processes);
            Assert.DoesNotContain("other" + _Id, processes);
        }
    }
}

/*
 * BOQ consumption register: a paged grid, its total count and a download share one filter set
 * through Filters, and three lookups feed the filter choices. Every method runs its query
 * synchronously and returns an already completed task.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class BOQConsumptionRegisterDataProvider
    {
        /// <summary>
        /// Passes paged as true, so only this call adds PageNumber and PageSize.
        /// </summary>
        public Task<DataTable> BOQConsumptionData(BOQConsumptionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("BOQConsumptionData", p => Filters(p, obj, true)));

        /// <summary>
        /// Sends the grid's filters without the page parameters, so the count and the grid ask
        /// about the same filter; a null scalar becomes 0.
        /// </summary>
        public Task<int> GetTotalRecords(BOQConsumptionRegisterRequestContext obj) =>
            Task.FromResult(System.Convert.ToInt32(ExecuteScalar("BOQConsumptionTotalRecords", p => Filters(p, obj, false))));

        /// <summary>
        /// Unpaged, with the same filters as the grid.
        /// </summary>
        public Task<DataTable> BOQConsumptionDownload(BOQConsumptionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("BOQConsumptionDownload", p => Filters(p, obj, false)));

        public Task<DataTable> GetItemNameItemCode(BOQConsumptionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("BOQConsumptionGetItemNameItemCode", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); }));

        /// <summary>
        /// Sends no parameters at all.
        /// </summary>
        public Task<DataTable> GetBatchNo() => Task.FromResult(GetDataTable("BOQConsumptionGetBatchNo"));

        /// <summary>
        /// The lookup takes no input: the processes are those of the signed-in user's entity (the token's user id).
        /// </summary>
        public Task<DataTable> GetProcessName() => Task.FromResult(GetDataTable("BOQConsumptionGetProcessName",
            p => p.AddWithValue("@UserId", SignedInUserId)));

        /// <summary>
        /// Register filters; the paged calls also send the page.
        /// </summary>
        internal static void Filters(MySqlParameterCollection p, BOQConsumptionRegisterRequestContext obj, bool paged)
        {
            // The filter parameters are added first, in the same order for all three callers; the
            // page pair follows only when paged is true.
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId);
            p.AddWithValue("@BatchNo", obj.BatchNo);
            p.AddWithValue("@ProcessId", obj.ProcessId);
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}

/*
 * Queries core material consumption: item and pattern lookups scoped to entity and plant, a paged
 * list, its total, and a download export. Filters sends the same six values to all three register
 * calls and appends paging only for the list. The count and download therefore get no page values,
 * while the list is cut to one page.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class CoreMaterialConsumptionRegisterDataProvider
    {
        public Task<DataTable> GetItemNameItemCode(CoreMaterialConsumptionRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreConsumptionGetItemNameItemCode", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); }));

        /// <summary>
        /// Uses the same entity and plant scope as the item lookup and returns pattern codes.
        /// </summary>
        public Task<DataTable> GethPatternCode(CoreMaterialConsumptionRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreConsumptionGetPatternCode", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); }));

        public Task<DataTable> GetCoreConsumptionData(CoreMaterialConsumptionRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreConsumptionGetData", p => Filters(p, obj, true)));

        /// <summary>
        /// A null scalar becomes 0 through Convert.ToInt32.
        /// </summary>
        public Task<int> GetTotalRecords(CoreMaterialConsumptionRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CoreConsumptionTotalRecords", p => Filters(p, obj, false))));

        public Task<DataTable> GetCoreConsumptionDownloadData(CoreMaterialConsumptionRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreConsumptionGetDownloadData", p => Filters(p, obj, false)));

        private static void Filters(MySqlParameterCollection p, CoreMaterialConsumptionRequestContext obj, bool paged)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId);
            // PatternId takes the place that the stores register's Filters gives to BatchNo.
            p.AddWithValue("@PatternId", obj.PatternId);
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}

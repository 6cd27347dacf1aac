/*
 * Queries the stores consumption register: item and batch lookups for the filters, a paged list,
 * its total, and matrix and detail reports. Filters writes the same six filter values for all four
 * register calls and adds paging only when asked. As a result, the list and the count always
 * receive the same filters, and only the list also gets page values.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class ConsumptionRegisterDataProvider
    {
        public Task<DataTable> GetItemNameItemCode(ConsumptionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("ConsumptionGetItemNameItemCode", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetConsumptionData(ConsumptionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetConsumptionData", p => Filters(p, obj, true)));

        /// <summary>
        /// Passes paged as false, so no page values are sent for the count; a null scalar becomes
        /// 0.
        /// </summary>
        public Task<int> GetTotalRecords(ConsumptionRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("ConsumptionTotalRecords", p => Filters(p, obj, false))));

        public Task<DataTable> GetConsumptionMatrixReport(ConsumptionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetConsumptionMatrixReport", p => Filters(p, obj, false)));

        public Task<DataSet> GetConsumptionDetailReport(ConsumptionRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("GetConsumptionDetailReport", p => Filters(p, obj, false)));

        /// <summary>
        /// Lists batches for one PurchaseItemId within the entity.
        /// </summary>
        public Task<DataTable> GetBatchNo(ConsumptionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("ConsumptionGetBatchNo", p =>
            {
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId);
            }));

        private static void Filters(MySqlParameterCollection p, ConsumptionRegisterRequestContext obj, bool paged)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId);
            p.AddWithValue("@BatchNo", obj.BatchNo);
            // Page values come last and are sent only for the list call.
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}

/*
 * Warehouse register queries: invoice and location lookups scoped by entity, plus a list, a total
 * count and a download built from one shared filter set. Filters adds entity, plant, date range,
 * invoice, location and casting, and appends page number and size only when paged is true. As a
 * result only the list is paged, while the count and download cover the same filtered rows
 * unpaged.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class WareHouseRegisterDataProvider
    {
        public Task<DataTable> GetInvoiceNo(WareHouseRegisterRequestContex obj) =>
            Task.FromResult(GetDataTable("WareHouseGetInvoiceNo", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetAllRecord(WareHouseRegisterRequestContex obj) =>
            Task.FromResult(GetDataTable("WareHouseGetAllRecord", p => Filters(p, obj, true)));

        public Task<int> GetTotalRecords(WareHouseRegisterRequestContex obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("WareHouseTotalRecords", p => Filters(p, obj, false))));

        public Task<DataTable> GetLocationDetails(WareHouseRegisterRequestContex obj) =>
            Task.FromResult(GetDataTable("WareHouseGetLocationDetails", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetWareHouseDownload(WareHouseRegisterRequestContex obj) =>
            Task.FromResult(GetDataTable("GetWareHouseDownload", p => Filters(p, obj, false)));

        /// <summary>
        /// The paged flag is the only difference between the three callers' parameter sets, so a
        /// filter added here reaches all three.
        /// </summary>
        private static void Filters(MySqlParameterCollection p, WareHouseRegisterRequestContex obj, bool paged)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@InvoiceNo", obj.InvoiceNo);
            p.AddWithValue("@LocationId", obj.LocationId);
            p.AddWithValue("@CastingId", obj.CastingId);
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}

/*
 * Reads the core register: a paged detail list, its total, an unpaged download, a core's image,
 * and core box and core name lookups. Each method passes a procedure name and parameters to
 * DataProviderBase. Three methods return DataTable directly, and the other three wrap a
 * synchronous result in Task.FromResult. The list, total and download share Filters, which sends
 * entity, plant, core name and core box name, and adds paging only for the list.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class CoreRegisterDataProvider
    {
        public DataTable GetCoreDetails(CoreRegisterRequestContext obj) => GetDataTable("CoreRegisterGetCoreDetails", p => Filters(p, obj, true));

        /// <summary>
        /// Counts with the four filters only, so the total covers every matching row.
        /// Convert.ToInt32 turns a null result into 0.
        /// </summary>
        public Task<int> GetTotalCoreDetails(CoreRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CoreRegisterGetTotalCoreDetails", p => Filters(p, obj, false))));

        public DataTable GetCoreDetailForDownload(CoreRegisterRequestContext obj) => GetDataTable("CoreRegisterGetCoreDetailForDownload", p => Filters(p, obj, false));

        public DataTable GetImage(CoreRegisterRequestContext obj) => GetDataTable("CoreRegisterGetImage", p => p.AddWithValue("@CoreId", obj.CoreId));

        public Task<DataTable> GetCoreBoxName(CoreRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreRegisterGetCoreBoxName", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@CoreId", obj.CoreId); }));

        public Task<DataTable> GetCoreName(CoreRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreRegisterGetCoreName", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); }));

        private static void Filters(MySqlParameterCollection p, CoreRegisterRequestContext obj, bool paged)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@CoreName", obj.CoreName);
            p.AddWithValue("@CoreBoxName", obj.CoreBoxName);
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}

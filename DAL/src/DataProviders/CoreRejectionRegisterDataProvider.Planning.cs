/*
 * Reads the core rejection register using the production register's request type: a paged list,
 * the total count and an unpaged download. All three go through this class's own Filters, so they
 * filter alike. Only the list adds paging. Each result is computed synchronously and returned as a
 * completed task.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class CoreRejectionRegisterDataProvider
    {
        public Task<DataTable> GetCoreRejectionDetails(CoreProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreRejectionGetDetails", p => Filters(p, obj, true)));

        public Task<int> GetTotalRecords(CoreProductionRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CoreRejectionTotalRecords", p => Filters(p, obj, false))));

        public Task<DataTable> GetCoreRejectionDetailsDownload(CoreProductionRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("CoreRejectionGetDetailsDownload", p => Filters(p, obj, false)));

        private static void Filters(MySqlParameterCollection p, CoreProductionRegisterRequestContext obj, bool paged)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@CoreId", obj.CoreId);
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}

/*
 * Queries the machine-shop rejection register. All five methods bind the same seven filters
 * through AddFilters, which adds @ReasonId beside the date, casting and heat code filters, and
 * only GetRejectionDetails adds paging. Each result is computed synchronously and handed back in a
 * completed Task.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class MachineShopRejectionDataProvider
    {
        /// <summary>
        /// Calls the query named GetCastingName_MSRejection, not GetCastingName.
        /// </summary>
        public Task<DataTable> GetCastingName(MachineShopRejectionRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCastingName_MSRejection", p => AddFilters(p, obj)));

        public Task<DataTable> GetCastingCodeRejection(MachineShopRejectionRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCastingCodeRejection", p => AddFilters(p, obj)));

        public Task<DataTable> HeatCodeData(MachineShopRejectionRequestContext obj) =>
            Task.FromResult(GetDataTable("HeatCodeData", p => AddFilters(p, obj)));

        public Task<DataTable> GetRejectionDetails(MachineShopRejectionRequestContext obj) =>
            Task.FromResult(GetDataTable("GetRejectionDetails", p =>
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
                AddFilters(p, obj);
            }));

        /// <summary>
        /// Counts with GetRejectionDetails' filters but no paging; a null scalar becomes 0 through
        /// Convert.ToInt32.
        /// </summary>
        public Task<int> GetTotalrecords(MachineShopRejectionRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetRejectionDetailsTotalRecords", p => AddFilters(p, obj))));

        private static void AddFilters(MySqlParameterCollection p, MachineShopRejectionRequestContext obj)
        {
            p.AddWithValue("@EntityId", obj.EntityID);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@DateFrom", obj.DateFrom);
            p.AddWithValue("@DateTo", obj.DateTo);
            p.AddWithValue("@CastingId", obj.CastingId);
            p.AddWithValue("@ReasonId", obj.ReasonId);
            p.AddWithValue("@HeatCode", obj.HeatCode);
        }
    }
}

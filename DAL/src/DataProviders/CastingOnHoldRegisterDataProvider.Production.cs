/*
 * Queries the on-hold casting register: a page of rejection data, its total count, and casting
 * name, casting code and heat code lists. It also records an uploaded file name on a rejection.
 * All five queries bind the same filters through AddFilters, so the count and the lists cover the
 * same rows the page is cut from.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class CastingOnHoldRegisterDataProvider
    {
        /// <summary>
        /// Only this query adds PageNumber and PageSize. GetTotalRecords uses the same filters
        /// without them, so a caller can derive the page count; for example, 45 rows at size 20
        /// gives 3 pages.
        /// </summary>
        public Task<DataTable> GetRejectionData(CastingOnHoldRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCastingOnHoldRejectionData", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); }));

        /// <summary>
        /// Convert.ToInt32 maps a null scalar to 0.
        /// </summary>
        public Task<int> GetTotalRecords(CastingOnHoldRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetCastingOnHoldTotalRecords", p => AddFilters(p, obj))));

        public Task<DataTable> GetCastingName(CastingOnHoldRegisterRequestContext obj) => Task.FromResult(GetDataTable("GetCastingOnHoldCastingName", p => AddFilters(p, obj)));

        public Task<DataTable> GetCastingCode(CastingOnHoldRegisterRequestContext obj) => Task.FromResult(GetDataTable("GetCastingOnHoldCastingCode", p => AddFilters(p, obj)));

        public Task<DataTable> GetHeatCode(CastingOnHoldRegisterRequestContext obj) => Task.FromResult(GetDataTable("GetCastingOnHoldHeatCode", p => AddFilters(p, obj)));

        /// <summary>Records the uploaded file's name on the rejection; returns the rows changed.</summary>
        public Task<int> UpdateCastingRejFileUpload(CastingOnHoldRegisterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateCastingRejFileUpload", p => { p.AddWithValue("@RejectionId", obj.RejectionId); p.AddWithValue("@FileName", obj.FileName); }));

        private static void AddFilters(MySqlParameterCollection p, CastingOnHoldRegisterRequestContext obj)
        {
            p.AddWithValue("@CastingId", obj.CastingId);
            p.AddWithValue("@HeatNo", obj.HeatNo);
            p.AddWithValue("@PageType", obj.PageType);
            p.AddWithValue("@DateFrom", obj.DateFrom);
            p.AddWithValue("@DateTo", obj.DateTo);
            p.AddWithValue("@EntityId", obj.EntityId);
            // The @PlantId parameter is bound from PlantIdString.
            p.AddWithValue("@PlantId", obj.PlantIdString);
        }
    }
}

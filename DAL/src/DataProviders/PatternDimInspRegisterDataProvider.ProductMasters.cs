/*
 * Reads pattern dimension inspection data: pattern and GRN lookups, a paged list with its count,
 * and a download. The list, count and download share AddFilters, so all three apply the same
 * pattern, inward, date, entity and plant filters; only the list adds paging. The download returns
 * a DataSet, so inspections and their dimensions come back together.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class PatternDimInspRegisterDataProvider
    {
        /// <summary>
        /// Runs PatternDimInsp_GetALLPatternCode, not the pattern provider's GetPatternCode, and
        /// filters by entity alone.
        /// </summary>
        public DataTable GetALLPatternCode(PatternDimInspRegisterRequestContex obj) =>
            GetDataTable("PatternDimInsp_GetALLPatternCode", p => p.AddWithValue("@EntityId", obj.EntityId));

        public DataTable GetGRNNoForPatternInspection(PatternDimInspRegisterRequestContex obj) =>
            GetDataTable("GetGRNNoForPatternInspection", p => { p.AddWithValue("@PatternId", obj.PatternId); p.AddWithValue("@EntityId", obj.EntityId); });

        public DataTable GetPatternodeFromGRN(PatternDimInspRegisterRequestContex obj) =>
            GetDataTable("GetPatternodeFromGRN", p => p.AddWithValue("@InwardId", obj.InwardId));

        public DataTable GetPatternDimnInspMasterDetail(PatternDimInspRegisterRequestContex obj) =>
            GetDataTable("GetPatternDimnInspMasterDetail", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); });

        /// <summary>
        /// The count is read synchronously and wrapped in a finished task; a null scalar becomes 0.
        /// </summary>
        public Task<int> GetTotalPatternDimnInspMasterDetail(PatternDimInspRegisterRequestContex obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetTotalPatternDimnInspMasterDetail", p => AddFilters(p, obj))));

        /// <summary>The inspections, then their measured dimensions.</summary>
        public DataSet GetPatternDimnInspMasterDetailDownload(PatternDimInspRegisterRequestContex obj) =>
            GetDataSet("GetPatternDimnInspMasterDetailDownload", p => AddFilters(p, obj));

        /// <summary>
        /// DateFrom and DateTo go in exactly as the request holds them.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, PatternDimInspRegisterRequestContex obj)
        {
            p.AddWithValue("@PatternId", obj.PatternId); p.AddWithValue("@InwardId", obj.InwardId); p.AddWithValue("@DateFrom", obj.DateFrom);
            p.AddWithValue("@DateTo", obj.DateTo); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
        }
    }
}

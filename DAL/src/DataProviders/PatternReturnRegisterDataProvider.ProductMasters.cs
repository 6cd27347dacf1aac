/*
 * Reads pattern return register data: code lookups, a paged list with its count, and a download.
 * AddFilters supplies the same return, issue, pattern, date, entity and plant filters to all three
 * listings, and only the list adds paging. The code lookups pass the entity id, and the return
 * code list passes the plant as well.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class PatternReturnRegisterDataProvider
    {
        public DataTable GetAllReturnCode(PatternReturnRegisterRequestContext obj) =>
            GetDataTable("GetAllPatternReturnCode", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); });

        /// <summary>
        /// Runs PatternReturn_GetPatternCode, separate from the pattern provider's GetPatternCode,
        /// and filters by entity only.
        /// </summary>
        public DataTable GetPatternCode(PatternReturnRegisterRequestContext obj) =>
            GetDataTable("PatternReturn_GetPatternCode", p => p.AddWithValue("@EntityId", obj.EntityId));

        public DataTable GetIssueCode(PatternReturnRegisterRequestContext obj) =>
            GetDataTable("PatternReturn_GetIssueCode", p => p.AddWithValue("@EntityId", obj.EntityId));

        public DataTable GetPatternReturnData(PatternReturnRegisterRequestContext obj) =>
            GetDataTable("GetPatternReturnData", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); });

        /// <summary>
        /// The count runs synchronously before it is wrapped in a finished task; a null scalar
        /// becomes 0.
        /// </summary>
        public Task<int> GetTotalPatternReturnData(PatternReturnRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetTotalPatternReturnData", p => AddFilters(p, obj))));

        public DataTable GetPatternReturnDataDownload(PatternReturnRegisterRequestContext obj) =>
            GetDataTable("GetPatternReturnDataDownload", p => AddFilters(p, obj));

        /// <summary>
        /// A new filter belongs here so the list, the count and the download stay aligned.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, PatternReturnRegisterRequestContext obj)
        {
            p.AddWithValue("@PatternReturnId", obj.PatternReturnId); p.AddWithValue("@PatternIssueId", obj.PatternIssueId); p.AddWithValue("@PatternId", obj.PatternId);
            p.AddWithValue("@DateFrom", obj.DateFrom); p.AddWithValue("@DateTo", obj.DateTo); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
        }
    }
}

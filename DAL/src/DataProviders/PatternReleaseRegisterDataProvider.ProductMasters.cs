/*
 * Reads the pattern release register's data: code lookups, a paged list with its count, a download
 * and issue lines. The list, count and download share AddFilters over issue, pattern, recipient,
 * date, entity and plant values. Pattern lines and core box lines for one issue come from the same
 * command through IssueLines, which switches between them with @IsCoreBox.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class PatternReleaseRegisterDataProvider
    {
        public DataTable GetPatternCodeInRegister(PatternReleaseRegisterRequestContext obj) =>
            GetDataTable("GetPatternCodeInRegister", p => p.AddWithValue("@EntityId", obj.EntityId));

        public DataTable GetPatternIssueCode(PatternReleaseRegisterRequestContext obj) =>
            GetDataTable("GetPatternIssueCode", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); });

        /// <summary>
        /// Runs GetPatternIssueTo with no parameters, so no caller input reaches the command.
        /// </summary>
        public DataTable GetIssueTo() => GetDataTable("GetPatternIssueTo");

        public DataTable GetPatternReleaseDeails(PatternReleaseRegisterRequestContext obj) =>
            GetDataTable("GetPatternReleaseDeails", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); });

        /// <summary>
        /// The count is read synchronously and wrapped in a completed task; a null scalar becomes
        /// 0.
        /// </summary>
        public Task<int> GetTotalPatternReleaseDeails(PatternReleaseRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetTotalPatternReleaseDeails", p => AddFilters(p, obj))));

        public DataTable GetPatternIssueDetails(PatternReleaseRegisterRequestContext obj) => IssueLines(obj, false);

        public DataTable GetCoreBoxIssueDetails(PatternReleaseRegisterRequestContext obj) => IssueLines(obj, true);

        public DataTable GetPatternIssueDataForDownload(PatternReleaseRegisterRequestContext obj) =>
            GetDataTable("GetPatternIssueDataForDownload", p => AddFilters(p, obj));

        private DataTable IssueLines(PatternReleaseRegisterRequestContext obj, bool isCoreBox) =>
            GetDataTable("GetPatternIssueLines", p => { p.AddWithValue("@PatternIssueId", obj.PatternIssueId); p.AddWithValue("@IsCoreBox", isCoreBox); });

        /// <summary>
        /// Seven filters shared by the list, the count and the download, so the total stays in step
        /// with the pages.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, PatternReleaseRegisterRequestContext obj)
        {
            p.AddWithValue("@PatternIssueId", obj.PatternIssueId); p.AddWithValue("@PatternId", obj.PatternId); p.AddWithValue("@IssueTo", obj.IssueTo);
            p.AddWithValue("@DateFrom", obj.DateFrom); p.AddWithValue("@DateTo", obj.DateTo); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
        }
    }
}

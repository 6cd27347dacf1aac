/*
 * Reads pattern rework register data. The paged list, its count and the flat download share
 * AddFilters, so they apply the same rework, pattern, date, entity and plant filters; only the
 * list adds paging. One rework is read by PatternReworkId, either as its lines or as a DataSet
 * report. Core records are read by pattern id.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class PatternReworkRegisterDataProvider
    {
        public DataTable GetALLInActiveEmployeeDetail(PatternReworkRegisterRequestContext obj) =>
            GetDataTable("GetALLInActiveEmployeeDetail", p => p.AddWithValue("@EntityId", obj.EntityId));

        public DataTable GetPatternReworkMasterDetail(PatternReworkRegisterRequestContext obj) =>
            GetDataTable("GetPatternReworkMasterDetail", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); });

        /// <summary>
        /// The count is read synchronously and returned in a completed task; a null scalar becomes
        /// 0.
        /// </summary>
        public Task<int> GetTotalPatternReworkMasterDetail(PatternReworkRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetTotalPatternReworkMasterDetail", p => AddFilters(p, obj))));

        public DataTable GetCoreRecordByPatternId(PatternReworkRegisterRequestContext obj) =>
            GetDataTable("GetCoreRecordByPatternId", p => p.AddWithValue("@PatternId", obj.PatternId));

        /// <summary>
        /// Keyed on PatternReworkId alone, the same key the DataSet report below uses.
        /// </summary>
        public DataTable GetPatternReworkTransactionData(PatternReworkRegisterRequestContext obj) =>
            GetDataTable("GetPatternReworkTransactionData", p => p.AddWithValue("@PatternReworkId", obj.PatternReworkId));

        public DataTable GetPatternReworkMasterDetailDownload(PatternReworkRegisterRequestContext obj) =>
            GetDataTable("GetPatternReworkMasterDetailDownload", p => AddFilters(p, obj));

        /// <summary>The rework slip: its header, then its lines.</summary>
        public DataSet GetPatternReworkReportDetail(PatternReworkRegisterRequestContext obj) =>
            GetDataSet("GetPatternReworkReportDetail", p => p.AddWithValue("@PatternReworkId", obj.PatternReworkId));

        /// <summary>
        /// Changing a filter here changes the list, the count and the download together.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, PatternReworkRegisterRequestContext obj)
        {
            p.AddWithValue("@PatternReworkId", obj.PatternReworkId); p.AddWithValue("@PatternId", obj.PatternId); p.AddWithValue("@DateFrom", obj.DateFrom);
            p.AddWithValue("@DateTo", obj.DateTo); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
        }
    }
}

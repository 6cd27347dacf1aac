/*
 * Reads pattern inspection register data. The paged list, its count and the flat download share
 * AddFilters, so they filter on the same inward, pattern, date, entity and plant values; only the
 * list adds paging. A single inspection is read by InspectionId alone, either as its line table or
 * as a DataSet report.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class PatternInspectionRegisterDataProvider
    {
        public DataTable GetInwadNo(PatternInspectionRegisterRequestContext obj) =>
            GetDataTable("PatternInspection_GetInwadNo", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); });

        public DataTable GetPatternInspectionMasterDetail(PatternInspectionRegisterRequestContext obj) =>
            GetDataTable("GetPatternInspectionMasterDetail", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); });

        /// <summary>
        /// The count comes back synchronously inside a completed task; a null scalar becomes 0.
        /// </summary>
        public Task<int> GetTotalPatternInspection(PatternInspectionRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetTotalPatternInspection", p => AddFilters(p, obj))));

        public DataTable GetPatternInspectionTransactionData(PatternInspectionRegisterRequestContext obj) =>
            GetDataTable("GetPatternInspectionTransactionData", p => p.AddWithValue("@InspectionId", obj.InspectionId));

        /// <summary>
        /// Returns one flat table over the filtered list, unlike the per-inspection DataSet report
        /// below.
        /// </summary>
        public DataTable GetPatternInspectionMasterDetailDownload(PatternInspectionRegisterRequestContext obj) =>
            GetDataTable("GetPatternInspectionMasterDetailDownload", p => AddFilters(p, obj));

        /// <summary>The inspection report: its header, then its checked parameters.</summary>
        public DataSet GetPatternInspectionReportDetail(PatternInspectionRegisterRequestContext obj) =>
            GetDataSet("GetPatternInspectionReportDetail", p => p.AddWithValue("@InspectionId", obj.InspectionId));

        /// <summary>
        /// Changing a filter here changes the list, the count and the download together, which
        /// keeps the pager consistent.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, PatternInspectionRegisterRequestContext obj)
        {
            p.AddWithValue("@InwardId", obj.InwardId); p.AddWithValue("@PatternId", obj.PatternId); p.AddWithValue("@DateFrom", obj.DateFrom);
            p.AddWithValue("@DateTo", obj.DateTo); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
        }
    }
}

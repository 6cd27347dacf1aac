/*
 * Serves the job-out and job-return queries of JobWorkDataProvider: each public method names a
 * query for GetDataTable or ExecuteScalar and fills its MySQL parameters in a callback. Three
 * private helpers build the filter sets, so a register's page, its total count and its download
 * send identical filters, and only the paged call adds @PageNumber and @PageSize. Totals come back
 * as a scalar and are turned into an int with Convert.ToInt32. Each method returns its DataTable
 * or int directly, with no Task around it.
 */
using System;
using System.Data;
using MySqlConnector;

namespace DAL
{
    public partial class JobWorkDataProvider
    {
        /// <summary>
        /// Job-out numbers in the date range: isPending 1 keeps those not fully returned, pageType 1 those with a job return.
        /// </summary>
        public DataTable GetJobOutNumberDate(int isPending, int entityId, string plantId, int pageType, DateTime dateFrom, DateTime dateTo) =>
            GetDataTable("GetJobOutNumberDate", p => AddJobOutNumberFilters(p, isPending, entityId, plantId, pageType, dateFrom, dateTo));

        public DataTable GetJONO_JobReturn_Register(int isPending, int entityId, string plantId, int pageType, DateTime startDate, DateTime endDate) =>
            GetDataTable("GetJONO_JobReturn_Register", p => AddJobOutNumberFilters(p, isPending, entityId, plantId, pageType, startDate, endDate));

        /// <summary>
        /// The job return screen's lists from the job-outs (filtered as GetJobOutNumberDate's; the page name does not change them):
        /// type S the suppliers, C the castings, P the processes, otherwise the job-out numbers.
        /// </summary>
        public DataTable JobReturnCombofill(int isPending, int entityId, string plantId, int pageType, string pageName, string type) =>
            GetDataTable("JobReturnCombofill", p =>
            {
                // These four repeat the values AddJobOutNumberFilters would bind for the same
                // arguments; @Type is added on top of them to choose the list.
                p.AddWithValue("@IsPending", isPending);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@PageType", pageType);
                p.AddWithValue("@Type", type);
            });

        public DataTable GetJobOutDetails(int pageNumber, int pageSize, int initialLoad, Guid castingId, Guid supplierId, Guid processId, DateTime startDate, DateTime endDate,
            int jobOutStatus, bool showAll, int giPage, long seriesId, int entityId, string plantId, Guid itemId, int bomId, long poId, int isCancel, long batchId, string heatCode) =>
            GetDataTable("GetJobOutDetails", p =>
            {
                p.AddWithValue("@PageNumber", pageNumber);
                p.AddWithValue("@PageSize", pageSize);
                AddJobOutFilters(p, castingId, supplierId, processId, startDate, endDate, jobOutStatus, showAll, giPage, seriesId, entityId, plantId, itemId, bomId, poId, isCancel, batchId, heatCode);
            });

        /// <summary>
        /// Reads the scalar row count for GetJobOutDetails' filters without paging. Convert.ToInt32
        /// turns a null result into 0, throws InvalidCastException on DBNull, and throws
        /// OverflowException if a 64-bit count exceeds int.MaxValue (2,147,483,647).
        /// </summary>
        public int GetJobOutDetailsTotalRecords(Guid castingId, Guid supplierId, Guid processId, DateTime startDate, DateTime endDate, int jobOutStatus, bool showAll, int giPage,
            long seriesId, int entityId, string plantId, Guid itemId, int bomId, long poId, int isCancel, long batchId, string heatCode) =>
            Convert.ToInt32(ExecuteScalar("GetJobOutDetailsTotalRecords", p =>
                AddJobOutFilters(p, castingId, supplierId, processId, startDate, endDate, jobOutStatus, showAll, giPage, seriesId, entityId, plantId, itemId, bomId, poId, isCancel, batchId, heatCode)));

        /// <summary>
        /// Returns every row matching the AddJobOutFilters set in one table, with no page
        /// parameters, for export.
        /// </summary>
        public DataTable GetJobOutDetailsDownload(Guid castingId, Guid supplierId, Guid processId, DateTime startDate, DateTime endDate, int jobOutStatus, bool showAll, int giPage,
            long seriesId, int entityId, string plantId, Guid itemId, int bomId, long poId, int isCancel, long batchId, string heatCode) =>
            GetDataTable("GetJobOutDetailsDownload", p =>
                AddJobOutFilters(p, castingId, supplierId, processId, startDate, endDate, jobOutStatus, showAll, giPage, seriesId, entityId, plantId, itemId, bomId, poId, isCancel, batchId, heatCode));

        /// <summary>
        /// The lines of the job-out's challan with the company and the supplier; isCastCodeEnable prints the casting code as the description.
        /// </summary>
        public DataTable GetJobDetailsReportChallan(long joId, bool isCastCodeEnable, int entityId) =>
            GetDataTable("GetJobDetailsReportChallan", p =>
            {
                p.AddWithValue("@JOId", joId);
                p.AddWithValue("@IsCastCodeEnable", isCastCodeEnable);
                p.AddWithValue("@EntityId", entityId);
            });

        public DataTable GetJobOutGSTDetailsReportChallan(long joId) =>
            GetDataTable("GetJobOutGSTDetailsReportChallan", p => p.AddWithValue("@JOId", joId));

        public DataTable GetCastingDetailsOfJobOut(long joId) =>
            GetDataTable("GetCastingDetailsOfJobOut", p => p.AddWithValue("@JOId", joId));

        /// <summary>
        /// The job returns made against the job-out; no row when none.
        /// </summary>
        public DataTable CheckJobReturnGenetare(long joId) =>
            GetDataTable("CheckJobReturnGenetare", p => p.AddWithValue("@JOId", joId));

        public DataTable GetHeatNo_JobOut(int parameter, int entityId, DateTime startDate, DateTime endDate) =>
            GetDataTable("GetHeatNo_JobOut", p =>
            {
                p.AddWithValue("@Parameter", parameter);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@StartDate", startDate);
                p.AddWithValue("@EndDate", endDate);
            });

        /// <summary>
        /// Pages the job-return register as GetJobOutDetails pages job-outs: page values first,
        /// then the twelve AddJobReturnFilters values shared with the total and the download.
        /// seriesId is an int here, while the job-out filters take a long.
        /// </summary>
        public DataTable GetJobReturnDetails(int pageNumber, int pageSize, int initialLoad, Guid castingId, Guid supplierId, Guid processId, long jrId, long joId,
            DateTime startDate, DateTime endDate, int entityId, string plantId, int seriesId, long batchId, string heatCode) =>
            GetDataTable("GetJobReturnDetails", p =>
            {
                p.AddWithValue("@PageNumber", pageNumber);
                p.AddWithValue("@PageSize", pageSize);
                AddJobReturnFilters(p, castingId, supplierId, processId, jrId, joId, startDate, endDate, entityId, plantId, seriesId, batchId, heatCode);
            });

        /// <summary>
        /// Row count for GetJobReturnDetails' filters without paging; Convert.ToInt32 treats null,
        /// DBNull and oversized counts as in GetJobOutDetailsTotalRecords.
        /// </summary>
        public int GetJobReturnDetailsTotalRecords(Guid castingId, Guid supplierId, Guid processId, long jrId, long joId, DateTime startDate, DateTime endDate,
            int entityId, string plantId, int seriesId, long batchId, string heatCode) =>
            Convert.ToInt32(ExecuteScalar("GetJobReturnDetailsTotalRecords", p =>
                AddJobReturnFilters(p, castingId, supplierId, processId, jrId, joId, startDate, endDate, entityId, plantId, seriesId, batchId, heatCode)));

        /// <summary>
        /// All the rows of the filters; withOutHeat 1 sums each return line over its heat codes. The ITC table picks the report's layout, not its rows.
        /// </summary>
        public DataTable GetJobReturnDetailsDownload(int withOutHeat, Guid castingId, Guid supplierId, Guid processId, long jrId, long joId, DateTime startDate, DateTime endDate,
            int entityId, string plantId, int itcTable, int seriesId, long batchId, string heatCode) =>
            GetDataTable("GetJobReturnDetailsDownload", p =>
            {
                // @WithOutHeat is the only value sent beyond the shared job-return filters;
                // itcTable stays with the caller.
                p.AddWithValue("@WithOutHeat", withOutHeat);
                AddJobReturnFilters(p, castingId, supplierId, processId, jrId, joId, startDate, endDate, entityId, plantId, seriesId, batchId, heatCode);
            });

        public DataTable GetJRNO_JobReturn_Register(int entityId, string plantId, DateTime startDate, DateTime endDate, string pageName) =>
            GetDataTable("GetJRNO_JobReturn_Register", p =>
            {
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@StartDate", startDate);
                p.AddWithValue("@EndDate", endDate);
                p.AddWithValue("@PageName", pageName);
            });

        public DataTable GetCastingDetailsOfJobReturn(long jrId) =>
            GetDataTable("GetCastingDetailsOfJobReturn", p => p.AddWithValue("@JRId", jrId));

        /// <summary>
        /// Builds the six filters of the job-out number lists; GetJobOutNumberDate and
        /// GetJONO_JobReturn_Register both call it, so a filter added here reaches both.
        /// </summary>
        private static void AddJobOutNumberFilters(MySqlParameterCollection p, int isPending, int entityId, string plantId, int pageType, DateTime dateFrom, DateTime dateTo)
        {
            p.AddWithValue("@IsPending", isPending);
            p.AddWithValue("@EntityId", entityId);
            p.AddWithValue("@PlantId", plantId);
            p.AddWithValue("@PageType", pageType);
            p.AddWithValue("@DateFrom", dateFrom);
            p.AddWithValue("@DateTo", dateTo);
        }

        /// <summary>
        /// Binds the job-out register filters for the page, count and download calls; a parameter
        /// added or renamed here changes all three at once, and each name has to match the query's
        /// parameter name.
        /// </summary>
        private static void AddJobOutFilters(MySqlParameterCollection p, Guid castingId, Guid supplierId, Guid processId, DateTime startDate, DateTime endDate, int jobOutStatus,
            bool showAll, int giPage, long seriesId, int entityId, string plantId, Guid itemId, int bomId, long poId, int isCancel, long batchId, string heatCode)
        {
            p.AddWithValue("@CastingId", castingId);
            p.AddWithValue("@SupplierId", supplierId);
            p.AddWithValue("@ProcessId", processId);
            p.AddWithValue("@StartDate", startDate);
            p.AddWithValue("@EndDate", endDate);
            p.AddWithValue("@JobOutStatus", jobOutStatus);
            p.AddWithValue("@ShowAll", showAll);
            p.AddWithValue("@GIPage", giPage);
            p.AddWithValue("@SeriesId", seriesId);
            p.AddWithValue("@EntityId", entityId);
            p.AddWithValue("@PlantId", plantId);
            p.AddWithValue("@ItemId", itemId);
            p.AddWithValue("@BOMId", bomId);
            p.AddWithValue("@POId", poId);
            p.AddWithValue("@IsCancel", isCancel);
            p.AddWithValue("@BatchId", batchId);
            p.AddWithValue("@HeatCode", heatCode);
        }

        /// <summary>
        /// Binds the job-return register filters for GetJobReturnDetails, its total and its
        /// download; jrId and joId are bound beside the casting, supplier and process ids.
        /// </summary>
        private static void AddJobReturnFilters(MySqlParameterCollection p, Guid castingId, Guid supplierId, Guid processId, long jrId, long joId, DateTime startDate,
            DateTime endDate, int entityId, string plantId, int seriesId, long batchId, string heatCode)
        {
            p.AddWithValue("@CastingId", castingId);
            p.AddWithValue("@SupplierId", supplierId);
            p.AddWithValue("@ProcessId", processId);
            p.AddWithValue("@JRId", jrId);
            p.AddWithValue("@JOId", joId);
            p.AddWithValue("@StartDate", startDate);
            p.AddWithValue("@EndDate", endDate);
            p.AddWithValue("@EntityId", entityId);
            p.AddWithValue("@PlantId", plantId);
            p.AddWithValue("@SeriesId", seriesId);
            p.AddWithValue("@BatchId", batchId);
            p.AddWithValue("@HeatCode", heatCode);
        }
    }
}

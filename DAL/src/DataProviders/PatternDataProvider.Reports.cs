/*
 * Supplies the data behind pattern, die and tool reports. Each method runs one command and adds
 * its arguments as named parameters. In this part only GetPatternMethodCard returns a DataSet; the
 * rest return single tables. Plant filters arrive as strings and pattern and customer filters as
 * Guids, and all are passed on as given.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class PatternDataProvider
    {
        public DataTable GetAllDieCode(int entityID, string dieNames) =>
            GetDataTable("GetAllDieCode", p => { p.AddWithValue("@EntityID", entityID); p.AddWithValue("@DieNames", dieNames); });

        public DataTable GetAllDieName(int entityID) =>
            GetDataTable("GetAllDieName", p => { p.AddWithValue("@EntityID", entityID); });

        public DataTable GetCoreBoxPattern(int entityId, string plantId) =>
            GetDataTable("GetCoreBoxPattern", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetDieCode(int entityID, string plantId) =>
            GetDataTable("GetDieCode", p => { p.AddWithValue("@EntityID", entityID); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetIssuedPatternCode(int entityId, string plantId) =>
            GetDataTable("GetIssuedPatternCode", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// beforeDays is passed as a plain int, and the method computes no date from it.
        /// </summary>
        public DataTable GetPatternAgeReport(Guid patternId, Guid customerId, int beforeDays, int entityId, string plantId) =>
            GetDataTable("GetPatternAgeReport", p => { p.AddWithValue("@PatternId", patternId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@BeforeDays", beforeDays); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// The start and end dates are passed unchanged, so whether the range is inclusive or
        /// exclusive is settled by the command.
        /// </summary>
        public DataTable GetPatternAmortiseCostReportData(Guid patternId, Guid customerId, DateTime startDate, DateTime endDate, int entityId, string plantId) =>
            GetDataTable("GetPatternAmortiseCostReportData", p => { p.AddWithValue("@PatternId", patternId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetPatternIssueDetailByPatternId(Guid patternId, int entityId, string plantId, Guid customerId) =>
            GetDataTable("GetPatternIssueDetailByPatternId", p => { p.AddWithValue("@PatternId", patternId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@CustomerId", customerId); });

        public DataTable GetPatternLogDetails(Guid patternId) =>
            GetDataTable("GetPatternLogDetails", p => { p.AddWithValue("@PatternId", patternId); });

        /// <summary>
        /// Runs GetPatternMethodCard_Reports with a bool active flag.
        /// PatternRegisterDataProvider.GetPatternMethodCard is different: it runs
        /// GetPatternMethodCard with an int flag, a user id and a customer-code switch.
        /// </summary>
        public DataSet GetPatternMethodCard(Guid patternId, int entityId, bool isActive) =>
            GetDataSet("GetPatternMethodCard_Reports", p => { p.AddWithValue("@PatternId", patternId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@IsActive", isActive); });

        public DataTable GetPlanningWisePatternListReportData(Guid patternId, DateTime startDate, DateTime endDate, bool isMelting, int entityId, string plantId) =>
            GetDataTable("GetPlanningWisePatternListReportData", p => { p.AddWithValue("@PatternId", patternId); p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@IsMelting", isMelting); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetTool(int entityId) =>
            GetDataTable("GetTool", p => { p.AddWithValue("@EntityId", entityId); });

        public DataTable GetToolData(int entityId, Guid id, bool reportId) =>
            GetDataTable("GetToolData", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@Id", id); p.AddWithValue("@ReportId", reportId); });
    }
}

/*
 * Fills pattern lookups for the product master screens, each call running one named command whose
 * parameters come from the arguments or a request object. GetPatternIssueReports returns a DataSet
 * so the issue slip arrives as several tables in one call.
 */
using System.Data;
using System;
using DAL.Models.Request;

namespace DAL
{
    public partial class PatternDataProvider
    {
        public DataTable GetPatternCode(PatternCodeRequestContext obj) =>
            GetDataTable("GetPatternCode", p =>
            {
                p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@CustomerId", obj.CustomerId);
                p.AddWithValue("@CastingName", obj.CastingName); p.AddWithValue("@CastingId", obj.CastingId);
            });

        public DataTable GetPatternListWithPlantMapping(int entityId, int pageType, bool isEdit, string plantIdString) =>
            GetDataTable("GetPatternListWithPlantMapping", p =>
            {
                // The plant list travels as one string, named @PlantIdString here rather than
                // @PlantId.
                p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PageType", pageType); p.AddWithValue("@IsEdit", isEdit); p.AddWithValue("@PlantIdString", plantIdString);
            });

        /// <summary>
        /// No parameter callback is given, so the command runs with no filters from the caller.
        /// </summary>
        public DataTable Get_DieCode() => GetDataTable("Get_DieCode");

        /// <summary>
        /// Takes its keys from a CoreRegisterRequestContext, not a pattern request.
        /// </summary>
        public DataTable GetPatternDieCode(CoreRegisterRequestContext obj) =>
            GetDataTable("GetPatternDieCode", p => { p.AddWithValue("@PatternId", obj.PatternId); p.AddWithValue("@EntityId", obj.EntityId); });

        /// <summary>The issue slip: its header, then its patterns.</summary>
        public DataSet GetPatternIssueReports(Guid patternIssueId) =>
            GetDataSet("GetPatternIssueReports", p => p.AddWithValue("@PatternIssueId", patternIssueId));
    }
}

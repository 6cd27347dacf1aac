/*
 * Looks up the metals of a casting, by name alone or through FetchGradeDetails, each as a blocking
 * DataTable read.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class MetalDataProvider
    {
        /// <summary>
        /// Sends only the casting name, with no entity or plant filter.
        /// </summary>
        public DataTable GetMetalNameFromCastingName(string castingName) => GetDataTable("GetMetalNameFromCastingName", p => p.AddWithValue("@CastingName", castingName));

        /// <summary>Grades (metals) of the casting, found by id or name.</summary>
        public DataTable FetchGradeDetails(Guid castingId, string castingName, int entityId, bool isItemAnalysis) =>
            GetDataTable("FetchGradeDetails", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@EntityId", entityId); });
    }
}

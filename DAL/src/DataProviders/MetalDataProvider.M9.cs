using System;
using System.Data;

namespace DAL
{
    public partial class MetalDataProvider
    {
        /// <summary>Metals the casting is made in (or the one metal asked for).</summary>
        public DataTable GetMetalNameOfCasting(Guid castingId, int metalId, bool withoutProductionGrade, int entityId) =>
            GetDataTable("GetMetalNameOfCasting", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@WithoutProductionGrade", withoutProductionGrade); });

        public DataTable GetMetalNameFromCastingName(string castingName) => GetDataTable("GetMetalNameFromCastingName", p => p.AddWithValue("@CastingName", castingName));

        /// <summary>Grades (metals) of the casting, found by id or name.</summary>
        public DataTable FetchGradeDetails(Guid castingId, string castingName, int entityId, bool isItemAnalysis) =>
            GetDataTable("FetchGradeDetails", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@EntityId", entityId); });
    }
}

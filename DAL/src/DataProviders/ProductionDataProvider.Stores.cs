/*
 * Reads core and mold inventory for a pattern or casting through four named queries. Each one
 * builds its parameter list in a lambda that GetDataTable applies before the query runs. The two
 * listing queries take pattern, casting id and casting name, and are scoped by entity (plus plant
 * for molds). The by-id lookups narrow the result to one core, or to one pattern, sand type and
 * molding type combination.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class ProductionDataProvider
    {
        /// <summary>
        /// IncludeZero and usedForProduction are sent as plain booleans, and the query itself
        /// decides which rows they keep.
        /// </summary>
        public DataTable FetchCoreInventoryData(Guid patternId, Guid castingId, string castingName, bool includeZero, int entityId, bool usedForProduction) =>
            GetDataTable("FetchCoreInventoryData", p =>
            {
                p.AddWithValue("@PatternId", patternId);
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@CastingName", castingName);
                p.AddWithValue("@IncludeZero", includeZero);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@UsedForProduction", usedForProduction);
            });

        /// <summary>
        /// Only the core id is sent here; no plant value is passed.
        /// </summary>
        public DataTable FetchCoreInventoryByPlantId(Guid coreId) =>
            GetDataTable("FetchCoreInventoryByPlantId", p => p.AddWithValue("@CoreId", coreId));

        public DataTable FetchMoldingInventoryData(Guid patternId, Guid castingId, string castingName, int entityId, string plantId, bool processEntryStartFromMolding) =>
            GetDataTable("FetchMoldingInventoryData", p =>
            {
                p.AddWithValue("@PatternId", patternId);
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@CastingName", castingName);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId);
                // Both mold queries send this flag next to the plant id.
                p.AddWithValue("@ProcessEntryStartFromMolding", processEntryStartFromMolding);
            });

        public DataTable FetchMoldInventoryByPlantId(Guid patternId, Guid sandTypeId, Guid moldingTypeId, string plantId, bool processEntryStartFromMolding) =>
            GetDataTable("FetchMoldInventoryByPlantId", p =>
            {
                p.AddWithValue("@PatternId", patternId);
                p.AddWithValue("@SandTypeId", sandTypeId);
                p.AddWithValue("@MoldingTypeId", moldingTypeId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@ProcessEntryStartFromMolding", processEntryStartFromMolding);
            });
    }
}

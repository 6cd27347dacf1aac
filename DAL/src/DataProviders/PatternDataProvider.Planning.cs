/*
 * Loads patterns with their castings for molding plans through one command, passing each of its
 * ten arguments as a named parameter with no checks or conversion.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class PatternDataProvider
    {
        /// <summary>
        /// Patterns with their casting for molding; a zero page size returns every row.
        /// </summary>
        public DataTable GetBlockPattern(Guid patternId, string castingName, Guid castingId, int entityId, string plantIdString, long planMasterId,
            long fromPlantId, int pageNumber, int pageSize, bool isOnlyPattern) =>
            GetDataTable("GetBlockPattern", p =>
            {
                p.AddWithValue("@PatternId", patternId);
                p.AddWithValue("@CastingName", castingName);
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@EntityId", entityId);
                // Plants go in under @PlantId as the caller's string, while the source plant below
                // is a single long.
                p.AddWithValue("@PlantId", plantIdString);
                p.AddWithValue("@PlanMasterId", planMasterId);
                p.AddWithValue("@FromPlantId", fromPlantId);
                // Nothing is sliced here; page number and size are only passed on to the command.
                p.AddWithValue("@PageNumber", pageNumber);
                p.AddWithValue("@PageSize", pageSize);
                p.AddWithValue("@IsOnlyPattern", isOnlyPattern);
            });
    }
}

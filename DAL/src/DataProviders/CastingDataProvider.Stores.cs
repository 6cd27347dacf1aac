/*
 * Stock queries for a casting: a breakup scoped by entity and plant, and in-house stock by casting
 * alone.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class CastingDataProvider
    {
        public DataTable GetStockBreakUp(Guid castingId, int entityId, string plantId) =>
            GetDataTable("GetStockBreakUp", p =>
            {
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId);
            });

        /// <summary>
        /// Sends only the casting ID, with no entity or plant, unlike GetStockBreakUp.
        /// </summary>
        public DataTable GetInhouseCastingStock(Guid castingId) =>
            GetDataTable("GetInhouseCastingStock", p => p.AddWithValue("@CastingId", castingId));
    }
}

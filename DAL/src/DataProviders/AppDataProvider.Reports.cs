/*
 * Casting work-in-progress reports: a filtered summary, and the detail of one casting in one
 * metal, each returned as a DataTable.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class AppDataProvider
    {
        public DataTable CastingWIP(string castingName, Guid castingId, Guid customerId, int entityId, int metalId, string plantId) =>
            GetDataTable("CastingWIP", p => { p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Takes only the casting and the metal, without entity or plant.
        /// </summary>
        public DataTable CastingWIPDetail(Guid castingId, int metalId) =>
            GetDataTable("CastingWIPDetail", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); });
    }
}

/*
 * Fetches sand types through the GetSandType procedure, filtered by entity, sand type id and
 * casting id, and returns one table.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class SandTypeDataProvider
    {
        public DataTable GetSandType(int entityId, int sandTypeId, Guid castingId) =>
            GetDataTable("GetSandType", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@SandTypeId", sandTypeId); p.AddWithValue("@CastingId", castingId); });
    }
}

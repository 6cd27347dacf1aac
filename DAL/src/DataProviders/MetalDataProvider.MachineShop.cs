/*
 * Returns the metal name table for one entity synchronously.
 */
using System.Data;

namespace DAL
{
    public partial class MetalDataProvider
    {
        public DataTable GetMetalName(int entityId) => GetDataTable("GetMetalName", p => p.AddWithValue("@EntityId", entityId));
    }
}

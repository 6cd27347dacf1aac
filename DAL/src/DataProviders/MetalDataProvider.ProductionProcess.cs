/*
 * Returns the metal names used in production for one entity, synchronously.
 */
using System.Data;

namespace DAL
{
    public partial class MetalDataProvider
    {
        public DataTable FetchMetalNameFromProduction(int entityId) =>
            GetDataTable("FetchMetalNameFromProduction", p => { p.AddWithValue("@EntityId", entityId); });
    }
}

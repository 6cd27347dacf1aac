/*
 * Reads the meter names of an entity and plant, with the plant id sent as a string.
 */
using System.Data;

namespace DAL
{
    public partial class PowerDataProvider
    {
        public DataTable GetMeterName(int entityId, string plantId) =>
            GetDataTable("GetMeterName", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });
    }
}

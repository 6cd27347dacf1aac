using System;
using System.Data;

namespace DAL
{
    public partial class PlantDataProvider
    {
        public DataTable GetUserWisePlants(int userId, int entityId, string plantId) =>
            GetDataTable("GetUserWisePlants", p => { p.AddWithValue("@UserId", userId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// How many of the entity's plants the plant list names (all its plants when the list is empty).
        /// </summary>
        public int IsPlantwiseuser(string plantId, int entityId) =>
            Convert.ToInt32(ExecuteScalar("IsPlantwiseuser", p => { p.AddWithValue("@PlantId", plantId); p.AddWithValue("@EntityId", entityId); }));
    }
}

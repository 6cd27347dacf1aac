/*
 * Master-data lookups for furnaces, elements and metals. Each is a single-table read, filtered at
 * most by entity id.
 */
using System.Data;

namespace DAL
{
    public partial class ProductionDataProvider
    {
        public DataTable GetFurnace(int entityId) => GetDataTable("GetFurnace", p => p.AddWithValue("@EntityId", entityId));

        /// <summary>
        /// Takes no parameters, so the overload that takes only a routine name is used.
        /// </summary>
        public DataTable GetElementDetails() => GetDataTable("GetElementDetails");

        /// <summary>
        /// entityId is a long here and an int in the other lookups, and each is passed as its own
        /// type.
        /// </summary>
        public DataTable GetProductionWiseMetal(long entityId) => GetDataTable("GetProductionWiseMetal", p => p.AddWithValue("@EntityId", entityId));

        public DataTable GetPlanningMetal(int entityId) => GetDataTable("GetPlanningMetal", p => p.AddWithValue("@EntityId", entityId));
    }
}

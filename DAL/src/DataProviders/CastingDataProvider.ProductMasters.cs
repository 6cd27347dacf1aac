/*
 * Product-master checks: how widely a part is used by other castings, and the metal list with an
 * assembly switch.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class CastingDataProvider
    {
        /// <summary>How many other castings use the part as a component.</summary>
        public int CheckCastingPartFurtherUsed(Guid partId, Guid castingId) =>
            Convert.ToInt32(ExecuteScalar("CheckCastingPartFurtherUsed", p => { p.AddWithValue("@PartId", partId); p.AddWithValue("@CastingId", castingId); }));

        /// <summary>
        /// entityId is a long here and assemblyNotFetch an int flag, both sent as given.
        /// </summary>
        public DataTable GetAllMetalList(long entityId, int assemblyNotFetch) =>
            GetDataTable("GetAllMetalList", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@AssemblyNotFetch", assemblyNotFetch); });
    }
}

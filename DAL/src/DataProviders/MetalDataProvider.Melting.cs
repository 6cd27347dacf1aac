/*
 * Returns the grade rows for one metal within one entity as a synchronous DataTable.
 */
using System.Data;

namespace DAL
{
    public partial class MetalDataProvider
    {
        public DataTable GetMetalGradeFromMetalId(long metalId, long entityId) =>
            GetDataTable("GetMetalGradeFromMetalId", p => { p.AddWithValue("@MetalId", metalId); p.AddWithValue("@EntityId", entityId); });
    }
}

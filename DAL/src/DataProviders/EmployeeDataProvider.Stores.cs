/*
 * Adds FetchShift_ShiftType, a synchronous entity-scoped lookup that returns a DataTable.
 */
using System.Data;

namespace DAL
{
    public partial class EmployeeDataProvider
    {
        public DataTable FetchShift_ShiftType(int entityId) =>
            GetDataTable("FetchShift_ShiftType", p => p.AddWithValue("@EntityId", entityId));
    }
}

using System.Data;
using DAL.Models.Request;

namespace DAL
{
    public partial class MaintenanceDataProvider
    {
        /// <summary>Machines of the entity; of the process's department only when data is kept department-wise.</summary>
        public DataTable GetEquipmentNameCode(InhouseProcessPerformRequestContext obj, bool isDepartmentwiseDataEnable) =>
            GetDataTable("GetEquipmentNameCodeOfProcess", p =>
            {
                p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
                p.AddWithValue("@IsDepartmentwise", isDepartmentwiseDataEnable);
            });
    }
}

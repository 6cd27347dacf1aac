/*
 * Looks up employees and contractors for a department, passing each filter to a named procedure
 * and returning the DataTable synchronously, with no task wrapper.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class EmployeeDataProvider
    {
        /// <summary>
        /// The entity id is an int here, while the type-filtered lookups below take a long.
        /// </summary>
        public DataTable GetEmployee(string departmentCode, int entityId) =>
            GetDataTable("GetEmployee", p => { p.AddWithValue("@DepartmentCode", departmentCode); p.AddWithValue("@EntityId", entityId); });

        public DataTable GetDepartmentCodeWiseEmployee__EmployeeType(string departmentCode, int employeeType, long entityId, Guid processId) =>
            GetDataTable("GetDepartmentCodeWiseEmployee__EmployeeType", p =>
            {
                p.AddWithValue("@DepartmentCode", departmentCode);
                p.AddWithValue("@EmployeeType", employeeType);
                p.AddWithValue("@EntityId", entityId);
                // Guid.ToString() sends the default 36-character hyphenated text form, not a
                // binary Guid.
                p.AddWithValue("@ProcessId", processId.ToString());
            });

        public DataTable GetContractorName(string departmentCode, int employeeType, Guid processId, long entityId, bool isDepartmentwiseDataEnable) =>
            GetDataTable("GetContractorName", p =>
            {
                p.AddWithValue("@DepartmentCode", departmentCode);
                p.AddWithValue("@EmployeeType", employeeType);
                // Sent as text, the same way as in the employee-type lookup above.
                p.AddWithValue("@ProcessId", processId.ToString());
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@IsDepartmentwiseDataEnable", isDepartmentwiseDataEnable);
            });

        /// <summary>
        /// Takes no filter, not even the entity id.
        /// </summary>
        public DataTable GetAllEmpoyeeNameCode() => GetDataTable("GetAllEmpoyeeNameCode");
    }
}

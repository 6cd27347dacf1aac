/*
 * Stores and reads employee masters and employee groups through named procedures. Each call is
 * wrapped in Task.FromResult, so the database work finishes before the task is handed back.
 * Employee insert and update share AddEmployee, so both procedures get the same parameter list,
 * and that list includes EmployeeId even on insert. Group methods pass only the ids and names each
 * procedure needs. Writes return ExecuteNonQuery's result unchanged, while the group name check
 * converts its scalar to an int, with null becoming 0.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class EmployeeMasterDataProvider
    {
        public Task<int> InsertEmployeeDetailsAsync(EmployeeMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("InsertEmployeeDetails", p => AddEmployee(p, obj)));

        public Task<int> UpdateEmployeeDetailsAsync(EmployeeMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateEmployeeDetails", p => AddEmployee(p, obj)));

        public Task<DataTable> FetchEmployeeDataSearchAsync(EmployeeMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchEmployeeDataSearch", p =>
            {
                // Combines search text with the department, group and active filters, all scoped
                // to the entity.
                p.AddWithValue("@SearchText", obj.SearchText); p.AddWithValue("@DepartmentId", obj.DepartmentId); p.AddWithValue("@GroupId", obj.GroupId);
                p.AddWithValue("@IsActive", obj.IsActive); p.AddWithValue("@EntityId", obj.EntityId);
            }));

        /// <summary>
        /// Sends the employee id and entity along with the card number, not the card number alone.
        /// </summary>
        public Task<DataTable> FetchFilterCardNoAsync(EmployeeMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchFilterCardNo", p => { p.AddWithValue("@CardNo", obj.CardNo); p.AddWithValue("@EmployeeId", obj.EmployeeId); p.AddWithValue("@EntityId", obj.EntityId); }));

        public Task<DataTable> FetchEmployeeDetailsAsync(EmployeeMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchEmployeeDetails", p => p.AddWithValue("@EmployeeId", obj.EmployeeId)));

        /// <summary>
        /// The delete passes the acting user id together with the employee id.
        /// </summary>
        public Task<int> DeleteEmployeeDetailsAsync(EmployeeMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteEmployeeDetails", p => { p.AddWithValue("@EmployeeId", obj.EmployeeId); p.AddWithValue("@UserId", obj.UserId); }));

        /// <summary>
        /// A group insert carries the entity and user ids, but no group id.
        /// </summary>
        public Task<int> InsertEmployeeGroupAsync(EmployeeGroupRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("InsertEmployeeGroup", p => { p.AddWithValue("@GroupName", obj.GroupName); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@UserId", obj.UserId); }));

        /// <summary>
        /// The update sends only the group id and the new name; unlike the insert, no entity or
        /// user id is passed.
        /// </summary>
        public Task<int> UpdateEmployeeGroupAsync(EmployeeGroupRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateEmployeeGroup", p => { p.AddWithValue("@GroupId", obj.GroupId); p.AddWithValue("@GroupName", obj.GroupName); }));

        /// <summary>
        /// Deletes by group id alone.
        /// </summary>
        public Task<int> DeleteEmployeeGroupAsync(EmployeeGroupRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteEmployeeGroup", p => p.AddWithValue("@GroupId", obj.GroupId)));

        public Task<DataTable> FetchEmployeeGroupByIdAsync(EmployeeGroupRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchEmployeeGroupById", p => p.AddWithValue("@GroupId", obj.GroupId)));

        public Task<DataTable> FetchEmployeeGroupListAsync(EmployeeGroupRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchEmployeeGroupList", p => p.AddWithValue("@EntityId", obj.EntityId)));

        /// <summary>How many other groups of the entity carry the name.</summary>
        public Task<int> CheckEmployeeGroupExistsAsync(EmployeeGroupRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckEmployeeGroupExists", p => { p.AddWithValue("@GroupId", obj.GroupId); p.AddWithValue("@GroupName", obj.GroupName); p.AddWithValue("@EntityId", obj.EntityId); })));

        /// <summary>
        /// Reads departments through the employee master request, scoped only by entity.
        /// </summary>
        public Task<DataTable> FetchDepartment(EmployeeMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchDepartment", p => p.AddWithValue("@EntityId", obj.EntityId)));

        /// <summary>
        /// Shared by InsertEmployeeDetailsAsync and UpdateEmployeeDetailsAsync, so a field added
        /// here reaches both procedures.
        /// </summary>
        private static void AddEmployee(MySqlParameterCollection p, EmployeeMasterRequestContext obj)
        {
            p.AddWithValue("@EmployeeId", obj.EmployeeId); p.AddWithValue("@EmployeeName", obj.EmployeeName); p.AddWithValue("@CardNo", obj.CardNo);
            p.AddWithValue("@DepartmentId", obj.DepartmentId); p.AddWithValue("@GroupId", obj.GroupId); p.AddWithValue("@MobileNo", obj.MobileNo);
            // The active flag, entity, plant and acting user go with every insert and update.
            p.AddWithValue("@IsActive", obj.IsActive); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@UserId", obj.UserId);
        }
    }
}

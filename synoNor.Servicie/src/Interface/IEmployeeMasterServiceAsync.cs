/*
 * Declares asynchronous employee and employee-group operations. Employee members take an
 * EmployeeMasterRequestContext and group members take an EmployeeGroupRequestContext. Fetch
 * members return IEnumerable<object> rows, while insert, update, delete and the exists check
 * return an int.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IEmployeeMasterServiceAsync
    {
        Task<int> InsertEmployeeDetailsAsync(EmployeeMasterRequestContext obj);
        Task<int> UpdateEmployeeDetailsAsync(EmployeeMasterRequestContext obj);
        Task<IEnumerable<object>> FetchEmployeeDataSearchAsync(EmployeeMasterRequestContext obj);
        Task<IEnumerable<object>> FetchFilterCardNoAsync(EmployeeMasterRequestContext obj);
        Task<IEnumerable<object>> FetchEmployeeDetailsAsync(EmployeeMasterRequestContext obj);
        Task<int> DeleteEmployeeDetailsAsync(EmployeeMasterRequestContext obj);
        Task<int> InsertEmployeeGroupAsync(EmployeeGroupRequestContext obj);
        Task<int> UpdateEmployeeGroupAsync(EmployeeGroupRequestContext obj);
        Task<int> DeleteEmployeeGroupAsync(EmployeeGroupRequestContext obj);
        Task<IEnumerable<object>> FetchEmployeeGroupByIdAsync(EmployeeGroupRequestContext obj);
        Task<IEnumerable<object>> FetchEmployeeGroupListAsync(EmployeeGroupRequestContext obj);
        /// <summary>
        /// Returns an int, not a bool, so the caller must read the number the implementation
        /// produces rather than a true or false.
        /// </summary>
        Task<int> CheckEmployeeGroupExistsAsync(EmployeeGroupRequestContext obj);

        /// <summary>
        /// Takes the employee context type, not the group one.
        /// </summary>
        Task<IEnumerable<object>> FetchDepartment(EmployeeMasterRequestContext obj);
    }
}

/*
 * Declares an asynchronous contract that takes an employee shift creation request and yields a
 * shared response type.
 */
using synoNor.Common.Models.Request.EmployeeShift;
using synoNor.Common.Models.Response;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface.Employees
{
    public interface IEmployeeShiftServiceAsync
    {
        Task<CommonResponse> InsertEmployeeShiftDetails(EmployeeShiftCreateRequest employeeShiftCreateRequest);
    }
}

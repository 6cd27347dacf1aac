/*
 * Holds operator and employee ids and names side by side, each id a long.
 */
namespace synoNor.Common.Models.Response
{
    public class Employee
    {
        public long OperatorID { get; set; }
        public string OperatorName { get; set; }

        public long EmployeeId { get; set; }
        public string EmployeeName { get; set; }
    }
}

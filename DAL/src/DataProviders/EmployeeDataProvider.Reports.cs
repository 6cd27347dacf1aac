/*
 * Adds GetContractor, a parameterless synchronous contractor list, to EmployeeDataProvider.
 */
using System.Data;

namespace DAL
{
    public partial class EmployeeDataProvider
    {
        public DataTable GetContractor() =>
            GetDataTable("GetContractor");
    }
}

/*
 * Names DataProviderBase as base for every EmployeeDataProvider part; forwards the connection
 * string provider.
 */
namespace DAL
{
    public partial class EmployeeDataProvider : DataProviderBase
    {
        public EmployeeDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

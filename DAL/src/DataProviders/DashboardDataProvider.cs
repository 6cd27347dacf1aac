/*
 * Passes the connection string provider to DataProviderBase; nothing else is defined here.
 */
namespace DAL
{
    public partial class DashboardDataProvider : DataProviderBase
    {
        public DashboardDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

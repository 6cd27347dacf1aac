/*
 * Declares the provider's constructor, which passes the connection string provider to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class MaintenanceDataProvider : DataProviderBase
    {
        public MaintenanceDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

/*
 * Builds the core register's data provider by passing the connection string provider to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class CoreRegisterDataProvider : DataProviderBase
    {
        public CoreRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

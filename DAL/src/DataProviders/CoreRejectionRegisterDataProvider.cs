/*
 * Builds the core rejection register's data provider by passing the connection string provider to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class CoreRejectionRegisterDataProvider : DataProviderBase
    {
        public CoreRejectionRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

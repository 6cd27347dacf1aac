/*
 * Builds the core production register's data provider by passing the connection string provider to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class CoreProductionRegisterDataProvider : DataProviderBase
    {
        public CoreProductionRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

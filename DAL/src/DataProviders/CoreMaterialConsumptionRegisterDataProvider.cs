/*
 * Builds the core material consumption register's data provider by passing the connection string
 * provider to DataProviderBase.
 */
namespace DAL
{
    public partial class CoreMaterialConsumptionRegisterDataProvider : DataProviderBase
    {
        public CoreMaterialConsumptionRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

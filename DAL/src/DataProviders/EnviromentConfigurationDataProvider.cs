/*
 * Declares a data provider that only passes its connection string provider to DataProviderBase.
 */
namespace DAL
{
    public partial class EnviromentConfigurationDataProvider : DataProviderBase
    {
        public EnviromentConfigurationDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

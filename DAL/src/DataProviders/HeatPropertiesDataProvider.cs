/*
 * Binds the heat properties provider to DataProviderBase with its connection string provider.
 */
namespace DAL
{
    public partial class HeatPropertiesDataProvider : DataProviderBase
    {
        public HeatPropertiesDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

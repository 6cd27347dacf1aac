/*
 * Binds the heat properties register provider to DataProviderBase with its connection string
 * provider.
 */
namespace DAL
{
    public partial class HeatPropertiesRegisterDataProvider : DataProviderBase
    {
        public HeatPropertiesRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

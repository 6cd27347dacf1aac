/*
 * Gives UserConfigurationDataProvider its DataProviderBase parent and a constructor that passes on
 * the connection string provider.
 */
namespace DAL
{
    public partial class UserConfigurationDataProvider : DataProviderBase
    {
        public UserConfigurationDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

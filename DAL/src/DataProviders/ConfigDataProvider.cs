/*
 * Forwards the ConnectionStringProvider to DataProviderBase.
 */
namespace DAL
{
    public partial class ConfigDataProvider : DataProviderBase
    {
        public ConfigDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

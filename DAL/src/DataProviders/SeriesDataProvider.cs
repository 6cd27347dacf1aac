/*
 * Builds the series provider on DataProviderBase from a connection string provider.
 */
namespace DAL
{
    public partial class SeriesDataProvider : DataProviderBase
    {
        public SeriesDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

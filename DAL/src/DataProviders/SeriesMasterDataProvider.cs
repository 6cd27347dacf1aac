/*
 * Builds the series master provider by passing its connection string provider to DataProviderBase.
 */
namespace DAL
{
    public partial class SeriesMasterDataProvider : DataProviderBase
    {
        public SeriesMasterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

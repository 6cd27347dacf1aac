/*
 * Binds the furnace master provider to DataProviderBase with its connection string provider.
 */
namespace DAL
{
    public partial class FuranceMasterDataProvider : DataProviderBase
    {
        public FuranceMasterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

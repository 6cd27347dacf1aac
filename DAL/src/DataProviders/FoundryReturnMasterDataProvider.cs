/*
 * Binds the foundry return master provider to DataProviderBase with its connection string
 * provider.
 */
namespace DAL
{
    public partial class FoundryReturnMasterDataProvider : DataProviderBase
    {
        public FoundryReturnMasterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

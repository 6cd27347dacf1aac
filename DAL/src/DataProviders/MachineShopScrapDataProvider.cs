/*
 * Declares the provider's constructor, which passes the connection string provider to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class MachineShopScrapDataProvider : DataProviderBase
    {
        public MachineShopScrapDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

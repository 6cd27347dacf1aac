/*
 * Declares the provider's constructor, which passes the connection string provider to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class MachineShopReworkDataProvider : DataProviderBase
    {
        public MachineShopReworkDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

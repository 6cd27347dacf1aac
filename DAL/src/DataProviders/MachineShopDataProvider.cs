/*
 * Constructs MachineShopDataProvider, passing the connection string provider on to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class MachineShopDataProvider : DataProviderBase
    {
        public MachineShopDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

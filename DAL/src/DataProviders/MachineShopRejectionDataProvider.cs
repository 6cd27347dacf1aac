/*
 * Constructs MachineShopRejectionDataProvider, passing the connection string provider on to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class MachineShopRejectionDataProvider : DataProviderBase
    {
        public MachineShopRejectionDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

/*
 * Gives WareHouseRegisterDataProvider its DataProviderBase parent and a connection-provider
 * constructor.
 */
namespace DAL
{
    public partial class WareHouseRegisterDataProvider : DataProviderBase
    {
        public WareHouseRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

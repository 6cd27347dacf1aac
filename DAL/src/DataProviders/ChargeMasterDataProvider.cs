/*
 * Passes the ConnectionStringProvider to DataProviderBase.
 */
namespace DAL
{
    public partial class ChargeMasterDataProvider : DataProviderBase
    {
        public ChargeMasterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

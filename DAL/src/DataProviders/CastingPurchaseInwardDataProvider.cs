/*
 * Passes the ConnectionStringProvider on to DataProviderBase and declares no queries of its own.
 */
namespace DAL
{
    public partial class CastingPurchaseInwardDataProvider : DataProviderBase
    {
        public CastingPurchaseInwardDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

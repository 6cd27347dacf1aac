/*
 * Forwards the ConnectionStringProvider to DataProviderBase.
 */
namespace DAL
{
    public partial class CastingStockDataProvider : DataProviderBase
    {
        public CastingStockDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

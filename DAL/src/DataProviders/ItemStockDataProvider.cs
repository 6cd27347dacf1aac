/*
 * Roots the partial item stock provider in DataProviderBase with the connection string provider.
 */
namespace DAL
{
    public partial class ItemStockDataProvider : DataProviderBase
    {
        public ItemStockDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

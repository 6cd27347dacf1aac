/*
 * Roots the partial item provider in DataProviderBase with its connection string provider.
 */
namespace DAL
{
    public partial class ItemDataProvider : DataProviderBase
    {
        public ItemDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

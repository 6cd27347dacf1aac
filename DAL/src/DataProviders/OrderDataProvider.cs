/*
 * Builds the order provider on DataProviderBase, handing it the connection string provider
 * unchanged.
 */
namespace DAL
{
    public partial class OrderDataProvider : DataProviderBase
    {
        public OrderDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

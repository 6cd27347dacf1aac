/*
 * Passes the connection string provider to DataProviderBase; nothing else is defined here.
 */
namespace DAL
{
    public partial class CustomerOrderDataProvider : DataProviderBase
    {
        public CustomerOrderDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

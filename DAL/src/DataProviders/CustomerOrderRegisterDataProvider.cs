/*
 * Passes the connection string provider to DataProviderBase; the class has no other code here.
 */
namespace DAL
{
    public partial class CustomerOrderRegisterDataProvider : DataProviderBase
    {
        public CustomerOrderRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

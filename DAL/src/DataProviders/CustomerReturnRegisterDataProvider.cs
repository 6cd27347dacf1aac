/*
 * Passes the connection string provider to DataProviderBase; the class has no other code here.
 */
namespace DAL
{
    public partial class CustomerReturnRegisterDataProvider : DataProviderBase
    {
        public CustomerReturnRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

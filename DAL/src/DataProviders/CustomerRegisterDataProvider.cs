/*
 * Passes the connection string provider to DataProviderBase; nothing else is defined here.
 */
namespace DAL
{
    public partial class CustomerRegisterDataProvider : DataProviderBase
    {
        public CustomerRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

/*
 * Passes the injected connection string provider to DataProviderBase; the class has no other code
 * here.
 */
namespace DAL
{
    public partial class CustomerMasterDataProvider : DataProviderBase
    {
        public CustomerMasterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

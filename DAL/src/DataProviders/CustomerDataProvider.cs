/*
 * Builds the customer data provider by passing the connection string provider to DataProviderBase.
 */
namespace DAL
{
    public partial class CustomerDataProvider : DataProviderBase
    {
        public CustomerDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

/*
 * Ties the sales provider's partial methods to DataProviderBase and its connection strings.
 */
namespace DAL
{
    public partial class SalesDataProvider : DataProviderBase
    {
        public SalesDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

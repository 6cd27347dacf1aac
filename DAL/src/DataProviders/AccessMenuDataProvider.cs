/*
 * Constructs AccessMenuDataProvider, passing the connection string source to DataProviderBase.
 */
namespace DAL
{
    public partial class AccessMenuDataProvider : DataProviderBase
    {
        public AccessMenuDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

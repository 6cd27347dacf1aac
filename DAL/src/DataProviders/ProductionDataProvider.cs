/*
 * Hands the connection-string provider to the base class that runs these queries.
 */
namespace DAL
{
    public partial class ProductionDataProvider : DataProviderBase
    {
        public ProductionDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

/*
 * Constructor passing the connection string provider to DataProviderBase; the pouring partial
 * files add the queries.
 */
namespace DAL.DataProviders.ProductionModule
{
    public partial class PouringDataProvider : DataProviderBase
    {
        public PouringDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

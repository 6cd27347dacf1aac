/*
 * Forwards the ConnectionStringProvider to DataProviderBase for the route-mapping queries.
 */
namespace DAL
{
    public partial class CastingRouteMappingDataProvider : DataProviderBase
    {
        public CastingRouteMappingDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

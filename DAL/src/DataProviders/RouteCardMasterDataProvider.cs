/*
 * Route card master provider; its constructor passes the connection string provider to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class RouteCardMasterDataProvider : DataProviderBase
    {
        public RouteCardMasterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

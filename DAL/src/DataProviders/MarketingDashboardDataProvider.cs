/*
 * Declares the provider's constructor, which passes the connection string provider to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class MarketingDashboardDataProvider : DataProviderBase
    {
        public MarketingDashboardDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

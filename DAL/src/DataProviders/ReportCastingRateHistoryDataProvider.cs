/*
 * Casting rate history report provider; its constructor only passes the connection string provider
 * on.
 */
namespace DAL
{
    public partial class ReportCastingRateHistoryDataProvider : DataProviderBase
    {
        public ReportCastingRateHistoryDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

/*
 * Rejection entry provider; its constructor passes the connection string provider to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class RejectionEntryDataProvider : DataProviderBase
    {
        public RejectionEntryDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

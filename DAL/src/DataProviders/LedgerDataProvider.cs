/*
 * Constructs LedgerDataProvider, passing the connection string provider to DataProviderBase.
 */
namespace DAL
{
    public partial class LedgerDataProvider : DataProviderBase
    {
        public LedgerDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

/*
 * The constructor only forwards the connection string provider to DataProviderBase.
 */
namespace DAL
{
    public partial class MoldingEntryDataProvider : DataProviderBase
    {
        public MoldingEntryDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

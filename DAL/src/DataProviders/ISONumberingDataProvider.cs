/*
 * Binds the ISO numbering provider to DataProviderBase with its connection string provider.
 */
namespace DAL
{
    public partial class ISONumberingDataProvider : DataProviderBase
    {
        public ISONumberingDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

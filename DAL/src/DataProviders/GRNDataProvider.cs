/*
 * Binds the GRN provider to DataProviderBase with its connection string provider.
 */
namespace DAL
{
    public partial class GRNDataProvider : DataProviderBase
    {
        public GRNDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

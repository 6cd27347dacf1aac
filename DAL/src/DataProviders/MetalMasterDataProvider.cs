/*
 * The constructor passes the connection string provider on to DataProviderBase unchanged.
 */
namespace DAL
{
    public partial class MetalMasterDataProvider : DataProviderBase
    {
        public MetalMasterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

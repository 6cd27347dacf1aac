/*
 * The constructor passes the connection string provider to DataProviderBase.
 */
namespace DAL
{
    public partial class MetalDataProvider : DataProviderBase
    {
        public MetalDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

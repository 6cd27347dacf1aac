/*
 * Declares DeAssembleDataProvider on DataProviderBase; its constructor forwards the connection
 * string provider.
 */
namespace DAL
{
    public partial class DeAssembleDataProvider : DataProviderBase
    {
        public DeAssembleDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

/*
 * Forwards the ConnectionStringProvider to DataProviderBase.
 */
namespace DAL
{
    public partial class CommonDataProvider : DataProviderBase
    {
        public CommonDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

/*
 * Reclaim register provider; its constructor passes the connection string provider to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class ReclaimRegisterDataProvider : DataProviderBase
    {
        public ReclaimRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

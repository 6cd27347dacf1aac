/*
 * The constructor passes the connection string provider on to DataProviderBase.
 */
namespace DAL
{
    public partial class MoldLineDataProvider : DataProviderBase
    {
        public MoldLineDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

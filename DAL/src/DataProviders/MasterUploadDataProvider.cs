/*
 * Sets the base class and passes the connection string provider to its constructor.
 */
namespace DAL
{
    public partial class MasterUploadDataProvider : DataProviderBase
    {
        public MasterUploadDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

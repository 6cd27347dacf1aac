/*
 * Constructs JobReturnForOtherRegDataProvider, passing the connection string provider on to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class JobReturnForOtherRegDataProvider : DataProviderBase
    {
        public JobReturnForOtherRegDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

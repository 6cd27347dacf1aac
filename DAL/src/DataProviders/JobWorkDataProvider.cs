/*
 * Constructs JobWorkDataProvider, passing the connection string provider on to DataProviderBase.
 */
namespace DAL
{
    public partial class JobWorkDataProvider : DataProviderBase
    {
        public JobWorkDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

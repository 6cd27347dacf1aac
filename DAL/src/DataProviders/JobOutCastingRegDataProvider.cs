/*
 * Constructs JobOutCastingRegDataProvider, passing the connection string provider on to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class JobOutCastingRegDataProvider : DataProviderBase
    {
        public JobOutCastingRegDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

/*
 * Constructs JobReturnForCastingRegDataProvider, passing the connection string provider on to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class JobReturnForCastingRegDataProvider : DataProviderBase
    {
        public JobReturnForCastingRegDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

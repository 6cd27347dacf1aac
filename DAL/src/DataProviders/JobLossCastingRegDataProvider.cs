/*
 * Constructs JobLossCastingRegDataProvider, passing the connection string provider on to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class JobLossCastingRegDataProvider : DataProviderBase
    {
        public JobLossCastingRegDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

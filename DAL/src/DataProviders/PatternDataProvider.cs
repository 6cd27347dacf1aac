/*
 * Builds the pattern provider on DataProviderBase with the given connection string provider.
 */
namespace DAL
{
    public partial class PatternDataProvider : DataProviderBase
    {
        public PatternDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

/*
 * Builds the pattern register provider on DataProviderBase with the given connection string
 * provider.
 */
namespace DAL
{
    public partial class PatternRegisterDataProvider : DataProviderBase
    {
        public PatternRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

/*
 * Builds the pattern release provider on DataProviderBase with the given connection string
 * provider.
 */
namespace DAL
{
    public partial class PatternReleaseRegisterDataProvider : DataProviderBase
    {
        public PatternReleaseRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

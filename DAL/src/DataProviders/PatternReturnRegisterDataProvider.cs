/*
 * Builds the pattern return provider on DataProviderBase with the given connection string
 * provider.
 */
namespace DAL
{
    public partial class PatternReturnRegisterDataProvider : DataProviderBase
    {
        public PatternReturnRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

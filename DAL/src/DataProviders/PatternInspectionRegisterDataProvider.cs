/*
 * Builds the pattern inspection provider on DataProviderBase with the given connection string
 * provider.
 */
namespace DAL
{
    public partial class PatternInspectionRegisterDataProvider : DataProviderBase
    {
        public PatternInspectionRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

/*
 * Builds the pattern GRN provider on DataProviderBase with the given connection string provider.
 */
namespace DAL
{
    public partial class PatternGRNRegisterDataProvider : DataProviderBase
    {
        public PatternGRNRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

/*
 * Binds the foundry returns register provider to DataProviderBase with its connection string
 * provider.
 */
namespace DAL
{
    public partial class FoundryReturnsRegisterDataProvider : DataProviderBase
    {
        public FoundryReturnsRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

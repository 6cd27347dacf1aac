/*
 * Builds the casting process mapping provider on DataProviderBase with the given connection string
 * provider.
 */
namespace DAL
{
    public partial class PartProcessMappingRegisterDataProvider : DataProviderBase
    {
        public PartProcessMappingRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

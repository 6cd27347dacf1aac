/*
 * Builds the sand type provider by handing its connection string provider to DataProviderBase.
 */
namespace DAL
{
    public partial class SandTypeDataProvider : DataProviderBase
    {
        public SandTypeDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

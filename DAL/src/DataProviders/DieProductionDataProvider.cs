/*
 * Names DataProviderBase as base for every DieProductionDataProvider part; forwards the connection
 * string provider.
 */
namespace DAL
{
    public partial class DieProductionDataProvider : DataProviderBase
    {
        public DieProductionDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}

/*
 * Constructor handing the connection string provider to DataProviderBase.
 */
namespace DAL
{
    public partial class PowerDataProvider : DataProviderBase
    {
        public PowerDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
